using UnityEngine;

/// <summary>
/// A person waiting for supplies.
/// </summary>
public class DancePeople : MonoBehaviour
{
}
