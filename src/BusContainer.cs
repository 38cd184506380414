using UnityEngine;

/// <summary>
/// Holds the level's shared loaders.
/// </summary>
public class BusContainer : MonoBehaviour
{
    private static BusContainer sington;
    public GameObject peoplePrefabLoader;

    void Awake()
    {
        sington = this;
    }

    public static BusContainer GetSington()
    {
        return sington;
    }
}
