using UnityEngine;

/// <summary>
/// A parking spot's ground: succeeds while all four wheels of the car stand on it.
/// </summary>
public class ParkCarArea : MonoBehaviour
{
    public int wheelCount;
    public bool succeed => wheelCount >= 4;

    void OnWheelHitEnter()
    {
        wheelCount++;
    }

    void OnWheelHitExit()
    {
        wheelCount--;
    }
}
