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
        // Only the Player's entry starts the slow at 0.5.
        if (slowMode && other.gameObject.tag == "Player")
        {
            StuntDetector.single.StarSlow(0.5f);
        }
    }
}
