/*
 * Drives the scene through its controls and checks what follows: the shield's reaction to hits,
 * panel close animations and their timed deactivation, the rewarded ad's payout or revive, and the
 * two joysticks' knobs, axes, pistol bones and held fire. Each test first waits briefly so the
 * freshly built scene has started. It then acts through touches, button clicks or pointer events
 * and reads back animator states, object activity, and save and manager fields.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>The shield, closing panels, the rewarded ad, the joysticks.</summary>
public class ControlTests : SceneTest
{
    static SaveLoad SL => SaveLoad.SL;

    [Fact]
    public void ShieldPlaysItsHitAnimationOnALaserOnly()
    {
        Wait(0.05f);
        Animator animator = Obj("Shield").GetComponent<Animator>();
        // A Shot touch must leave the animator without any state, and only the Laser touch after
        // it sets ShieldHit.
        Scene.Touch(Obj("Shield"), "Shot");
        Assert.Null(animator.state);
        Scene.Touch(Obj("Shield"), "Laser");
        Assert.Equal("ShieldHit", animator.state);
    }

    [Fact]
    public void ClosingPanelsPlaysEachActivePanelsCloseThenDeactivatesIt()
    {
        Wait(0.05f);
        // After the click only ShopPanel, the active panel, is in its close animation, while
        // PausePanel's animator stays without state.
        Click("CloseButton");
        Assert.Equal("ShopPanelClose", Obj("ShopPanel").GetComponent<Animator>().state);
        Assert.Null(Obj("PausePanel").GetComponent<Animator>().state);
        // At 0.45s the shop panel is still active and by 0.65s it has been deactivated, so
        // deactivation follows the close animation with a delay between those times.
        Wait(0.4f);
        Assert.True(Obj("ShopPanel").activeSelf);
        Wait(0.2f);
        Assert.False(Obj("ShopPanel").activeSelf);
    }

    [Fact]
    public void AFinishedAdAddsTheSessionLootToTheSaveAndDoublesItOnce()
    {
        Human_Manager gm = Human_Manager.manager;
        gm.SessionHeart = 3;
        gm.SessionBrain = 3;
        SL.Uterus = 3;
        Wait(0.05f);
        Click("AdButton");
        // The second click checks that the payout happens once: the saved Heart ends at 3 and
        // Uterus at 5, while SessionHeart is doubled only once, from 3 to 6.
        Click("AdButton");
        Assert.Equal(new[] { 3f, 5 }, new[] { SL.Heart, SL.Uterus });
        Assert.Equal(new[] { 6f, 5 }, new[] { gm.SessionHeart, gm.SessionBrain });
        Wait(0.05f);
        // After the payout the button object is gone from the scene.
        Assert.Null(Obj("AdButton"));
    }

    [Fact]
    public void APendingReviveChanceRevivesInsteadAndSkippedOrFailedViewsGiveNothing()
    {
        Human_Manager gm = Human_Manager.manager;
        gm.SessionHeart = 3;
        Wait(0.05f);
        // Neither a skipped nor a failed view may change the saved Heart, which stays at 0.
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.outcome = result;
            Click("AdButton");
        }
        Assert.Equal(0, SL.Heart);
        // With ReviveChance set, a finished view sets Revive, clears ReviveChance and pays no
        // loot, and the button stays in the scene.
        gm.ReviveChance = true;
        Advertisement.outcome = ShowResult.Finished;
        Click("AdButton");
        Assert.True(gm.Revive);
        Assert.False(gm.ReviveChance);
        Assert.Equal(0, SL.Heart);
        Wait(0.05f);
        Assert.NotNull(Obj("AdButton"));
    }

    [Fact]
    public void DraggingAJoystickMovesItsKnobAndAxesAndHoldingFires()
    {
        Wait(0.05f);
        MyJoySticks stick = Obj("Joystick").GetComponent<MyJoySticks>();
        MyJoySticks aim = Obj("Joystick2").GetComponent<MyJoySticks>();
        var data = new PointerEventData { position = new Vector2(300, 100) };
        // A drag to (300,100) leaves the move knob at (200,100), with the horizontal axis at its
        // full value 1.
        stick.OnDrag(data);
        Assert.Equal(new Vector3(200, 100, 0), stick.transform.position);
        Assert.Equal(1, CrossPlatformInputManager.GetAxis("Horizontal"));
        data.position = new Vector2(750, 150);
        aim.OnDrag(data);
        Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Vertical_2"));
        Wait(0.05f);
        // The second drag after a short wait is expected to move the pistol bones, the right one
        // to (1,-2.5) and the left one to (0,-2.5).
        aim.OnDrag(data);
        Assert.Equal(new Vector3(1, -2.5f, 0), Obj("RightPistolBone").transform.localPosition);
        Assert.Equal(new Vector3(0, -2.5f, 0), Obj("LeftPistolBone").transform.localPosition);
        // Releasing returns the aim knob to (700,100), moves the right bone to (0.5,-3) and zeroes
        // Horizontal_2.
        aim.OnPointerUp(data);
        Assert.Equal(new Vector3(700, 100, 0), aim.transform.position);
        Assert.Equal(new Vector3(0.5f, -3, 0), Obj("RightPistolBone").transform.localPosition);
        Assert.Equal(0, CrossPlatformInputManager.GetAxis("Horizontal_2"));

        // Holding the stick fires 2 shots within 0.5s and 4 by 1.1s, and no more once AlienAlive
        // is false.
        stick.OnPointerDown(data);
        Wait(0.5f);
        Assert.Equal(2, Count("Shot(Clone)"));
        Wait(0.6f);
        Assert.Equal(4, Count("Shot(Clone)"));
        Human_Manager.manager.AlienAlive = false;
        Wait(1.1f);
        Assert.Equal(4, Count("Shot(Clone)"));
    }

    [Fact]
    public void AJoystickNeverGoesBelowItsStartAndClampAngleWraps()
    {
        Wait(0.05f);
        MyJoySticks stick = Obj("Joystick").GetComponent<MyJoySticks>();
        // A drag below the stick's start keeps the knob at y 100 and the vertical axis at 0.
        stick.OnDrag(new PointerEventData { position = new Vector2(130, 20) });
        Assert.Equal(new Vector3(130, 100, 0), stick.transform.position);
        Assert.Equal(0, CrossPlatformInputManager.GetAxis("Vertical"));
        // ClampAngle is expected to wrap -30 to 330 and 400 to 40, and with a range of 0 to 90,
        // -200 ends at 90.
        Assert.Equal(330, MyJoySticks.ClampAngle(-30, 0, 360));
        Assert.Equal(40, MyJoySticks.ClampAngle(400, 0, 360));
        Assert.Equal(90, MyJoySticks.ClampAngle(-200, 0, 90));
    }
}
