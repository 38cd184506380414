/*
 * Logs a fixed debug message whenever any collider enters this object's trigger.
 */
using UnityEngine;


public class TriggerLogger : MonoBehaviour
{
     void OnTriggerEnter(Collider other)
    {
        Debug.Log("hhhhhh");
    }
}
