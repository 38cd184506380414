using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The free spots where waiting people can stand; each spot is handed out once.
/// </summary>
public class PeoplePositions : MonoBehaviour
{
    public List<Transform> emptyGetInPosition = new List<Transform>();

    public Transform RandomGetInPosition()
    {
        int index = Random.Range(0, emptyGetInPosition.Count);
        Transform position = emptyGetInPosition[index];
        emptyGetInPosition.RemoveAt(index);
        return position;
    }
}
