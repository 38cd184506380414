using UnityEngine;

/// <summary>
/// The player's helicopter: whether the player may fly it now, and its model.
/// </summary>
public class Helicopter : MonoBehaviour
{
    public bool isCanUse = true;
    public GameObject body;
}
