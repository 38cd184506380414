using UnityEngine;

/// <summary>
/// The helicopter's hook and the object hanging on it.
/// </summary>
public class Hook : MonoBehaviour
{
    public GameObject HookedObj;

    public void HookPlayDown()
    {
        GetComponent<Animator>().Play("HookDown");
    }

    public void HookPlayUp()
    {
        GetComponent<Animator>().Play("HookUp");
    }
}
