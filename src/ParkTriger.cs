using UnityEngine;

/// <summary>
/// Trigger volume that counts the Player colliders inside it and remembers the last to enter.
/// </summary>
public class ParkTriger : MonoBehaviour
{
    public int hitCount;
    public Transform target;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            hitCount++;
            target = other.transform;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            hitCount--;
        }
    }
}
