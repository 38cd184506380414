using Missions.Events;
using UnityEngine;

/// <summary>
/// Switches the player between the car and the helicopter, and hands out new patients.
/// </summary>
public class DriveCarChange : MonoBehaviour
{
    public static DriveCarChange single;
    public Helicopter userHelicopter;
    public GameObject car;
    public GameObject[] patients;

    void Awake()
    {
        single = this;
    }

    public void ChangeUserDrive(DriveType type)
    {
        car.SetActive(type == DriveType.car);
        userHelicopter.gameObject.SetActive(type == DriveType.plane);
        CarParkGameRule.single.userCar = type == DriveType.car ? car : userHelicopter.gameObject;
    }

    public GameObject GetRandomPatient()
    {
        return Instantiate(patients[Random.Range(0, patients.Length)]);
    }
}
