using UnityEngine;

/// <summary>
/// Holds the prefabs of the waiting people.
/// </summary>
public class PeoplePrefabLoader : MonoBehaviour
{
    public DancePeople[] dancePeoples;

    public DancePeople RandomDancePeoplePrefab()
    {
        return dancePeoples[Random.Range(0, dancePeoples.Length)];
    }
}
