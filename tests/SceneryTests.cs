/*
 * Checks the level's moving props frame by frame after placing objects with the harness, plus the
 * Utils layout scalers and the back-key read.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Played {
    static Transform T(string name) { return GameObject.Find(name).transform; }

    [Fact]
    public void TheGunRisesAsThePlayerNearsAndFallsAsItLeavesWithinLimits() {
        Level(1);
        float x = T("gun").localEulerAngles.x;
        // The gun tilts 0.2 degrees per frame while the player is near and tilts back when it
        // leaves; at 25 degrees it stops rising.
        Do("move Player -200 0 0", "wait 1");
        Assert.Equal(x + 0.2f, T("gun").localEulerAngles.x, 3);
        Do("move Player 0 0 0", "wait 1");
        Assert.Equal(x, T("gun").localEulerAngles.x, 3);
        T("gun").localEulerAngles = new Vector3(25, 0, 0);
        Do("move Player -200 0 0", "wait 1");
        Assert.Equal(25f, T("gun").localEulerAngles.x, 3);
    }

    [Fact]
    public void TheTurretTurnsTowardThePlayerAtItsSpeed() {
        Level(1);
        Do("wait 30");
        // After 30 frames the turret has turned only part way; by 120 frames it faces +x.
        Assert.InRange(T("turret").forward.z, 0.5f, 0.95f);
        Do("wait 90");
        Assert.InRange(T("turret").forward.x, 0.99f, 1);
    }

    [Fact]
    public void TheOrbiterCirclesItsBaseByADegreeAFrame() {
        Level(1);
        Do("move orbiter -280 0 0", "wait 90");
        // Ninety frames at one degree each is a quarter turn, carrying the orbiter from x -280 to
        // x -300, z -20.
        Assert.Equal(-300, T("orbiter").position.x, 2);
        Assert.Equal(-20, T("orbiter").position.z, 2);
    }

    [Fact]
    public void TheWalkerSwitchesCamerasAndTurnsBackAtItsMarkers() {
        Level(1);
        float z = T("walker").position.z;
        Do("wait 60");
        // The walker advances one unit of z per 60 frames.
        Assert.Equal(z + 1, T("walker").position.z, 2);
        Do("move walker -350 0 21", "wait 1");
        Assert.True(Active("maincam1"));
        Assert.False(Active("c2"));
        Do("move walker -350 0 48", "wait 1");
        Assert.Equal(180, T("walker").localEulerAngles.y, 2);
    }

    [Fact]
    public void TrafficMovesByItsAnimatorAndJumpsOnAtABond() {
        Level(1);
        Do("move car1 -400 0 -20", "move car2 -470 0 -100", "move car3 -430 0 -150", "wait 6");
        // Each car moves 0.5 in 6 frames along its own axis and direction; at the second positions
        // all three jump far along.
        Assert.Equal(-20.5f, T("car1").position.z, 2);
        Assert.Equal(-470.5f, T("car2").position.x, 2);
        Assert.Equal(-429.5f, T("car3").position.x, 2);
        Do("move car1 -400 0 -27.5", "move car2 -478 0 -100", "move car3 -422 0 -150", "wait 1");
        Assert.InRange(T("car1").position.z, 272, 273);
        Assert.InRange(T("car2").position.x, -329, -328);
        Assert.InRange(T("car3").position.x, -272.5f, -271.5f);
    }

    [Fact]
    public void UtilsScaleTheLayoutToTheScreenAndReadTheBackKey() {
        Assert.Equal(400, Utils.getX(400));
        // With the harness screen, both scalers return their input unchanged.
        Assert.Equal(400, Utils.percX(400));
        Assert.Equal(240, Utils.getY(240));
        Assert.Equal(240, Utils.percY(240));
        Host.keys.Add(KeyCode.Escape);
        Assert.True(new Utils().isBackKeyPressed());
        Do("wait 1");
        // A key added to Host.keys reads as pressed only until the next frame.
        Assert.False(new Utils().isBackKeyPressed());
    }
}
