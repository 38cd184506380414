/*
 * xUnit tests of tip panels that pause the game until clicked, a black screen that runs queued
 * actions partway through its fade, and grouped images that switch like radio buttons. Tests
 * advance with Host.Play, click with Host.Click, and check TimeManager.scale, panel visibility and
 * parenting, the progress label and Image state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class TipAndImageTests
{
    [Fact]
    public void TipNode_pauses_with_its_tip_and_a_click_after_one_second_closes_it()
    {
        Level.New();
        TipNode tip = Level.Node<TipNode>("Tip");
        tip.tip = Level.Make("TipPanel", tip.transform);
        SuccessNode next = Level.Node<SuccessNode>("Success");
        Level.Begin();
        Host.Play(1, 0.25f);
        // The panel stays hidden for the first step and shows after four more, lifted out of the
        // node to the top level while time is paused at scale 0.
        Assert.False(tip.tip.activeSelf);
        Host.Play(4, 0.25f);
        Assert.True(tip.tip.activeSelf);
        Assert.Null(tip.tip.transform.parent);
        Assert.Equal(0, TimeManager.scale);
        // A click straight after the tip appears leaves it open. A click after four more steps
        // closes it, puts the panel back under the node and restores time.
        Host.Click();
        Host.Play(1, 0.25f);
        Assert.True(tip.tip.activeSelf);
        Host.Play(4, 0.25f);
        Host.Click();
        Host.Play(1, 0.25f);
        Assert.False(tip.tip.activeSelf);
        Assert.Same(tip.transform, tip.tip.transform.parent);
        Assert.Equal(1, TimeManager.scale);
        Assert.True(next.isActive);
    }

    [Fact]
    public void TipNode_with_isNext_lets_the_mission_go_on_and_counts_once()
    {
        Level.New();
        TipNode tip = Level.Node<TipNode>("Tip");
        tip.tip = Level.Make("TipPanel", tip.transform);
        tip.isNext = true;
        SuccessNode next = Level.Node<SuccessNode>("Success");
        Level.Begin();
        Host.Play(1, 0.25f);
        // With isNext the next node is active at once while the tip is still due, and the progress
        // label reads 1/2 after the tip closes.
        Assert.True(next.isActive);
        Host.Play(4, 0.25f);
        Assert.True(tip.tip.activeSelf);
        Host.Play(5, 0.25f);
        Host.Click();
        Host.Play(1, 0.25f);
        Assert.False(tip.tip.activeSelf);
        Assert.Equal("1/2", Level.progress.text);
    }

    [Fact]
    public void TriggerTipNode_shows_its_tip_once_the_player_enters_the_area()
    {
        Level.New();
        TriggerTipNode tip = Level.Node<TriggerTipNode>("TriggerTip");
        tip.tip = Level.Make("TipPanel", tip.transform);
        tip.areaTrigger = Level.Add<ParkTriger>("Area");
        SuccessNode next = Level.Node<SuccessNode>("Success");
        GameObject player = Level.Add<Collider>("Car").gameObject;
        player.tag = "Player";
        Level.Begin();
        // Eight steps without the player entering leave the tip hidden.
        Host.Play(8, 0.25f);
        Assert.False(tip.tip.activeSelf);
        Level.Enter(tip.areaTrigger, player);
        Host.Play(5, 0.25f);
        Assert.True(tip.tip.activeSelf);
        Assert.Equal(0, TimeManager.scale);
        Host.Play(5, 0.25f);
        Host.Click();
        Host.Play(1, 0.25f);
        Assert.False(tip.tip.activeSelf);
        Assert.True(next.isActive);
    }

    [Fact]
    public void BlackScreen_runs_queued_actions_once_at_half_time_and_closes_at_the_end()
    {
        Level.New();
        BlackScreen black = Level.Add<BlackScreen>("BlackScreen");
        Image image = black.gameObject.AddComponent<Image>();
        image.enabled = false;
        black.gameObject.AddComponent<UITween>();
        Level.Begin();
        Host.Play(1, 0.125f);
        int first = 0, second = 0;
        // Both actions are queued with the same duration of 1 and run on the same step.
        BlackScreen.PlayBlack(() => first++, 1);
        BlackScreen.PlayBlack(() => second++, 1);
        Assert.True(image.enabled);
        // Four steps of 0.125 add up to 0.5, half the duration. Nothing has run yet and the image
        // is partway through its fade. The fifth step runs both actions once.
        Host.Play(4, 0.125f);
        Assert.Equal((0, 0), (first, second));
        Assert.True(image.color.a > 0 && image.color.a < 1);
        Host.Play(1, 0.125f);
        Assert.Equal((1, 1), (first, second));
        // The image is still on eight steps after the queueing and turns off on the ninth, without
        // running the actions again.
        Host.Play(3, 0.125f);
        Assert.True(image.enabled);
        Host.Play(1, 0.125f);
        Assert.False(image.enabled);
        Assert.Equal((1, 1), (first, second));
    }

    [Fact]
    public void ChangeImage_shows_the_named_image_of_its_group_and_hides_the_rest()
    {
        Level.New();
        Sprite on = new Sprite(), off = new Sprite();
        ChangeImage[] images = new ChangeImage[3];
        for (int i = 0; i < 3; i++)
        {
            images[i] = Level.Add<ChangeImage>("Image" + i);
            images[i].TypeName = "Radio";
            images[i].ImageName = "" + i;
            images[i].isImageChange = true;
            images[i].ActivateImage = on;
            images[i].NoActivateImage = off;
            images[i].ClickEvent = new UnityEvent();
            images[i].gameObject.AddComponent<UITween>();
        }
        Level.Begin();
        // The second call wins. Image 2 shows its active sprite at full alpha and image 1 its
        // inactive sprite at alpha 0, while image 0, never switched, keeps no sprite.
        ChangeImage.ChangeImageState("Radio", "1");
        ChangeImage.ChangeImageState("Radio", "2");
        Host.Play(4, 0.25f);
        Assert.Equal(new[] { null, off, on }, Array.ConvertAll(images, image => image.GetComponent<Image>().sprite));
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(images, image => image.isActivate));
        Assert.Equal(new[] { 0f, 1f }, new[] { images[1].GetComponent<Image>().color.a, images[2].GetComponent<Image>().color.a });

        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // An unknown group name is written to the console and changes nothing in the Radio group.
        ChangeImage.ChangeImageState("NoSuchGroup", "0");
        Assert.Contains("NoSuchGroup", log.ToString());
        Assert.False(images[0].isActivate);

        int clicks = 0;
        images[0].ClickEvent.AddListener(() => clicks++);
        // The test never adds a Button, yet one is found on the object, and clicking it runs the
        // ClickEvent listener once.
        images[0].GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, clicks);
    }
}
