/// <summary>
/// Final mission step: starting it clears the game rule's node target and posts a "MissionComplete"
/// notification, without completing itself.
/// </summary>
public class SuccessNode : MissionNode
{
    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void MissionStart()
    {
        base.MissionStart();
        CarParkGameRule.single.nowNodeTarget = null;
        NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
    }
}
