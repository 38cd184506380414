using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's rules: the vehicle the player drives, the mission and its current target, the level
/// timer, rescued patients and the switch to a close-up camera.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule single;
    public GameObject userCar;
    public Mission ingameMission;
    public Transform nowNodeTarget;
    public bool decreaseTime = true;
    public float levelTime = 300;
    public int paitentsNum;
    public GameObject mainCamera;
    public List<GameObject> cameras = new List<GameObject>();

    void Awake()
    {
        single = this;
    }

    void Update()
    {
        if (decreaseTime)
        {
            levelTime -= Time.deltaTime;
        }
    }

    public void ChangePaitentsNum(int num)
    {
        paitentsNum += num;
    }

    public void ChangeCameraTo(string cameraName)
    {
        for (int i = 0; i < cameras.Count; i++)
        {
            if (cameras[i].name == cameraName)
            {
                cameras[i].SetActive(true);
            }
        }
        mainCamera.SetActive(false);
    }

    public void ChangeCameraBack()
    {
        for (int i = 0; i < cameras.Count; i++)
        {
            cameras[i].SetActive(false);
        }
        mainCamera.SetActive(true);
    }
}
