using UnityEngine;

/// <summary>
/// Plays the helicopter's pickup animation for a rescue step and hands control back when it ends.
/// </summary>
public class HelicopterComponent : MonoBehaviour
{
    public Animator helpAnim;
    public float helpAnimTime = 2;
    private PlaneHelpNode2 helpNode;

    public void PlayHelpAnim(PlaneHelpNode2 node)
    {
        helpNode = node;
        helpAnim.Play("Help");
        Invoke("HelpAnimOver", helpAnimTime);
    }

    void HelpAnimOver()
    {
        DriveCarChange.single.userHelicopter.isCanUse = true;
        helpNode.EndComplete();
    }
}
