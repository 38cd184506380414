/*
 * Helicopter step that either picks up or drops off a hanging object at a landing area, depending
 * on isLoading. Start lists the node as a main target and shows the area and its view objects.
 * When loading, it also spawns hangObj[objNumber] at objTransform. On the first active frame with
 * a succeeded area, the step locks the helicopter, pauses the timer, switches to cameraName,
 * levels the body and tweens the aircraft onto the area's best stop point over one second. After
 * the tween, loading lowers the hook and attaches the object 3 s later, while unloading releases
 * whatever the hook holds. Half a second after either, control and the timer return and the step
 * completes.
 */
using DG.Tweening;
using UnityEngine;

public class Task_MoveObjs : MissionNode
{
    public ParkArea parkArea;
    public GameObject[] view;

    [Header("摄像机名字")]
    public string cameraName = "Camera_Ladder";

    public float personPositionx;
    public float personPositiony;
    public float personPositionz;
    public Transform objTransform;
    public GameObject[] hangObj;
    public int objNumber;
    private GameObject objInstance;
    private HelicopterCtrl helicopterCtrl;
    public bool isLoading = true;
    private bool doOnce = true;

    /// <summary>
    /// Editor helper: copies objTransform's world position into the three fields that GetExData
    /// registers.
    /// </summary>
    [ContextMenu("保存位置")]
    public void SavePosition()
    {
        personPositionx = objTransform.position.x;
        personPositiony = objTransform.position.y;
        personPositionz = objTransform.position.z;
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
        if (isLoading)
        {
            CreatObj();
        }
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
        this.RegisterValue(objNumber, "objNumber");
    }

    public void CreatObj()
    {
        // objNumber must be a valid index into hangObj; for example, objNumber 1 spawns the second
        // prefab.
        objInstance = Instantiate(hangObj[objNumber]);
        objInstance.transform.position = objTransform.position;
    }

    private void Update()
    {
        // doOnce keeps the park sequence to a single run, even though succeed stays true on later
        // frames.
        if (isActive && parkArea.succeed && doOnce)
        {
            doOnce = false;
            ParkOK(parkArea.center.target.gameObject);
            parkArea.gameObject.SetActive(false);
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
        // Zeroing the rigidbody velocity stops leftover motion while the one-second tween runs.
        CarParkGameRule.single.userCar.gameObject.transform.DOLocalMove(parkArea.bestStopPosition.position, 1).OnComplete(ChangePosisionOver);
        CarParkGameRule.single.userCar.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }

    public void ChangePosisionOver()
    {
        if (isLoading)
        {
            // From the end of the tween to completion takes 3 s until DoHook plus 0.5 s until
            // DelayComplete.
            helicopterCtrl.hook.HookPlayDown();
            Invoke("DoHook", 3f);
        }
        else
        {
            Invoke("DoThrow", 0.01F);
        }
    }

    public void DoThrow()
    {
        // Releases whatever object is currently on the hook, then shows the hook and raises it.
        CarParkGameRule.single.userCar.GetComponent<HelicopterCtrl>().hook.HookedObj.GetComponent<HangObj>().SetUnHooked();
        helicopterCtrl.hook.gameObject.SetActive(true);
        helicopterCtrl.hook.HookPlayUp();
        Invoke("DelayComplete", 0.5f);
    }

    public void DoHook()
    {
        objInstance.GetComponent<HangObj>().SetHooked();
        Invoke("DelayComplete", 0.5f);
    }

    public void DelayComplete()
    {
        // Restores control and the timer before MissionComplete, which sets isCanUse again as
        // well.
        CarParkGameRule.single.userCar.GetComponent<Helicopter>().isCanUse = true;
        CarParkGameRule.single.decreaseTime = true;
        MissionComplete();
    }

    public override void MissionComplete()
    {
        // Reverses MissionStart: removes the main-target entry, restores the camera and hides the
        // area and the view objects.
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
