// The start: builds one level's scene through the engine stand-in, as a scene load would, then plays
// it frame by frame, doing only the host's part: the player's click, wheels and flight, and the
// physics messages (triggers, water on the fire).
using System;
using System.Linq;
using Missions.Events;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a level's scene: inactive while it is filled in, active once Begin is called.
/// </summary>
public static class Level
{
    public static GameObject root, prefabs;
    public static CarParkGameRule rule;
    public static Mission mission;
    public static Text progress;

    public static void New()
    {
        Host.Clear();
        root = new GameObject("Level");
        root.SetActive(false);
        prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        rule = Add<CarParkGameRule>("CarParkGameRule");
        rule.mainCamera = Add<Camera>("Main Camera").gameObject;
        rule.mainCamera.tag = "MainCamera";
        rule.cameras.Add(Add<Camera>("Camera_Ladder").gameObject);
        rule.cameras[0].SetActive(false);
        progress = Add<NodeCalculate>("NodeCalculate").showtext = Add<Text>("Progress");
        rule.ingameMission = mission = Add<Mission>("Mission");
    }

    public static void Begin() => root.SetActive(true);

    public static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent ? parent : root.transform;
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    public static T Node<T>(string name) where T : MissionNode, new()
    {
        T node = Add<T>(name, mission.transform);
        node.nodeName = name;
        return node;
    }

    public static T Prefab<T>(string name) where T : Component, new() => Add<T>(name, prefabs.transform);

    /// <summary>A car on four wheels and the helicopter, the car driven at first.</summary>
    public static DriveCarChange Vehicles()
    {
        DriveCarChange drive = Add<DriveCarChange>("DriveCarChange");
        drive.car = Make("Car");
        drive.car.tag = "Player";
        for (int i = 0; i < 4; i++)
        {
            Add<WheelCollider>("Wheel" + i, drive.car.transform).gameObject.AddComponent<WheelColiiderEnter>();
        }
        drive.userHelicopter = Add<Helicopter>("Helicopter");
        GameObject helicopter = drive.userHelicopter.gameObject;
        helicopter.tag = "Player";
        drive.userHelicopter.body = Add<Animator>("Body", helicopter.transform).gameObject;
        HelicopterCtrl ctrl = helicopter.AddComponent<HelicopterCtrl>();
        ctrl.hook = Add<Hook>("Hook", helicopter.transform);
        ctrl.hook.gameObject.AddComponent<Animator>();
        ctrl.water = Make("Water", helicopter.transform);
        ctrl.water.SetActive(false);
        helicopter.AddComponent<HelicopterComponent>().helpAnim = drive.userHelicopter.body.GetComponent<Animator>();
        helicopter.AddComponent<Rigidbody>();
        helicopter.AddComponent<Collider>();
        drive.patients = new[] { Prefab<Animator>("Patient").gameObject };
        rule.userCar = drive.car;
        return drive;
    }

    public static ParkArea ParkArea(string name, Vector3 position)
    {
        ParkArea area = Add<ParkArea>(name);
        area.transform.position = position;
        area.center = Add<ParkTriger>("Center", area.transform);
        area.bestStopPosition = Make("BestStop", area.transform).transform;
        area.bestStopPosition.localPosition = new Vector3(0, 10, 0);
        return area;
    }

    /// <summary>The host's physics: a collider of one object enters the trigger of another.</summary>
    public static void Enter(Component trigger, GameObject other) => trigger.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    /// <summary>Five spots for waiting people and a prefab of them, as Task_ThrowGoods finds them.</summary>
    public static PeoplePositions People()
    {
        DancePeople person = Prefab<DancePeople>("Person");
        person.gameObject.AddComponent<LookAtCamera>();
        PeoplePrefabLoader loader = Add<PeoplePrefabLoader>("PeoplePrefabLoader");
        loader.dancePeoples = new[] { person };
        Add<BusContainer>("BusContainer").peoplePrefabLoader = loader.gameObject;
        PeoplePositions positions = Add<PeoplePositions>("PeoplePositions");
        for (int i = 0; i < 5; i++)
        {
            positions.emptyGetInPosition.Add(Make("Spot" + i, positions.transform).transform);
            positions.emptyGetInPosition[i].position = new Vector3(i, 0, 0);
        }
        return positions;
    }
}

/// <summary>Observes the "MissionComplete" that the level posts at its end.</summary>
public class LevelEnd : MonoBehaviour
{
    public bool done;

    void MissionComplete() => done = true;
}

