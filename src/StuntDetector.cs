/*
 * Stunt triggers call AddStunts, which remembers per trigger object when its stunt was last shown;
 * StarSlow sets Time.timeScale through TimeManager and queues its reset.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shows each stunt's score once per trigger within its keepTime, and slows time for a while.
/// </summary>
public class StuntDetector : MonoBehaviour
{
    public static StuntDetector single;
    public StuntInfoShow stuntInfoShow;
    public int score = 100;
    public float slowTime = 1;
    private Dictionary<GameObject, float> countTime = new Dictionary<GameObject, float>();

    void Awake()
    {
        single = this;
    }

    public void AddStunts(string stuntName, GameObject trigger, float keepTime)
    {
        // With keepTime 2, a stunt shown at 10.0 is ignored on a repeat at 11.5, but one at 12.0
        // is shown and restarts the window.
        if (countTime.ContainsKey(trigger) && Time.time - countTime[trigger] < keepTime)
        {
            return;
        }
        countTime[trigger] = Time.time;
        stuntInfoShow.AddNewSuntInfo(stuntName, score);
    }

    public void StarSlow(float scale)
    {
        TimeManager.scale = scale;
        // With the true flag, DOTween counts slowTime in real seconds, so the slowdown doesn't
        // lengthen itself. The scale always returns to 1, not to the value before.
        DOVirtual.DelayedCall(slowTime, () => TimeManager.scale = 1, true);
    }
}
