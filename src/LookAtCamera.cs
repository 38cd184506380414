using UnityEngine;

/// <summary>
/// Keeps its object facing the main camera.
/// </summary>
public class LookAtCamera : MonoBehaviour
{
    void Update()
    {
        if (Camera.main)
        {
            transform.LookAt(Camera.main.transform);
        }
    }
}
