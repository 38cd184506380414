/*
 * xUnit tests of helicopter tasks: putting out a fire, hooking and releasing a load, dropping
 * goods near placed people, and a patient rescue. NewLevel builds the vehicles and makes the
 * helicopter the rule's user vehicle. Each test then adds task nodes, runs Host.Play in steps of
 * 0.25 and arrives by calling Level.Enter on the task's park area center with the helicopter.
 * Assertions read isCanUse, the rule's timer and camera flags, and the nodes' isActive states.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HelicopterTests
{
    /// <summary>Counts the copies of a prefab made in the level.</summary>
    class Supply : MonoBehaviour
    {
        public static int count;
        void Awake() => count++;
    }

    /// <summary>
    /// Set by NewLevel and read through static members, so each test replaces the previous test's
    /// helicopter.
    /// </summary>
    static GameObject helicopter;

    static void NewLevel()
    {
        Level.New();
        helicopter = Level.Vehicles().userHelicopter.gameObject;
        Level.rule.userCar = helicopter;
    }

    static bool CanUse => helicopter.GetComponent<Helicopter>().isCanUse;

    [Fact]
    public void Task_PutOutFire_hovers_sprays_until_the_fire_is_out_and_hands_back()
    {
        NewLevel();
        Task_PutOutFire fire = Level.Node<Task_PutOutFire>("PutOutFire");
        fire.parkArea = Level.ParkArea("FireArea", new Vector3(50, 0, 0));
        fire.view = new GameObject[0];
        fire.firePoint = Level.Add<FirePoint>("Fire");
        SuccessNode next = Level.Node<SuccessNode>("Success");
        GameObject water = helicopter.GetComponent<HelicopterCtrl>().water;
        Level.Begin();
        Host.Play(4, 0.25f);
        Assert.True(CanUse && Level.rule.decreaseTime);
        // Once inside the fire area, control and the level timer are taken away, and the first
        // task camera replaces the main one.
        Level.Enter(fire.parkArea.center, helicopter);
        Host.Play(2, 0.25f);
        Assert.False(CanUse || Level.rule.decreaseTime);
        Assert.True(Level.rule.cameras[0].activeSelf && !Level.rule.mainCamera.activeSelf);
        Host.Play(4, 0.25f);
        Assert.Equal(10, helicopter.transform.position.y);
        Assert.True(water.activeSelf);
        // Eleven hits, each followed by one step, leave the fire burning. The twelfth puts it out,
        // hands back control, timer and main camera, and drops the node from the mission's main
        // targets.
        for (int i = 0; i < 11; i++)
        {
            fire.firePoint.gameObject.SendMessage("OnParticleCollision", water);
            Host.Play(1, 0.25f);
        }
        Assert.True(fire.isActive);
        fire.firePoint.gameObject.SendMessage("OnParticleCollision", water);
        Host.Play(1, 0.25f);
        Assert.False(water.activeSelf);
        Assert.True(CanUse && Level.rule.decreaseTime && Level.rule.mainCamera.activeSelf);
        Assert.DoesNotContain(fire.transform, Level.mission.mainTarget);
        Assert.True(next.isActive);
    }

    [Fact]
    public void Task_MoveObjs_hooks_the_load_and_a_later_step_releases_it()
    {
        NewLevel();
        Task_MoveObjs load = Level.Node<Task_MoveObjs>("Load");
        load.parkArea = Level.ParkArea("LoadArea", new Vector3(50, 0, 0));
        load.view = new GameObject[0];
        load.objTransform = Level.Make("LoadPos").transform;
        load.objTransform.position = new Vector3(5, 0, 5);
        // Of the two prefabs, the object found after the first step is a HangObj, so it came from
        // Crate, and it stands at LoadPos's z of 5.
        load.hangObj = new[] { Level.Prefab<Collider>("Box").gameObject, Level.Prefab<HangObj>("Crate").gameObject };
        load.objNumber = 1;
        Task_MoveObjs unload = Level.Node<Task_MoveObjs>("Unload");
        unload.parkArea = Level.ParkArea("UnloadArea", new Vector3(90, 0, 0));
        unload.view = new GameObject[0];
        unload.isLoading = false;
        Hook hook = helicopter.GetComponent<HelicopterCtrl>().hook;
        Level.Begin();
        Host.Play(1, 0.25f);
        HangObj crate = Object.FindObjectOfType<HangObj>();
        Assert.Equal(5, crate.transform.position.z);
        Level.Enter(load.parkArea.center, helicopter);
        // Six steps after arriving, the hook is playing HookDown but has not caught the crate.
        // Fourteen more parent the crate to the hook and activate the unload node.
        Host.Play(6, 0.25f);
        Assert.Equal("HookDown", hook.GetComponent<Animator>().state);
        Assert.Null(crate.transform.parent);
        Host.Play(14, 0.25f);
        Assert.Same(hook.transform, crate.transform.parent);
        Assert.Same(crate.gameObject, hook.HookedObj);
        Assert.True(unload.isActive);
        // Arriving at the unload area and nine steps free the crate, clear HookedObj, raise the
        // hook and end the node.
        Level.Enter(unload.parkArea.center, helicopter);
        Host.Play(9, 0.25f);
        Assert.Null(crate.transform.parent);
        Assert.Null(hook.HookedObj);
        Assert.Equal("HookUp", hook.GetComponent<Animator>().state);
        Assert.False(unload.isActive);
    }

    [Fact]
    public void Task_ThrowGoods_places_people_apart_and_drops_goodNumber_goods()
    {
        NewLevel();
        Task_ThrowGoods goods = Level.Node<Task_ThrowGoods>("ThrowGoods");
        goods.parkArea = Level.ParkArea("DropArea", new Vector3(50, 0, 0));
        goods.view = new GameObject[0];
        goods.peoplePositions = Level.People();
        goods.goodPrefab = new[] { Level.Prefab<Supply>("Supply").gameObject };
        goods.goodNumber = 3;
        goods.waitPeopleCount = 5;
        SuccessNode next = Level.Node<SuccessNode>("Success");
        Level.Begin();
        // Reset after Level.Begin, so the expected 3 counts only Awake calls made during the play
        // steps, matching goodNumber.
        Supply.count = 0;
        Host.Play(1, 0.25f);
        // Five distinct x positions show that waitPeopleCount people were placed apart.
        Assert.Equal(5, goods.getInList.Select(person => person.transform.position.x).Distinct().Count());
        Level.Enter(goods.parkArea.center, helicopter);
        Host.Play(2, 0.25f);
        Assert.All(goods.getInList, person => Assert.False(person.GetComponent<LookAtCamera>().enabled));
        Host.Play(20, 0.25f);
        Assert.Equal(3, Supply.count);
        Assert.True(next.isActive);
    }

    [Fact]
    public void PlaneHelpNode2_shows_the_patient_counts_it_and_hands_back_after_the_pickup()
    {
        NewLevel();
        PlaneHelpNode2 help = Level.Node<PlaneHelpNode2>("Rescue");
        help.parckAre = Level.ParkArea("RescueArea", new Vector3(50, 0, 0));
        help.helpanim = Level.Add<Animator>("Helper");
        help.helpPeople = help.helpanim.gameObject;
        help.patientpos = Level.Make("PatientPos").transform;
        help.patientpos.position = new Vector3(7, 0, 0);
        help.isMovePos = true;
        help.pos_x = 3;
        help.angle_y = 45;
        SuccessNode next = Level.Node<SuccessNode>("Success");
        Level.Begin();
        Host.Play(1, 0.25f);
        // With isMovePos set, the helper moves to x 3 and turns to a y angle of 45. A second
        // animator, which the test never assigns, shows the patient lying at PatientPos's x of 7.
        Assert.Equal((3f, 45f), (help.helpPeople.transform.position.x, help.helpPeople.transform.eulerAngles.y));
        Assert.Equal("Gesture_Hand_up_look_around", help.helpanim.state);
        Assert.Equal("BenchLieDown", help.helpanim2.state);
        Assert.Equal(7, help.helpanim2.transform.position.x);
        Level.Enter(help.parckAre.center, helicopter);
        Host.Play(2, 0.25f);
        Assert.False(CanUse);
        // Entering the rescue area takes control away, counts one patient and plays Help on the
        // helicopter body.
        Assert.Equal(1, Level.rule.paitentsNum);
        Assert.Equal("Help", helicopter.GetComponent<Helicopter>().body.GetComponent<Animator>().state);
        Host.Play(3, 0.25f);
        // Three steps later the helper object is destroyed while the next node still waits.
        // Control and the next node return only after six more.
        Assert.True(help.helpPeople == null);
        Assert.False(next.isActive);
        Host.Play(6, 0.25f);
        Assert.True(CanUse && next.isActive);
    }
}
