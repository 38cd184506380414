using UnityEngine;

/// <summary>
/// A load that hangs on the player helicopter's hook.
/// </summary>
public class HangObj : MonoBehaviour
{
    private Hook hook;

    public void SetHooked()
    {
        hook = CarParkGameRule.single.userCar.GetComponent<HelicopterCtrl>().hook;
        transform.parent = hook.transform;
        transform.localPosition = Vector3.zero;
        hook.HookedObj = gameObject;
    }

    public void SetUnHooked()
    {
        transform.parent = null;
        hook.HookedObj = null;
    }
}
