/*
 * Start lists the node as a main target, shows the area and its view objects, and spawns
 * waitPeopleCount random DancePeople at get-in positions chosen by peoplePositions. On the first
 * active frame with a succeeded area, the step locks the helicopter, pauses the timer, switches to
 * cameraName and turns off the spawned people's LookAtCamera. It then levels the aircraft and
 * tweens it onto the best stop point. When the tween ends, the Throw coroutine drops one item per
 * second at the aircraft's position, control and the timer come back at once, and a timed call
 * completes the step.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Mission step that spawns waiting people, then drops goodNumber supply items once the player
/// parks.
/// </summary>
public class Task_ThrowGoods : MissionNode
{
    public ParkArea parkArea;
    public PeoplePositions peoplePositions; 
    public GameObject[] view;  
    private int nowindex;
    private PeoplePrefabLoader peoplePrefabLoader;
    public GameObject[] goodPrefab;
    public int goodNumber;
    private CarParkGameRule carParkGameRule;

    [Header("摄像机名字")]
    public string cameraName = "Camera_Ladder";

    [Header("人数1~5")]
    public int waitPeopleCount = 1;
    /// <summary>
    /// CreatePeople clears this list and refills it, so it holds only the people from the latest
    /// spawn.
    /// </summary>
    public List<DancePeople> getInList = new List<DancePeople>();
    private float nextPeopleTime = 1.5f;
    private bool doOnce = true;

    public override void MissionInit()
    {
        base.MissionInit();
        parkArea.gameObject.SetActive(false);
        for (int i = 0; i < view.Length; i++)
        {
            if (view[i] != null)
                view[i].SetActive(false);
        }
        // Hides every marker in the get-in position list; spawned people are placed at these
        // markers' transforms.
        for (int i = 0; i < peoplePositions.emptyGetInPosition.Count; i++)
        {
            peoplePositions.emptyGetInPosition[i].gameObject.SetActive(false);
        }
    }


    public override void MissionStart()
    {
        CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
        // Fetched before CreatePeople runs at the end of this method, since CreatePeople needs it.
        peoplePrefabLoader = BusContainer.GetSington().peoplePrefabLoader.GetComponent<PeoplePrefabLoader>();
        base.MissionStart();
        parkArea.gameObject.SetActive(true);
        for (int i = 0; i < view.Length; i++)
        {
            if (view[i] != null)
                view[i].SetActive(true);
        }
        CreatePeople();
    }

    public void CreatePeople()
    {
        getInList.Clear();
        for (int i = 0; i < waitPeopleCount; i++)
        {
            // Each pass spawns one random prefab; waitPeopleCount 3 gives three people, each
            // copying the position and rotation of a randomly chosen get-in transform.
            GameObject renWu = Instantiate(peoplePrefabLoader.RandomDancePeoplePrefab().gameObject);
            Transform target = peoplePositions.RandomGetInPosition();
            renWu.transform.position = target.position;
            renWu.transform.rotation = target.rotation;
            getInList.Add(renWu.GetComponent<DancePeople>());
        }
    }

    private void ParkOK(GameObject obj)
    {
        CarParkGameRule.single.userCar.GetComponent<Helicopter>().isCanUse = false;
        CarParkGameRule.single.decreaseTime = false;
        CarParkGameRule.single.ChangeCameraTo(cameraName);
        for (int i = 0; i < getInList.Count; i++)
        {
            // Every spawned person needs a LookAtCamera component, or GetComponent returns null
            // and this line throws.
            getInList[i].GetComponent<LookAtCamera>().enabled = false;
        }
        ChangePosision();
        JustBody();
    }

    public override void GetExData()
    {
        base.GetExData();
        this.RegisterValue(waitPeopleCount, "waitPeopleCount");
        this.RegisterValue(goodNumber, "goodNumber");
    }

    private void Update()
    {
        // doOnce limits the park sequence to a single run, even though succeed stays true
        // afterwards.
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
        CarParkGameRule.single.userCar.gameObject.transform.DOLocalMove(parkArea.bestStopPosition.position, 1).OnComplete(ChangePosisionOver);
        CarParkGameRule.single.userCar.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }

    public void ChangePosisionOver()
    {
        StartCoroutine(Throw());

        // Control and the timer come back as soon as the drops begin, so the helicopter can be
        // used while items fall.
        CarParkGameRule.single.userCar.GetComponent<Helicopter>().isCanUse = true;
        CarParkGameRule.single.decreaseTime = true;
        // Completion comes after goodNumber seconds. With goodNumber 3, Throw drops at 0, 1 and 2
        // seconds, so every drop is made before completion at 3 s.
        Invoke("MissionComplete", goodNumber * 1);
    }

    IEnumerator Throw()
    {
        // Runs goodNumber times; the loop counts goodNumber itself down to 0.
        while (goodNumber > 0)
        {
            // Random.Range with int bounds excludes the upper bound, so any element of goodPrefab
            // can be chosen; goodPrefab must not be empty.
            GameObject _good = Instantiate(goodPrefab[Random.Range(0, goodPrefab.Length)]);
            // Each item appears wherever the aircraft is at the moment that item spawns.
            _good.transform.position = CarParkGameRule.single.userCar.gameObject.transform.position;
            yield return new WaitForSeconds(1);
            goodNumber--;
        }
        yield return null;
    }


    public override void MissionComplete()
    {
        // Reverses MissionStart and ParkOK: removes the main-target entry, restores the camera and
        // control, and hides the area and the view objects.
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
