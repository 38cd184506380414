using UnityEngine;

/// <summary>
/// A spot to park the helicopter: succeeds while the player is inside its center trigger.
/// </summary>
public class ParkArea : MonoBehaviour
{
    public ParkTriger center;
    public Transform bestStopPosition;
    public bool succeed;

    void Update()
    {
        succeed = center.hitCount > 0;
    }
}
