/*
 * xUnit tests that build small levels with Level, run them with Host.Play and check ground
 * gameplay: parking until every wheel is on the spot, stunt labels that stack, fade and slow time,
 * a trigger that posts OutSide, placing an object along a spline, and a trigger that writes to the
 * console. Each test starts from Level.New and wires fields and components by hand before
 * Level.Begin. Collisions come either from setting a WheelCollider's ground or from Level.Enter.
 * The tests read shared statics such as TimeManager.scale, the notification center and Console
 * output.
 */
using System;
using System.IO;
using FluffyUnderware.Curvy;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GroundTests
{
    /// <summary>Observes "OutSide".</summary>
    class OutSideObserver : MonoBehaviour
    {
        /// <summary>
        /// Stays 0 while only a non-player collider enters the edge, and becomes 1 after the player
        /// does.
        /// </summary>
        public int count;
        void OutSide() => count++;
    }

    [Fact]
    public void ParkCarNode_completes_when_all_four_wheels_stand_on_the_spot()
    {
        Level.New();
        DriveCarChange drive = Level.Vehicles();
        ParkCarNode park = Level.Node<ParkCarNode>("ParkCar");
        park.parckAre = Level.Add<ParkCarArea>("ParkingSpot");
        // The spot and the road each get a Collider because the wheels' ground is set to these
        // colliders below.
        Collider spot = park.parckAre.gameObject.AddComponent<Collider>();
        ParkCarArea road = Level.Add<ParkCarArea>("Road");
        Collider roadGround = road.gameObject.AddComponent<Collider>();
        SuccessNode next = Level.Node<SuccessNode>("Success");
        WheelColiiderEnter loose = Level.Add<WheelColiiderEnter>("NoWheel");
        Level.Begin();
        Host.Play(1, 0.1f);
        Assert.True(park.parckAre.gameObject.activeSelf);
        Assert.False(loose.enabled);
        // The car's first four children carry the wheels. Three go on the spot and the fourth on
        // the road, so the road counts one wheel and parking is not yet complete.
        for (int i = 0; i < 4; i++)
        {
            drive.car.transform.GetChild(i).GetComponent<WheelCollider>().ground = i < 3 ? spot : roadGround;
        }
        Host.Play(2, 0.1f);
        Assert.Equal(1, road.wheelCount);
        Assert.True(park.isActive);
        // Moving the fourth wheel onto the spot empties the road's count, ends the park node,
        // hides the spot and starts the next node.
        drive.car.transform.GetChild(3).GetComponent<WheelCollider>().ground = spot;
        Host.Play(2, 0.1f);
        Assert.Equal(0, road.wheelCount);
        Assert.False(park.isActive);
        Assert.False(park.parckAre.gameObject.activeSelf);
        Assert.True(next.isActive);
    }

    [Fact]
    public void Stunts_show_stack_fade_and_slow_time_for_the_player_only()
    {
        Level.New();
        StuntDetector detector = Level.Add<StuntDetector>("StuntDetector");
        StuntInfoShow show = detector.stuntInfoShow = Level.Add<StuntInfoShow>("StuntInfo");
        GameObject label = new GameObject("Label");
        // AddComponent puts a RectTransform into the Transform's slot at index 0, so the label's
        // transform is the RectTransform whose anchoredPosition is checked later.
        label.AddComponent<RectTransform>();
        label.AddComponent<Text>();
        label.transform.parent = Level.prefabs.transform;
        show.simpleText = label;
        StuntTrigger jump = Level.Add<StuntTrigger>("Jump");
        StuntTrigger jumpAgain = Level.Add<StuntTrigger>("JumpAgain");
        StuntTrigger flip = Level.Add<StuntTrigger>("Flip");
        jump.stuntName = jumpAgain.stuntName = "Jump";
        flip.stuntName = "Flip";
        flip.slowMode = true;
        GameObject player = Level.Add<Collider>("Car").gameObject;
        player.tag = "Player";
        GameObject rock = Level.Add<Collider>("Rock").gameObject;
        Level.Begin();
        Host.Play(1, 0.125f);

        // Entering the same trigger twice still gives Jump+100. A second trigger with the same
        // stunt name adds to that label instead, giving Jump+200.
        Level.Enter(jump, player);
        Level.Enter(jump, player);
        Assert.Equal("Jump+100", show.list[0].info.text);
        Level.Enter(jumpAgain, player);
        Assert.Equal("Jump+200", show.list[0].info.text);
        Level.Enter(flip, rock);
        Assert.Single(show.list);
        Assert.Equal(1, TimeManager.scale);
        // A player hit on a slow-mode stunt puts the new label first and halves the time scale;
        // the rock hit before it changed neither.
        Level.Enter(flip, player);
        Assert.Equal(new[] { "Flip+100", "Jump+200" }, show.list.ConvertAll(s => s.info.text));
        Assert.Equal(0.5f, TimeManager.scale);
        Host.Play(4, 0.125f);
        Assert.True(show.list[1].info.GetComponent<RectTransform>().anchoredPosition.y < show.list[0].info.GetComponent<RectTransform>().anchoredPosition.y);
        Host.Play(4, 0.125f);
        Assert.Equal(1, TimeManager.scale);
        Text first = show.list[0].info;
        // Forty more steps remove every label and destroy it, so the stub's == reports the old
        // Text as null.
        Host.Play(40, 0.125f);
        Assert.Empty(show.list);
        Assert.True(first == null);
    }

    [Fact]
    public void OutSideTriger_posts_OutSide_when_the_player_enters()
    {
        Level.New();
        OutSideTriger edge = Level.Add<OutSideTriger>("Edge");
        OutSideObserver observer = Level.Add<OutSideObserver>("Observer");
        NotificationCenter.DefaultCenter.AddObserver(observer, "OutSide");
        GameObject player = Level.Add<Collider>("Car").gameObject;
        player.tag = "Player";
        Level.Begin();
        Level.Enter(edge, Level.Add<Collider>("Rock").gameObject);
        Assert.Equal(0, observer.count);
        Level.Enter(edge, player);
        Assert.Equal(1, observer.count);
    }

    [Fact]
    public void bigTest_places_its_object_on_the_road_spline_every_frame()
    {
        Level.New();
        CurvySpline road = Level.Add<CurvySpline>("Road");
        road.transform.position = new Vector3(100, 0, 0);
        Level.Make("P0", road.transform).transform.localPosition = new Vector3(0, 0, 0);
        Level.Make("P1", road.transform).transform.localPosition = new Vector3(10, 0, 0);
        Level.Make("P2", road.transform).transform.localPosition = new Vector3(10, 0, 10);
        bigTest placer = Level.Add<bigTest>("Placer");
        placer.road = road;
        placer.ff = Level.Make("Car").transform;
        placer.p = 2;
        placer.value = 0.25f;
        Level.Begin();
        Host.Play(1, 0.1f);
        // The three points form a straight 20-unit path starting at x 100. A value of 0.25 lands 5
        // units along the first leg at x 105. A value of 0.75 lands 15 along, which is 5 into the
        // second leg, at (110, 2, 5). Forward follows each leg, and the height matches p of 2.
        Assert.True((placer.ff.position - new Vector3(105, 2, 0)).magnitude < 0.001f);
        Assert.True((placer.ff.forward - new Vector3(1, 0, 0)).magnitude < 0.001f);
        placer.value = 0.75f;
        Host.Play(1, 0.1f);
        Assert.True((placer.ff.position - new Vector3(110, 2, 5)).magnitude < 0.001f);
        Assert.True((placer.ff.forward - new Vector3(0, 0, 1)).magnitude < 0.001f);
    }

    [Fact]
    public void TriggerLogger_logs_each_collider_that_enters()
    {
        Level.New();
        TriggerLogger trigger = Level.Add<TriggerLogger>("Trigger");
        Level.Begin();
        StringWriter log = new StringWriter();
        // Console output is redirected to a StringWriter so the logged text can be searched.
        Console.SetOut(log);
        Level.Enter(trigger, Level.Add<Collider>("Rock").gameObject);
        Assert.Contains("hhhhhh", log.ToString());
    }
}
