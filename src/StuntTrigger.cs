using UnityEngine;

/// <summary>
/// Reports a named stunt to StuntDetector when the player enters this trigger, and can also ask it
/// to slow time.
/// </summary>
public class StuntTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }
    public string stuntName;
    public bool slowMode;
    public float keepTime = 1;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            StuntDetector.single.AddStunts(stuntName, gameObject,keepTime);
        }
        // This check sits outside the Player tag test, so any collider entering starts the slow at
        // 0.5.
        if (slowMode)
        {
            StuntDetector.single.StarSlow(0.5f);
        }
    }
}
