using UnityEngine;

/// <summary>
/// A fire that goes out once water has reached it for fireTime seconds.
/// </summary>
public class FirePoint : MonoBehaviour
{
    public float fireTime = 3;
    public bool hasOver;
    private float waterTime;

    void OnParticleCollision(GameObject other)
    {
        waterTime += Time.deltaTime;
        if (waterTime >= fireTime)
        {
            hasOver = true;
            gameObject.SetActive(false);
        }
    }
}
