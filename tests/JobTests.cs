/*
 * Drives the example through Run and Step and checks the player's animation, sound, spring and
 * camera. xUnit makes a new instance for every test, so the constructor gives each test a freshly
 * built world.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Example;

// One class: the tests share the stand-in's static world.
public class JobTests
{
    public JobTests() => Build();

    static bool Playing(Func<Data.PlayerAnimationData, int> hash) => Controller.Animator.GetBool(hash(Controller.PlayerAnimationData));
    static bool Idle => Playing(a => a.IdleParameterHash);
    static float RootDistance => Vector2.Distance(Controller.Rigidbody.position, Controller.TargetTransform.position);

    /// <summary>
    /// Grabs, pushes the cursor far to the left and lets 100 frames pass, which leaves the root at
    /// its reach.
    /// </summary>
    static void Aim()
    {
        Run("press Grab");
        Run("press CursorMovement -100 0");
        Run("step 100");
    }

    [Fact]
    public void StartsIdleWithInputAndMenus()
    {
        Assert.True(Idle && Handler.PlayerActions.Grab.enabled && Menu.activeSelf);
    }

    [Fact]
    public void GrabAimsWithinReachAndCancelGivesGravityAndJointBack()
    {
        Run("press Grab");
        Step(1);
        Assert.Equal(0.75f, Controller.SpringJoint2D.distance, 3); // under the minimum distance
        Aim();
        Assert.InRange(RootDistance, 4.9f, 5f);
        // The joint's distance follows the aim at three quarters of the root distance, about 3.7
        // at 4.95.
        Assert.Equal(0.75f * RootDistance, Controller.SpringJoint2D.distance, 3);
        Assert.Equal(0, Controller.Rigidbody.gravityScale);
        Assert.Equal("Holding", Controller.SEAudioSource.clip.name);
        Run("press Cancel");
        Assert.True(Idle && Controller.Rigidbody.gravityScale == 1 && Controller.SpringJoint2D.enabled);
        // A second Cancel and the Grab release while idle must change nothing.
        Run("press Cancel");
        Run("release Grab");
        Assert.True(Idle);
        Run("press Grab");
        Assert.Equal(0, RootDistance);
    }

    [Fact]
    public void ReleaseFliesWithinReachAndLands()
    {
        Aim();
        Run("release Grab");
        Assert.Equal("Flying", Controller.SEAudioSource.clip.name);
        Controller.Rigidbody.velocity = new Vector2(0, 20); // the fling; the example has no spring solver
        // The 0.2-second release delay is ten 0.02-second frames: after five the joint is still
        // on, and by eleven in all it is off.
        Step(5);
        Assert.True(Controller.SpringJoint2D.enabled);
        Step(6);
        Assert.False(Controller.SpringJoint2D.enabled);
        float farthest = 0;
        // Steps until idle, for at most 300 frames, keeping the farthest the root got from the
        // player.
        for (int i = 0; i < 300 && !Idle; i++, Step(1)) farthest = Math.Max(farthest, RootDistance);
        Assert.InRange(farthest, 5f, 5.5f);
        Assert.True(Idle && Controller.Rigidbody.position.y == 0);
    }

    [Fact]
    public void HazardKillsAndTheAnimationEventRespawnsAtTheCheckpoint()
    {
        StringWriter log = new();
        Console.SetOut(log);
        Run("touch Hazard");
        // Expects the printed output to begin with Enter, ahead of the status line.
        Assert.StartsWith("Enter", log.ToString());
        Run("animation-event");
        // This is the checkpoint that Build placed at (-3, 0), in the stub's two-decimal format.
        Assert.Equal("(-3.00, 0.00)", Controller.Rigidbody.position.ToString());
        Assert.True(Idle);
    }

    [Fact]
    public void ZoomOutEasesTheCameraWhileHeld()
    {
        Run("press ZoomOut");
        Run("step 20");
        // After 20 frames from size 5, the camera has eased only part of the way out.
        Assert.InRange(Camera.main.orthographicSize, 5.5f, 9.5f);
        Run("release ZoomOut");
        Assert.True(Camera.main.orthographicSize == 5 && Idle);
    }

    [Fact]
    public void HandlerSwitchesInputAndMenusTogether()
    {
        Handler.OnDisable();
        Run("press Grab");
        Assert.False(Menu.activeSelf || !Idle);
        Handler.OnEnable();
        Assert.True(Menu.activeSelf);
        Handler.DisableActionFor(Handler.PlayerActions.Grab, 0.5f);
        // 24 frames are 0.48 seconds, still inside the 0.5-second block, so this Grab is ignored;
        // two more frames pass the block.
        Run("step 24");
        Run("press Grab");
        Assert.True(Idle);
        Run("step 2");
        Run("press Grab");
        Assert.False(Idle);
    }
}
