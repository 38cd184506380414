/// <summary>
/// Mission step that shows its parking area on start and moves its own transform onto that area. It
/// completes when the area reports success while the step is active, and it hides the area on init
/// and on completion.
/// </summary>
public class ParkCarNode : MissionNode
{
    public ParkCarArea parckAre;

    public override void MissionInit()
    {
        base.MissionInit();
        parckAre.gameObject.SetActive(false);
    }

    public override void MissionStart()
    {
        base.MissionStart();
        if (parckAre)
        {
            transform.position = parckAre.transform.position;
        }
        parckAre.gameObject.SetActive(true);
    }

    private void Update()
    {
        if (isActive && parckAre.succeed)
        {
            MissionComplete();
        }
    }

    public override void MissionComplete()
    {
        parckAre.gameObject.SetActive(false);
        base.MissionComplete();
    }

}
