/*
 * Drives the player car through its pads, mouse, touch, tilt and axis input, and checks wheel
 * torques, steering and engine sound. Prefs such as fourwheeldrive and steer are written before
 * Level, so the car reads them when the level loads. Setting the Android platform makes the pads
 * answer touches, several in one frame.
 */
using UnityEngine;
using Xunit;

public class VehicleTests : Played {
    static CarController Car { get { return Get<CarController>("Player"); } }
    static WheelCollider Wheel(int i) { return Get<WheelCollider>("wheel" + i); }

    [Fact]
    public void HoldingGasDrivesTheRearWheelsAndRaisesThePitchUntilReleased() {
        Level(1);
        Do("mouse GasPad", "down", "wait 10");
        // Held gas gives rear wheels 2 and 3 a torque of 9 and the front wheels none; on release
        // it drops to 0 and the pitch settles near 1.
        Assert.Equal(9, Wheel(2).motorTorque);
        Assert.Equal(9, Wheel(3).motorTorque);
        Assert.Equal(0, Wheel(0).motorTorque);
        Assert.InRange(Car.carIdle_audio.pitch, 1.1f, 1.12f);
        Assert.NotEqual(0, Get<Transform>("tyre2").localEulerAngles.x);
        Do("up", "wait 5");
        Assert.Equal(0, Wheel(2).motorTorque);
        Assert.InRange(Car.carIdle_audio.pitch, 0.99f, 1.02f);
    }

    [Fact]
    public void ReverseGearWithFourWheelDriveDrivesAllWheelsBackwards() {
        PlayerPrefs.SetInt("fourwheeldrive", 1);
        Level(1);
        Do("click GearPad");
        Assert.Equal("gear reverse", Get<SpriteRenderer>("GearPad").sprite.name);
        Do("mouse GasPad", "down");
        // Reverse with four-wheel drive puts -9 on all four wheels.
        for (int i = 0; i < 4; i++) Assert.Equal(-9, Wheel(i).motorTorque);
    }

    [Fact]
    public void BrakingBrakesAllWheelsAndZeroesTheRearDrive() {
        Level(1);
        Do("mouse GasPad", "down", "mouse BreakPad", "down");
        // Brake torque is 150 on every wheel and overrides the rear drive.
        for (int i = 0; i < 4; i++) Assert.Equal(150, Wheel(i).brakeTorque);
        Assert.Equal(0, Wheel(2).motorTorque);
        Do("up", "wait 1");
        Assert.Equal(0, Wheel(0).brakeTorque);
    }

    [Fact]
    public void FrontDisksFollowTheSteerAngleOrTheTilt() {
        Level(1);
        Car.steer = 12;
        Do("wait 2");
        Assert.Equal(12, Get<Transform>("disk0").localEulerAngles.y, 2);
        PlayerPrefs.SetInt("steering", 1);
        Do("tilt 0.5 0 0");
        // With steering pref 1 the disks follow tilt instead: a tilt of 0.5 gives 10 degrees.
        Assert.Equal(10, Get<Transform>("disk1").localEulerAngles.y, 2);
    }

    [Fact]
    public void TouchesWorkThePadsSeveralAtOnce() {
        Host.platform = RuntimePlatform.Android;
        Level(1);
        Do("touch GasPad Began GearPad Began");
        Assert.Equal(-9, Wheel(3).motorTorque);
        Assert.Equal("gear reverse", Get<SpriteRenderer>("GearPad").sprite.name);
        Do("touch BreakPad Began");
        Assert.Equal(150, Wheel(1).brakeTorque);
        Do("wait 1");
        Assert.Equal(0, Wheel(1).brakeTorque);
        Do("touch 113,285 Began", "touch 100,313 Moved", "touch 73,326 Moved", "touch 60,326 Moved");
        // The drag's -84 over the default divider 27 gives about -3.11.
        Assert.Equal(-84 / 27f, Car.steer, 3);
        Do("touch GasPad Began 113,285 Began:1", "touch GasPad Ended 73,326 Moved:1", "touch 73,326 Moved:1 GasPad Began:2", "touch 73,326 Ended:1 GasPad Stationary:2");
        for (int i = 0; i < 20; i++) Do("touch GasPad Stationary:2");
        // After the steering finger lifts, 20 frames with only gas held bring steer back to 0.
        Assert.Equal(0, Car.steer);
    }

    [Fact]
    public void DraggingTheWheelSteersAndItReturnsToCentreAfterRelease() {
        PlayerPrefs.SetInt("steer", 5);
        Level(1);
        // Steer pref 5 sets the divider to 54, twice the default, so the same drag steers half as
        // far.
        Assert.Equal(54, Car.divider);
        Do("mouse 113 285", "down", "mouse 100 313", "mouse 73 326", "mouse 60 326");
        float steer = Car.steer;
        Assert.Equal(-84 / 54f, steer, 3);
        Do("up");
        // Release first returns 14/54 toward centre; 10 frames later steer and the drawn wheel are
        // both at 0.
        Assert.Equal(steer + 14 / 54f, Car.steer, 3);
        Do("wait 10");
        Assert.Equal(0, Car.steer);
        Assert.Equal(0, Host.drawn[0].angle);
    }

    [Fact]
    public void TheWheelTurnsByTheAxisUpTo270AndIsNotDrawnWhilePaused() {
        Level(1);
        for (int i = 0; i < 40; i++) Do("axis Horizontal 1");
        // Forty axis frames reach the 270 degree cap.
        Assert.Equal(270, Host.drawn[0].angle);
        Assert.Equal("steering", Host.drawn[0].texture.name);
        Do("click pause", "wait 1");
        Assert.Empty(Host.drawn);
    }

    [Fact]
    public void APowerZoneDoublesEnginePowerUntilLeft() {
        Level(1);
        Do("move Player 60 0 0", "wait 2");
        // Entering the zone at x 60 doubles power from 15 to 30; leaving restores 15.
        Assert.Equal(30, Car.enginePower);
        Do("move Player 0 0 0", "wait 1");
        Assert.Equal(15, Car.enginePower);
    }

    [Fact]
    public void CallsFromOtherObjects() {
        Level(1);
        Do("mouse GasPad", "down", "send Player Pause true");
        // Pause true brakes with 1350, nine times the pad brake, and zeroes the rear drive.
        for (int i = 0; i < 4; i++) Assert.Equal(1350, Wheel(i).brakeTorque);
        Assert.Equal(0, Wheel(2).motorTorque);
        Do("wait 130");
        Assert.True(Car.carIdle_audio.isPlaying);
        Do("send Player SoundStop");
        Assert.False(Car.carIdle_audio.isPlaying);
        // SoundStop silences the idle sound but leaves soundPlay set; SoundPlayOneTime clears it,
        // and Default resets the gear to forward.
        Assert.True(Car.soundPlay);
        Do("send Player SoundPlayOneTime", "send Player isGameStarted false", "click GearPad", "send Player Default");
        Assert.False(Car.soundPlay);
        Assert.False(Car.isGameStart);
        Assert.Equal("gear forward", Get<SpriteRenderer>("GearPad").sprite.name);
    }
}
