using UnityEngine;

/// <summary>
/// The helicopter's tools: the hook and the water it sprays.
/// </summary>
public class HelicopterCtrl : MonoBehaviour
{
    public Hook hook;
    public GameObject water;

    public void OpenWater()
    {
        water.SetActive(true);
    }

    public void CloseWater()
    {
        water.SetActive(false);
    }
}
