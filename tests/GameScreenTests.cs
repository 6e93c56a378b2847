/*
 * Each test enters a level through the shared harness, drives it with scripted input and frame
 * waits, then checks which named objects are active, the time scale, the listener volume and the
 * saved "opl" progress. Kills are set by writing the static GAMEStates.killedEnimies directly.
 * Several tests show that every level runs in the one scene "Level 1", with only the enemy total
 * changing.
 */
using UnityEngine;
using Xunit;

public class GameScreenTests : Played {
    /// <summary>
    /// Looked up on each use, so after a scene load it returns the new controller's component.
    /// </summary>
    static GAMEStates States { get { return Get<GAMEStates>("GameController"); } }

    [Fact]
    public void PauseAndResumeByButtonAndEscape() {
        Level(1);
        Do("click pause", "wait 1");
        // GameObject.Find skips inactive objects, so Active reads false for any hidden panel.
        Assert.False(Active("butttons"));
        Assert.True(Active("pausemenu"));
        // Pausing freezes time and mutes audio; resume and a second Escape restore both.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Do("click resume", "wait 1");
        Assert.True(Active("butttons"));
        Assert.Equal(1, Time.timeScale);
        Do("key Escape", "wait 1");
        Assert.True(Active("pausemenu"));
        Do("key Escape", "wait 1");
        Assert.False(Active("pausemenu"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void TheHudCountsKillsAgainstTheLevelsTotal() {
        Level(2);
        GAMEStates.killedEnimies = 4;
        Do("wait 1");
        Assert.Equal("4", Get<TextMesh>("killed").text);
        // The total is the level's own count: level 2 shows 5 whatever the kills.
        Assert.Equal("5", Get<TextMesh>("total").text);
    }

    [Fact]
    public void TheTimerCountsDownItsLevelsTimeAndStopsWhilePaused() {
        Level(3);
        timerscript timer = Get<timerscript>("GameController");
        Assert.InRange(timer.time, 299.9f, 300);
        Do("wait 60");
        // The pattern fixes the minutes and seconds and lets the last digit vary with frame
        // timing.
        Assert.Matches(@"^04:58:9\d$", Get<TextMesh>("time").text);
        Do("click pause", "wait 60");
        // The paused value stays close to where the countdown stood before pausing, so 60 paused
        // frames barely moved it.
        Assert.InRange(timer.time, 298.9f, 299);
    }

    [Fact]
    public void TheTimerAtZeroFailsTheLevel80FramesLater() {
        Level(1);
        Get<timerscript>("GameController").time = 0.01f;
        Do("wait 1");
        Assert.False(Active("butttons"));
        // One frame plus 78 frames makes 79 without the panel; it appears on frame 80.
        Do("wait 78");
        Assert.False(Active("failed"));
        Do("wait 1");
        Assert.True(Active("failed"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CompletingShowsThePanelAndSavesProgressAsComputed() {
        Level(1);
        GAMEStates.killedEnimies = 3;
        Do("wait 70");
        Assert.False(Active("complete"));
        Do("wait 10");
        Assert.True(Active("complete"));
        Assert.True(Active("next"));
        Assert.Equal(0, Time.timeScale);
        // Completing level n saves n minus 1: level 1 leaves 0, and level 2 below writes 1.
        Assert.Equal(0, PlayerPrefs.GetInt("opl"));
        Do("click next", "wait 1");
        GAMEStates.killedEnimies = 5;
        Do("wait 2");
        Assert.Equal(1, PlayerPrefs.GetInt("opl"));
    }

    [Fact]
    public void NextIsHiddenOnTheLastLevel() {
        Level(10);
        GAMEStates.killedEnimies = 21;
        Do("wait 81");
        Assert.True(Active("complete"));
        Assert.False(Active("next"));
        Assert.Equal(9, PlayerPrefs.GetInt("opl"));
    }

    [Fact]
    public void ADeathZoneFailsTheLevel() {
        Level(1);
        Do("move Player -60 0 0", "wait 80");
        Assert.True(Active("failed"));
        Assert.False(Active("complete"));
    }

    [Fact]
    public void PanelButtonsLoadAnAdThenRestartGoToTheMenuOrGoNext() {
        Level(1);
        Do("click pause", "mouse restart", "down");
        Assert.Equal(Color.gray, Get<SpriteRenderer>("restart").color);
        // Captured before release, so the checks after the reload read the objects present at the
        // press.
        SpriteRenderer tint = Get<SpriteRenderer>("restart");
        GameObject loading = States.loading;
        Assert.Contains("ad: would load a display ad", Output("up"));
        Assert.Equal(Color.white, tint.color);
        Assert.True(loading.activeSelf);
        Assert.Equal("Level 1", Application.loadedLevelName);
        Assert.False(GAMEStates.ispauseActive);
        Do("click pause", "click manu");
        Assert.Equal("ManuScene", Application.loadedLevelName);
        Level(1);
        GAMEStates.killedEnimies = 3;
        Do("wait 81");
        Assert.Contains("open URL: market://details?id=", Output("click rate"));
        Assert.Contains("ad: would load", Output("click next"));
        Assert.Equal(5, LevelsScript.totalenemies);
        // Next sets the new enemy total and reloads the same scene index rather than a different
        // scene.
        Assert.Equal(1, Application.loadedLevel);
    }
}
