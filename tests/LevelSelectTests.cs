/*
 * Tests the menu scene: which level buttons the saved "opl" unlocks, what choosing one sets and
 * loads, and that back, Escape and reloads keep a single Music object.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : Played {
    [Fact]
    public void OpensWithLevelsUpToOplPlusOneUnlocked() {
        PlayerPrefs.SetInt("opl", 2);
        Play.Start();
        for (int i = 1; i <= 10; i++) {
            // With opl 2, levels 1 to 3 are open, with the collider on and overlay alpha 0; later
            // levels get alpha 0.6.
            Assert.Equal(i <= 3, Get<BoxCollider>(i.ToString()).enabled);
            Assert.Equal(i <= 3 ? 0f : 0.6f, Get<SpriteRenderer>(i.ToString()).color.a);
        }
    }

    [Fact]
    public void ChoosingALevelSetsItsEnemiesAndLoadsLevel1() {
        PlayerPrefs.SetInt("opl", 1);
        Play.Start();
        Do("mouse 2", "down");
        Assert.Equal(Color.gray, Get<SpriteRenderer>("2").color);
        SpriteRenderer tint = Get<SpriteRenderer>("2");
        Do("up");
        Assert.Equal(new Color(0, 0, 0, 0), tint.color);
        Assert.Equal(5, LevelsScript.totalenemies);
        // Level 2 differs from level 1 only in the enemy total; both load the scene "Level 1".
        Assert.Equal("Level 1", Application.loadedLevelName);
    }

    [Fact]
    public void ALockedLevelCannotBeChosen() {
        // With the prefs file deleted, opl reads 0, so level 2 is locked and the click leaves the
        // menu in place.
        Do("click 2", "wait 1");
        Assert.Equal("ManuScene", Application.loadedLevelName);
        Assert.True(Active("bg"));
    }

    [Fact]
    public void BackAndEscapeReloadTheMenuAndTheMusicLasts() {
        GameObject music = GameObject.Find("Music");
        Do("click back", "wait 1");
        Assert.Equal("ManuScene", Application.loadedLevelName);
        Assert.True(Active("bg"));
        Do("key Escape", "wait 1");
        Assert.True(Active("bg"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Music");
        Assert.True(music == GameObject.Find("Music"));
    }
}
