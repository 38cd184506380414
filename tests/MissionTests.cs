/*
 * xUnit tests of the mission chain: nodes running one after another to MissionComplete, node
 * settings saved and loaded as name-value pairs, ChangeDriveNode switching vehicles, and the
 * example Program playing to the end. The assembly attribute turns off parallel runs for every
 * test class, which the static Host scene, Level and other shared statics need.
 */
using System.Collections.Generic;
using Missions.Events;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MissionTests
{
    [Fact]
    public void Mission_starts_its_nodes_one_after_another_to_MissionComplete()
    {
        Level.New();
        Level.Node<NoUseNode>("First");
        Level.Node<NoUseNode>("Second");
        Level.Node<SuccessNode>("Success");
        LevelEnd end = Level.Add<LevelEnd>("LevelEnd");
        NotificationCenter.DefaultCenter.AddObserver(end, "MissionComplete");
        Level.Begin();
        Host.Play(1, 0.1f);
        // Three nodes run through in one step: the progress label reads 2/3, the LevelEnd observer
        // saw MissionComplete, and no node target is left.
        Assert.Equal("2/3", Level.progress.text);
        Assert.True(end.done);
        Assert.Null(Level.rule.nowNodeTarget);
    }

    [Fact]
    public void Node_settings_saved_by_GetExData_load_back_through_SetExData()
    {
        Level.New();
        PlaneHelpNode2 saved = Level.Node<PlaneHelpNode2>("Saved");
        saved.pos_x = 1.5f;
        saved.angle_y = -90.25f;
        saved.isMovePos = true;
        saved.GetExData();
        PlaneHelpNode2 loaded = Level.Node<PlaneHelpNode2>("Loaded");
        loaded.SetExData(saved.exData);
        Assert.Equal((1.5f, -90.25f, true), (loaded.pos_x, loaded.angle_y, loaded.isMovePos));

        ChangeDriveNode drive = Level.Node<ChangeDriveNode>("Drive");
        drive.SetExData(new List<EasyPrefabsStringData> { new EasyPrefabsStringData { Name = "changeDriveType", value = "plane" } });
        Assert.Equal(DriveType.plane, drive.changeDriveType);
        // An unknown value such as boat leaves the previous setting, plane, in place.
        drive.SetExData(new List<EasyPrefabsStringData> { new EasyPrefabsStringData { Name = "changeDriveType", value = "boat" } });
        Assert.Equal(DriveType.plane, drive.changeDriveType);
    }

    [Fact]
    public void ChangeDriveNode_names_its_step_switches_the_vehicle_and_goes_on()
    {
        Level.New();
        DriveCarChange drive = Level.Vehicles();
        ChangeDriveNode toCar = Level.Node<ChangeDriveNode>("ToCar");
        ChangeDriveNode toPlane = Level.Node<ChangeDriveNode>("ToPlane");
        toPlane.changeDriveType = DriveType.plane;
        SuccessNode next = Level.Node<SuccessNode>("Success");
        Level.Begin();
        Host.Play(1, 0.1f);
        // Each ChangeDriveNode adds a suffix naming its vehicle to its own name. The later one, to
        // the plane, decides which vehicle is active and becomes the rule's userCar.
        Assert.Equal("ToCar(切换至汽车)", toCar.name);
        Assert.Equal("ToPlane(切换至飞机)", toPlane.name);
        Assert.False(drive.car.activeSelf);
        Assert.True(drive.userHelicopter.gameObject.activeSelf);
        Assert.Same(drive.userHelicopter.gameObject, Level.rule.userCar);
        Assert.True(next.isActive);
    }

    [Fact]
    public void Example_plays_its_level_to_the_end()
    {
        Assert.Equal(0, Program.Main());
    }
}
