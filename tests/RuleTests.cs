/*
 * Plays short scripted rounds through the Game helper, then checks scores, timers, arrivals,
 * cameras and barrier colliders. Each test starts a round with Game.Round for a mode and its
 * steps, and may continue that same round with Game.Then before asserting on Game.Screen, tagged
 * objects or components. Each assertion reads the state left by the steps before it, so the order
 * of steps matters.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on, played as the example plays them.
/// </summary>
public class RuleTests
{
    [Fact]
    public void LatchedVehicleCountsOncePerPassUnlatchedOnesEveryTap()
    {
        Game.Round(2, "wait 2", "tap toontruck0", "tap toontruck0");
        Assert.Contains("aaa=1", Game.Screen);
        // Going from 1 to 5 means each of these four taps counts, unlike the second tap on
        // toontruck0.
        Game.Then("tap toontruck20", "tap toontruck20", "tap cartoon-90", "tap cartoon-90");
        Assert.Contains("aaa=5", Game.Screen);

        // Past the far side the latch opens again.
        Game.Then("wait 1.5", "tap toontruck0");
        Assert.Contains("aaa=6", Game.Screen);
    }

    [Fact]
    public void LowerScoreLeavesTheBestScore()
    {
        Game.Round(1, "wait 11", "click reload", "wait 1", "tap left1", "wait 3");
        Assert.Equal("scene: play\nGameover: yourscore=300 highscore=1000 ads=button", Game.Screen);
        Assert.Equal(1000, PlayerPrefs.GetFloat("highScore"));
    }

    [Fact]
    public void PauseHoldsTheTimerAndTheLaterArrivals()
    {
        // The pause at 7 s comes before m3bus arrives at 8 s in mode 3, so the bus must still be
        // absent while paused.
        Game.Round(3, "wait 7", "click pausebtn", "wait 3");
        Assert.Null(GameObject.FindWithTag("m3bus"));
        Assert.Equal("00:07", Game.Find<UnityEngine.UI.Text>("time").text);
        Game.Then("click resume", "wait 1.1");
        Assert.True(Game.Position("m3bus").z < 154);
    }

    [Theory]
    [InlineData(2, "", 10, "toontruck90 man")]
    [InlineData(3, "", 8, "m3bus")]
    [InlineData(4, "tap mode4girl,wait 1,tap m4car180,tap m4car2180", 5, "m4bus")]
    [InlineData(4, "tap mode4girl,wait 1,tap m4car180,tap m4car2180", 10, "mode4man")]
    public void LaterArrivalsComeOnTime(int mode, string taps, float seconds, string tags)
    {
        Game.Round(mode, taps.Split(','));
        // Waits until 0.2 s before the arrival; rounds with taps subtract a further second for
        // their own wait 1. For example, mode 4 at 5 s waits 5 - 0.2 - 1 = 3.8.
        Game.Then("wait " + (seconds - 0.2f - (taps == "" ? 0 : 1)));
        foreach (string tag in tags.Split(' '))
            Assert.Null(GameObject.FindWithTag(tag));
        Game.Then("wait 0.2");
        foreach (string tag in tags.Split(' '))
            Assert.NotNull(GameObject.FindWithTag(tag));
    }

    [Theory]
    [InlineData(1, "Main Camera", "Enemy1")]
    [InlineData(2, "Camera2", "toontruck0")]
    [InlineData(3, "Main Camera", "m3car90")]
    public void EachModePlaysThroughItsCamera(int mode, string camera, string tag)
    {
        Game.Round(mode, "wait 1", "tap " + tag);
        Assert.Equal(camera, Camera.main.name);
        Assert.Contains("aaa=1", Game.Screen);
    }

    [Theory]
    [InlineData(2, "cartoon-90", "Cube", 4)]
    [InlineData(3, "m3car-90", "Cube6", 3.5f)]
    public void BarrierCubeShutsAfterAResetAndOpensLater(int mode, string tag, string cube, float open)
    {
        Game.Round(mode, "wait 3", "tap " + tag);
        float x = Game.Position(tag).x;
        // Samples every 0.02 s until x grows between two samples; Clamp bounds the difference but
        // keeps its sign.
        while (Mathf.Clamp(Game.Position(tag).x - x, -1, 1) <= 0)
        {
            x = Game.Position(tag).x;
            Game.Then("wait 0.02");
        }
        Game.Then("wait 0.05");
        Assert.False(Game.Find<BoxCollider>(cube).isTrigger);
        Game.Then("wait " + open);
        Assert.True(Game.Find<BoxCollider>(cube).isTrigger);
    }
}
