/*
 * While the step is active, Update polls areaTrigger's hitCount. The first positive count
 * schedules the tip after delayTime, and a click accepted one unscaled second after it shows
 * closes the tip and completes the step.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Like TipNode, but the tip shows the first time the player is in areaTrigger while the step is
/// active.
/// </summary>
public class TriggerTipNode : MissionNode
{
    public bool readOver;
    public GameObject tip;
    public ParkTriger areaTrigger;
    public float delayTime = 1;
    public bool DoOnce = true;

    public override void MissionInit()
    {
        base.MissionInit();
        tip.SetActive(false);
    }

    public override void MissionStart()
    {
        base.MissionStart();
        isActive = true;
        name = nodeName + "--Running...";
    }

    private void ShowTip()
    {
        // transform.root has no parent, so tip moves to the scene's top level until
        // MissionComplete re-parents it under this node.
        tip.transform.parent = transform.root.parent;
        tip.SetActive(true);
        TimeManager.scale = 0;
        // The delayed call ignores Unity's time scale, so readOver turns true after one real
        // second even while the scale is 0.
        DOVirtual.DelayedCall(1, ReadOver, true);
    }

    private void ReadOver()
    {
        readOver = true;
    }

    private void Update()
    {
        // Nothing in this class sets DoOnce back to true, so the tip can be scheduled only once
        // per component lifetime.
        if (DoOnce && isActive)
        {
            if(areaTrigger.hitCount>0)
            {
                DoOnce = false;
                Invoke("ShowTip", delayTime);
            }
        }
        if (readOver && Input.GetMouseButtonDown(0))
        {

            MissionComplete();
            readOver = false;
        }
    }

    public override void MissionComplete()
    {
        tip.SetActive(false);
        tip.transform.parent = transform;
        TimeManager.scale = 1;
        base.MissionComplete();
    }
}
