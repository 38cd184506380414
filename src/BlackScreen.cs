/*
 * Plays a timed fade through a UITween on one scene object and runs pending callbacks halfway
 * through. PlayBlack reaches that instance through the static tween, so its Start must have run
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BlackScreen : MonoBehaviour
{
    private static UITween blackanim;
    private Image blackimage;
    private System.Action playblackevent;
    private static List<System.Action> playblackeventQueue;
    public static void PlayBlack(System.Action blackevent = null, float time = 1)
    {
        blackanim.GetComponent<BlackScreen>().PlayBlackStart(blackevent, time);

    }
    void PlayBlackStart(System.Action blackevent =null, float time =1)
    {
        playblackevent += blackevent;
        blackimage.enabled = true;
        blackanim.showTime = time;
        blackanim.Show();
        // With time 1, the callback fires at 0.5 s and the image is hidden at 1 s.
        Invoke("CloseblackAnim", time);
        Invoke("RunBlackEvent", time * 0.5f);
    }
    void RunBlackEvent()
    {
        if (playblackevent != null)
        {
            playblackevent.Invoke();
            // Subtracting the delegate from itself clears it, so each queued callback runs only
            // once.
            playblackevent -= playblackevent;
        }
    }
    void CloseblackAnim()
    { 
        blackimage.enabled = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        blackanim = GetComponent<UITween>();
        blackimage =GetComponent<Image>();
    }
}
