/*
 * Tip step: after delayTime seconds a tip is shown and detached from this node, and
 * TimeManager.scale is set to 0. A click, accepted from one unscaled second later, hides the tip,
 * restores the scale to 1 and completes the step.
 */
using DG.Tweening;
using UnityEngine;

public class TipNode : MissionNode
{
    public bool readOver;
    public GameObject tip;
    public bool isNext = false;
    public float delayTime = 1;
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
        // With isNext the chain advances at once and the tip still appears later; MissionComplete
        // then skips the base call, so the step is not completed twice.
        if (isNext)
        {
            base.MissionComplete();
        }
        Invoke("ShowTip", delayTime);

    }

    private void ShowTip()
    {
        Debug.Log("ShowTip");
        // transform.root has no parent, so this moves tip to the scene's top level;
        // MissionComplete puts it back under this node.
        tip.transform.parent = transform.root.parent;
        tip.SetActive(true);
        TimeManager.scale = 0;
        DOVirtual.DelayedCall(1, ReadOver, true);
    }

    public override void GetExData()
    {
        base.GetExData();
        this.RegisterValue(delayTime, "delayTime");
    }

    private void ReadOver()
    {
        readOver = true;
     

    }
    private void Update()
    {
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
        if (!isNext)
        {
            base.MissionComplete();
        }

    }
}
