/*
 * Fire-fighting step: landing on the area starts the helicopter's water, and the step lasts until
 * the fire point reports hasOver. Start lists the node as a main target and shows the area and its
 * view objects. On the first succeeded frame, the helicopter is locked, the timer paused and the
 * camera switched. The aircraft is then levelled and tweened onto the best stop point, and the
 * water opens when the tween ends. Each later frame checks the fire point, and once it is over,
 * the water closes, control and the timer return and the step completes.
 */
using UnityEngine;
using DG.Tweening;

public class Task_PutOutFire : MissionNode
{
    public ParkArea parkArea;
    public GameObject[] view;

    [Header("摄像机名字")]
    public string cameraName = "Camera_Ladder";

    public FirePoint firePoint;
    public float personPositionx;
    public float personPositiony;
    public float personPositionz;
    private HelicopterCtrl helicopterCtrl;
    private bool doOnce = true;

    [ContextMenu("保存火点位置")]
    public void SavePosition()
    {
        personPositionx = firePoint.transform.position.x;
        personPositiony = firePoint.transform.position.y;
        personPositionz = firePoint.transform.position.z;
    }

    public override void MissionInit()
    {
        base.MissionInit();
        parkArea.gameObject.SetActive(false);
        for (int i = 0; i < view.Length; i++)
        {
            if (view[i] != null)
                view[i].SetActive(false);
        }
 
    }

    public override void MissionStart()
    {
        CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
        base.MissionStart();
        parkArea.gameObject.SetActive(true);
        for (int i = 0; i < view.Length; i++)
        {
            if (view[i] != null)
                view[i].SetActive(true);
        }
        helicopterCtrl = CarParkGameRule.single.userCar.GetComponent<HelicopterCtrl>();
    }

    private void ParkOK(GameObject obj)
    {
        CarParkGameRule.single.userCar.GetComponent<Helicopter>().isCanUse = false;
        CarParkGameRule.single.decreaseTime = false;
        CarParkGameRule.single.ChangeCameraTo(cameraName);
        JustBody();
        ChangePosision();
    }

    public override void GetExData()
    {
        base.GetExData();
        this.RegisterValue(personPositionx, "personPositionx");
        this.RegisterValue(personPositiony, "personPositiony");
        this.RegisterValue(personPositionz, "personPositionz");
    }

    private void Update()
    {
        // This branch keeps running after parking: doOnce starts the park sequence only once, and
        // later frames just wait for the fire point.
        if (isActive && parkArea.succeed)
        {
            if (doOnce)
            {
                doOnce = false;
                ParkOK(parkArea.center.target.gameObject);
                parkArea.gameObject.SetActive(false);
            }
            // While hasOver is false the frame ends here, so the step stays active.
            if (!firePoint.hasOver)
            {
                return;
            }   
            helicopterCtrl.CloseWater();
            CarParkGameRule.single.userCar.GetComponent<Helicopter>().isCanUse = true;
            CarParkGameRule.single.decreaseTime = true;
            MissionComplete();
        }
    }

    public void JustBody()
    {
        CarParkGameRule.single.userCar.gameObject.GetComponent<Helicopter>().body.transform.localEulerAngles = new Vector3(0, 0, 0);
        CarParkGameRule.single.userCar.gameObject.GetComponent<Helicopter>().body.transform.localPosition = new Vector3(0, 0, 0);
        CarParkGameRule.single.userCar.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    public void ChangePosision()
    {
        // Zeroes the velocity so that leftover motion does not act during the one-second tween.
        CarParkGameRule.single.userCar.gameObject.transform.DOLocalMove(parkArea.bestStopPosition.position, 1).OnComplete(ChangePosisionOver);
        CarParkGameRule.single.userCar.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }

    public void ChangePosisionOver()
    {
       // Water starts only once the aircraft reaches the stop point; Update closes it again just
       // before completing.
       helicopterCtrl.OpenWater();
    }

    public override void MissionComplete()
    {
        // Reverses MissionStart and the camera change and control lock made by ParkOK, then hides
        // the area and the view objects.
        CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
        CarParkGameRule.single.ChangeCameraBack();
        CarParkGameRule.single.userCar.GetComponent<Helicopter>().isCanUse = true;
        parkArea.gameObject.SetActive(false);
        for (int i = 0; i < view.Length; i++)
        {
            if (view[i] != null)
                view[i].SetActive(false);
        }
        base.MissionComplete();
    }
}
