/*
 * Follows level 1's transport chain: the tank parks, control passes to the helicopter, and its
 * landing completes the level, with GameManiger.transportno counting the stages.
 */
using UnityEngine;
using Xunit;

public class TransportTests : Played {
    [Fact]
    public void TheTankParksThenTheHelicopterLandsOnceAndTheLevelCompletes() {
        Level(1);
        GameObject player = GameObject.Find("Player");
        Assert.True(Active("tankcam") && Active("TruckPark") && Active("truckcontrols"));
        Assert.False(Active("helicam") || Active("halipad") || Active("helecontrols"));
        // Reaching z 60 is the park: it swaps the cameras, pad and controls, and freezes the tank
        // by disabling its scripts and making its body kinematic.
        Do("move Player 0 0 60", "wait 2");
        Assert.Equal(1, GameManiger.transportno);
        Assert.True(Active("helicam") && Active("halipad") && Active("helecontrols"));
        Assert.False(Active("tankcam") || Active("TruckPark") || Active("truckcontrols"));
        Assert.False(player.GetComponent<CarController>().enabled || player.GetComponent<Rotation>().enabled);
        Assert.True(player.rigidbody.isKinematic);
        // Landing at the helipad sets stage 2, and the complete panel follows after 80 frames.
        Do("move helicopter 300 4 40", "wait 10");
        Assert.Equal(2, GameManiger.transportno);
        Do("wait 80");
        Assert.True(Active("complete"));
    }

    [Fact]
    public void TheHelicopterFailsOverADeathZoneAndSwitchesCamerasOnItsWay() {
        Level(1);
        // Camera zones sit near z 52 and z 82; flying low at z 0 enters a death zone.
        Do("move Player 0 0 60", "wait 2", "move helicopter 300 10 52", "wait 1");
        Assert.True(Active("cam1"));
        Assert.False(Active("helicam"));
        Do("move helicopter 300 10 82", "wait 1");
        Assert.True(Active("helicam"));
        Assert.False(Active("cam1"));
        Do("move helicopter 300 3 0", "wait 80");
        Assert.True(Active("failed"));
    }

    [Fact]
    public void TriggerZonesStartTheRotorTweensDropTheCargoAndHideIt() {
        Level(1);
        Do("move helicopter 300 10 -30", "wait 1");
        Assert.False(Active("cargo"));
        Do("move helicopter 300 10 -20", "wait 1");
        Assert.True(Get<TweenRotation>("rotor1").enabled && Get<TweenRotation>("rotor2").enabled);
        Assert.False(Get<TweenRotation1>("rotor1").enabled);
        Do("move helicopter 300 10 10", "wait 1");
        GameObject cargo = GameObject.Find("cargo");
        Assert.NotNull(cargo);
        Do("move helicopter 300 10 0", "wait 1");
        // At z 0 the cargo is dropped by detaching it from its parent.
        Assert.Null(cargo.transform.parent);
        Do("move helicopter 300 6 40", "wait 1");
        // Near the pad the second tween type starts on both rotors.
        Assert.True(Get<TweenRotation1>("rotor1").enabled && Get<TweenRotation1>("rotor2").enabled);
    }
}
