/*
 * The tests load level 1 through the Played base, drive the game with scripted commands ("click",
 * "move", "wait" with a count) and read the resulting state back from objects, components and the
 * static kill count. Shoot places bullets directly where a test needs a hit, so collisions can be
 * checked without aiming. Between them the tests cover the player's fire, bullet hits on enemies,
 * friends, walls and the player, spawner limits, unit targeting and pause, the destruction
 * sequence and the health bar leading to a failed level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : Played {
    /// <summary>
    /// Puts a clone of the prefab at the named object's position with zero rotation, so the start
    /// point and facing of a bullet come from the test rather than from any shooter; the clone is
    /// returned for further checks.
    /// </summary>
    static GameObject Shoot(GameObject prefab, string at) {
        return (GameObject)Object.Instantiate(prefab, GameObject.Find(at).transform.position, Quaternion.Euler(0, 0, 0));
    }

    [Fact]
    public void FireShootsABulletForwardWithTheFireSound() {
        Level(1);
        Do("click fire");
        Rigidbody bullet = Get<Rigidbody>("bullet(Clone)");
        // A precision of 3 compares to three decimal places, which leaves room for float rounding
        // in the rotation math behind the bullet's direction.
        Assert.Equal(20, bullet.velocity.z, 3);
        Assert.Equal("fire", Get<AudioSource>("Player").lastOneShot.name);
    }

    [Fact]
    public void APlayerBulletDestroysAnEnemyAndCountsAKill() {
        Level(1);
        GameObject enemy = GameObject.Find("insenemytank");
        Do("move insenemytank 0 0 15", "click fire", "wait 40");
        // A hit shows as enmyAI being switched on. DestructionShowsTheBlast... switches it on
        // directly to start the same sequence, and the collider being off stops further hits on
        // the unit.
        Assert.True(enemy.GetComponent<enmyAI>().enabled);
        Assert.False(enemy.GetComponent<BoxCollider>().enabled);
        Assert.NotNull(enemy.transform.FindChild("fire(Clone)"));
        Assert.Equal(1, GAMEStates.killedEnimies);
        Assert.False(Active("bullet(Clone)"));
    }

    [Fact]
    public void APlayerBulletDestroysAFriendWithoutAKillAndExplodesOnWalls() {
        Level(1);
        GameObject friend = GameObject.Find("insPlayerfriend");
        Do("move insPlayerfriend 0 0 15", "click fire", "wait 40");
        Assert.True(friend.GetComponent<enmyAI>().enabled);
        Assert.Equal(0, GAMEStates.killedEnimies);
        // Reuses the player's own bullet prefab from testfire, dropped onto wallN, so the wall
        // explosion is checked without turning the player.
        Shoot(Get<testfire>("Player").bullet.gameObject, "wallN");
        Do("wait 1");
        Assert.True(Active("explosion(Clone)"));
        Assert.False(Active("bullet(Clone)"));
    }

    [Fact]
    public void SpawnersKeepUpToTheirLimitOnePerDelayAroundTheirTarget() {
        Level(1);
        // At 170 waits one enemy is alive and at 190 there are two. After 600 more waits enemies
        // have reached three while friends have stayed at two, so the two spawners are checked
        // against different limits.
        Do("wait 170");
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        Do("wait 20");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("PlayerFriend").Length);
        Do("wait 600");
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("PlayerFriend").Length);
        randomenemies spawner = Get<randomenemies>("enemyspawner");
        Assert.Equal(-40, spawner.xmin);
        Assert.Equal(140, spawner.zmax);
    }

    [Fact]
    public void UnitsCloseInAndFireAtTheirTargetsButStayStillWhilePaused() {
        Level(1);
        Do("move insenemytank 0 0 60", "move insPlayerfriend 10 0 0", "wait 30");
        // The tank starts at z 60 and must end up between 55 and 59.9, so it has moved toward
        // lower z but by no more than five units in 30 waits.
        Assert.InRange(GameObject.Find("insenemytank").transform.position.z, 55, 59.9f);
        // The single wait lets the pause take effect before the position is recorded, so the
        // comparison below covers only the paused stretch.
        Do("click pause", "wait 1");
        Vector3 at = GameObject.Find("insenemytank").transform.position;
        Do("wait 300");
        // Vector3 has no equality operator of its own, so Assert.Equal compares the fields exactly
        // and any drift at all while paused fails.
        Assert.Equal(at, GameObject.Find("insenemytank").transform.position);
        Assert.False(Active("enemybullet(Clone)"));
        Do("click resume", "wait 230");
        Assert.True(Active("enemybullet(Clone)"));
        Assert.True(Active("friendbullet(Clone)"));
    }

    [Fact]
    public void UnitsPickANewTargetWhenTheirsIsGoneAndWaitWhileThereIsNone() {
        Level(1);
        // Destroy applies at the end of a frame, and the 200 waits give the friend time to notice
        // its target is gone and pick another.
        Object.Destroy(GameObject.Find("insenemytank"));
        Do("wait 200");
        friendmove friend = Get<friendmove>("insPlayerfriend");
        Assert.True(friend.target != null);
        enemymove enemy = friend.target.GetComponent<enemymove>();
        Object.Destroy(enemy.target.gameObject);
        Do("wait 2");
        Assert.True(enemy.target != null);
        // Disabling the friend spawner stops new friends from appearing, so every enemy is left
        // with no friend to chase while targit1 is checked.
        foreach (GameObject unit in GameObject.FindGameObjectsWithTag("PlayerFriend")) Object.Destroy(unit);
        Get<randofriends>("friendspawner").enabled = false;
        Do("wait 200");
        Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), unit => Assert.True(unit.GetComponent<enemymove>().targit1 != null));
    }

    [Fact]
    public void UnitBulletsHurtThePlayerAndStartTheDestructionOfUnits() {
        Level(1);
        GameObject enemyBullet = Get<enemymove>("insenemytank").bullet, friendBullet = Get<friendmove>("insPlayerfriend").bullet;
        Shoot(enemyBullet, "Player");
        Do("wait 1");
        Assert.Equal(95, Get<playerhealth>("Player").playerhlth);
        Assert.False(Active("enemybullet(Clone)"));
        // With the hull collider off and a 3×2×5 box added to Player itself, the second shot
        // checks a hit on the Player's own collider, taking health from 95 to 90.
        Get<BoxCollider>("hull").enabled = false;
        GameObject.Find("Player").AddComponent<BoxCollider>().size = new Vector3(3, 2, 5);
        Shoot(enemyBullet, "Player");
        Do("wait 1");
        Assert.Equal(90, Get<playerhealth>("Player").playerhlth);
        Shoot(enemyBullet, "insPlayerfriend");
        Shoot(friendBullet, "insenemytank");
        Do("wait 1");
        Assert.True(Get<enmyAI>("insPlayerfriend").enabled);
        Assert.True(Get<enmyAI>("insenemytank").enabled);
        Shoot(friendBullet, "wallN");
        Do("wait 1");
        Assert.False(Active("friendbullet(Clone)"));
        Assert.True(Active("explosion(Clone)"));
    }

    [Fact]
    public void DestructionShowsTheBlastAfterASecondAndRemovesTheUnitAfterTwo() {
        Level(1);
        GameObject friend = GameObject.Find("insPlayerfriend");
        friend.GetComponent<enmyAI>().enabled = true;
        // After 65 waits the blast child is active. The 100 paused waits must not count toward
        // removal, and 60 more after resume are enough to remove the unit.
        Do("wait 65");
        Assert.True(friend.transform.FindChild("blast").gameObject.activeSelf);
        Do("click pause", "wait 100");
        Assert.True(friend);
        Do("click resume", "wait 60");
        Assert.False(friend);
    }

    [Fact]
    public void TheHealthBarShowsHealthAndHealthZeroFailsTheLevel() {
        Level(1);
        playerhealth health = Get<playerhealth>("Player");
        health.sethealth();
        Do("wait 1");
        Assert.Equal(0.95f, health.helthtxt.localScale.x, 3);
        // Setting playerhlth straight to 0 skips any damage path, and the 80 waits give the level
        // time to show the "failed" object.
        health.playerhlth = 0;
        Do("wait 80");
        Assert.True(Active("failed"));
    }
}