public static class Program
{
    public static int Main()
    {
        Level.New();
        DriveCarChange drive = Level.Vehicles();
        GameObject helicopter = drive.userHelicopter.gameObject;
        TipNode tip = Level.Node<TipNode>("Tip");
        tip.tip = Level.Make("TipPanel", tip.transform);
        Level.Node<ChangeDriveNode>("ToCar");
        ParkCarNode parkCar = Level.Node<ParkCarNode>("ParkCar");
        parkCar.parckAre = Level.Add<ParkCarArea>("ParkingSpot");
        parkCar.parckAre.gameObject.AddComponent<Collider>();
        Level.Node<ChangeDriveNode>("ToPlane").changeDriveType = DriveType.plane;
        Task_PutOutFire fire = Level.Node<Task_PutOutFire>("PutOutFire");
        fire.parkArea = Level.ParkArea("FireArea", new Vector3(100, 0, 0));
        fire.view = new GameObject[0];
        fire.firePoint = Level.Add<FirePoint>("Fire");
        PlaneHelpNode2 help = Level.Node<PlaneHelpNode2>("Rescue");
        help.parckAre = Level.ParkArea("RescueArea", new Vector3(200, 0, 0));
        help.helpanim = Level.Add<Animator>("Helper");
        help.helpPeople = help.helpanim.gameObject;
        help.patientpos = Level.Make("PatientPos").transform;
        Task_MoveObjs load = Level.Node<Task_MoveObjs>("Load");
        load.parkArea = Level.ParkArea("LoadArea", new Vector3(300, 0, 0));
        load.view = new GameObject[0];
        load.objTransform = Level.Make("LoadPos").transform;
        load.hangObj = new[] { Level.Prefab<HangObj>("Crate").gameObject };
        Task_MoveObjs unload = Level.Node<Task_MoveObjs>("Unload");
        unload.parkArea = Level.ParkArea("UnloadArea", new Vector3(400, 0, 0));
        unload.view = new GameObject[0];
        unload.isLoading = false;
        Task_ThrowGoods goods = Level.Node<Task_ThrowGoods>("ThrowGoods");
        goods.parkArea = Level.ParkArea("DropArea", new Vector3(500, 0, 0));
        goods.view = new GameObject[0];
        goods.peoplePositions = Level.People();
        goods.goodPrefab = new[] { Level.Make("Supply", Level.prefabs.transform) };
        goods.goodNumber = 3;
        goods.waitPeopleCount = 3;
        Level.Node<SuccessNode>("Success");
        LevelEnd end = Level.Add<LevelEnd>("LevelEnd");
        NotificationCenter.DefaultCenter.AddObserver(end, "MissionComplete");
        Level.Begin();

        MissionNode[] nodes = Enumerable.Range(0, Level.mission.transform.childCount).Select(i => Level.mission.transform.GetChild(i).GetComponent<MissionNode>()).ToArray();
        NodeCalculate calculate = NodeCalculate.GetInstance;
        ParkArea[] areas = { fire.parkArea, help.parckAre, load.parkArea, unload.parkArea, goods.parkArea };
        ParkArea flownTo = null;
        int printed = 0;
        for (int frame = 0; frame < 3000 && !end.done; frame++)
        {
            Host.Play(1, 0.1f);
            for (; printed <= calculate.currnum && printed < nodes.Length; printed++)
            {
                Console.WriteLine(nodes[printed].name + "  " + Level.progress.text);
            }
            if (tip.tip.activeSelf)
            {
                Host.Click();
            }
            if (parkCar.isActive)
            {
                for (int i = 0; i < 4; i++)
                {
                    drive.car.transform.GetChild(i).GetComponent<WheelCollider>().ground = parkCar.parckAre.GetComponent<Collider>();
                }
            }
            ParkArea area = areas.FirstOrDefault(a => a.gameObject.activeInHierarchy);
            if (area && area != flownTo)
            {
                if (flownTo)
                {
                    flownTo.center.gameObject.SendMessage("OnTriggerExit", helicopter.GetComponent<Collider>());
                }
                helicopter.transform.position = area.transform.position;
                Level.Enter(area.center, helicopter);
                flownTo = area;
            }
            if (helicopter.GetComponent<HelicopterCtrl>().water.activeSelf)
            {
                fire.firePoint.gameObject.SendMessage("OnParticleCollision", helicopter);
            }
        }
        if (end.done)
        {
            Console.WriteLine("MissionComplete");
            return 0;
        }
        Console.WriteLine("The level did not finish in time.");
        return 1;
    }
}
