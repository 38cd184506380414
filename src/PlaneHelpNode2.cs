/*
 * Rescue step: a helper figure and a patient figure wait beside a landing area, and landing there
 * starts the pick-up. Init hides the figures and the area, and can first move the helper to a pose
 * stored in the six pos/angle fields. Start takes a random patient from DriveCarChange, places it
 * at patientpos, shows the area and plays one animation on each figure. On success the helicopter
 * is locked, the patient is hidden and counted, and the helper is destroyed half a second later.
 */
using UnityEngine;

public class PlaneHelpNode2 : MissionNode
{
    public ParkArea parckAre;
    public GameObject helpPeople;
    public Transform patientpos;
    public Animator helpanim;
    public Animator helpanim2;

    public float pos_x;
    public float pos_y;
    public float pos_z;
    public float angle_x;
    public float angle_y;
    public float angle_z;
    public bool isMovePos;


    private Vector3 nowpos;
    private bool isPlayAnim;

    /// <summary>
    /// Editor helper: copies helpPeople's current world position and Euler angles into the six
    /// fields that GetExData registers and MoveTargetPos reapplies.
    /// </summary>
    [ContextMenu("设置点")]
    private void SetPosition()
    {
        Debug.Log("SetPos");
        pos_x = helpPeople.transform.position.x;
        pos_y = helpPeople.transform.position.y;
        pos_z = helpPeople.transform.position.z;
        angle_x = helpPeople.transform.eulerAngles.x;
        angle_y = helpPeople.transform.eulerAngles.y;
        angle_z = helpPeople.transform.eulerAngles.z;
    }

    public override void MissionInit()
    {
        base.MissionInit();
        // Removes the patient object already referenced, if any, before MissionStart assigns a
        // fresh one.
        if (helpanim2)
        {
            Destroy(helpanim2.gameObject);
        }
        // Stores this node's position; MissionStart moves the node onto the park area and then
        // sets it back to this value.
        nowpos = transform.position;
        if (isMovePos)
        {
            MoveTargetPos();
        }
        helpPeople.SetActive(false);
        parckAre.gameObject.SetActive(false);
    }

    [ContextMenu("移动到指定点")]
    private void MoveTargetPos()
    {
        Debug.Log("移动到指定点");
        helpPeople.transform.position = new Vector3(pos_x, pos_y, pos_z);
        helpPeople.transform.eulerAngles = new Vector3(angle_x, angle_y, angle_z);
    }

    public override void GetExData()
    {
        base.GetExData();
        this.RegisterValue(isMovePos, "isMovePos");
        this.RegisterValue(pos_x, "pos_x");
        this.RegisterValue(pos_y, "pos_y");
        this.RegisterValue(pos_z, "pos_z");
        this.RegisterValue(angle_x, "angle_x");
        this.RegisterValue(angle_y, "angle_y");
        this.RegisterValue(angle_z, "angle_z");
    }

    public override void SetExData(System.Collections.Generic.List<EasyPrefabsStringData> list)
    {
        base.SetExData(list);
    }

    public override void MissionStart()
    {

        // helpanim2 now points at the newly fetched patient, so ShowHelpPeople and MissionComplete
        // act on this patient.
        helpanim2 = DriveCarChange.single.GetRandomPatient().GetComponent<Animator>();
        helpanim2.transform.position = patientpos.position;
        base.MissionStart();
        if (parckAre)
        {
            transform.position = parckAre.transform.position;
        }
        parckAre.gameObject.SetActive(true);
        transform.position = nowpos;
        ShowHelpPeople();
    }

    private void ShowHelpPeople()
    {
        helpPeople.SetActive(true);
        helpanim.gameObject.SetActive(true);
        helpanim2.gameObject.SetActive(true);
        helpanim.Play("Gesture_Hand_up_look_around");
        helpanim2.Play("BenchLieDown");
    }

    private void Update()
    {
        // isPlayAnim makes the completion sequence run only once, even though the area stays
        // succeeded on later frames.
        if (isActive && !isPlayAnim && parckAre.succeed)
        {
            isPlayAnim = true;
            MissionComplete();
        }
    }

    /// <summary>
    /// Does not call base.MissionComplete. It locks the helicopter, hides the area and the patient,
    /// passes this node to the HelicopterComponent's PlayHelpAnim and adds one to the patient
    /// count. EndComplete is the only shown path to the base completion.
    /// </summary>
    public override void MissionComplete()
    {
        DriveCarChange.single.userHelicopter.isCanUse = false;
        parckAre.gameObject.SetActive(false);
        helpanim2.gameObject.SetActive(false);
        CarParkGameRule.single.userCar.GetComponent<HelicopterComponent>().PlayHelpAnim(this);
        CarParkGameRule.single.ChangePaitentsNum(1);
        Invoke("DestoryHelpPeople", 0.5f);

    }

    public void EndComplete()
    {
        base.MissionComplete();
    }

    /// <summary>
    /// Runs 0.5 s after MissionComplete; it clears patientpos and destroys the helper object.
    /// </summary>
    private void DestoryHelpPeople()
    {
        patientpos = null;
        Destroy(helpPeople);
    }
}
