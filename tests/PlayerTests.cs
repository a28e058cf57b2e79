/*
 * Tests the player in a running level: health clamping and the heart display, death by falling,
 * respawn timing, the endless chapter's game over and record, arm aiming, and pickups and hazards.
 * The tests set PlayerStats.HEALTH directly and advance time with Host.Frame for one frame or
 * Host.Run for a span. They then check GameMaster.deadCounts, the player object and the UI. A
 * health change shows in the hearts only after a frame has run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Game
{
    // One heart per band of 20, h1 hidden first; over 100 clamps.
    [Theory]
    [InlineData(150, 100, "h1 h2 h3 h4 h5")]
    [InlineData(90, 90, "h1 h2 h3 h4 h5")]
    [InlineData(80, 80, "h2 h3 h4 h5")]
    [InlineData(60, 60, "h3 h4 h5")]
    [InlineData(40, 40, "h4 h5")]
    [InlineData(20, 20, "h5")]
    [InlineData(19, 19, "")]
    public void HeartsShowTheHealthBand(int health, int after, string hearts)
    {
        // The rows for 80, 60, 40 and 20 each sit on a band edge and show one heart fewer than the
        // row above, and 150 is clamped to 100 within the same frame.
        Play(1, 1);
        PlayerStats.HEALTH = health;
        Host.Frame(0.02f);
        Assert.Equal(after, PlayerStats.HEALTH);
        Assert.Equal(hearts, Hearts());
    }

    [Fact]
    public void FallingToTheMinimumKills()
    {
        Play(1, 1);
        // At -19.9 the player survives and at -20 the player dies, so the fall limit includes -20
        // itself.
        MoveTo(Player, 0, -19.9f);
        Assert.Equal(0, GameMaster.deadCounts);
        MoveTo(Player, 0, -20);
        Assert.Equal(1, GameMaster.deadCounts);
    }

    [Fact]
    public void DeadPlayerRespawnsAtTheSpawnPointAfterTwoSeconds()
    {
        Play(1, 1);
        // The intro handover runs first so that spawnDelay is 2, which the respawn timing below
        // relies on.
        MoveTo(Find("IntroCamera"), -5, 2);
        PlayerStats.HEALTH = 0;
        Host.Frame(0.02f);
        Assert.Null(Player);
        Assert.Equal(1, GameMaster.deadCounts);
        // Health is back to 100 in the same frame as the death, before the player respawns.
        Assert.Equal(100, PlayerStats.HEALTH);
        // At 1.9 s there is still no player, and 0.2 s more, 2.1 s in total, brings it back, so
        // the two-second delay falls between them.
        Host.Run(1.9f);
        Assert.Null(Player);
        Host.Run(0.2f);
        Assert.Equal(Find("SpawnPoint").transform.position, Player.transform.position);
        PlayerStats.HEALTH = 50;
        Host.Frame(0.02f);
        Assert.Equal("h4 h5", Hearts());
    }

    // The record is saved only when beaten; no respawn.
    [Theory]
    [InlineData(1, 2)]
    [InlineData(5, 5)]
    public void EndlessGameOverShowsTheScoreAndKeepsTheRecord(int record, int after)
    {
        PlayerPrefs.SetInt("Progress", 5);
        PlayerPrefs.SetInt("Record", record);
        Play(5, 1);
        // Each DamagePlayer(40) call removes an enemy, as the arm test also shows, and the two
        // removals make the score of 2 that the game-over canvas shows. A record of 1 is beaten
        // and becomes 2, while a record of 5 is kept.
        Find("Enemy1").GetComponent<EnemyStats>().DamagePlayer(40);
        Find("Enemy2").GetComponent<EnemyStats>().DamagePlayer(40);
        Host.Frame(0.02f);
        PlayerStats.HEALTH = 0;
        Host.Frame(0.02f);
        Assert.True(Find("EndlessCanvas").activeSelf);
        Assert.Equal("2", Find("Score").GetComponent<Text>().text);
        Assert.Equal(after, PlayerPrefs.GetInt("Record"));
        // In the endless chapter, no death is counted and no player returns even after 3 s.
        Host.Run(3);
        Assert.Null(Player);
        Assert.Equal(0, GameMaster.deadCounts);
        Application.LoadLevel("Menu");
        Assert.Equal(after.ToString(), Find("bestScore").GetComponent<Text>().text);
    }

    // The closest enemy, at atan2 angle + 90.
    [Fact]
    public void ArmTurnsToTheClosestEnemyAndKeepsItsRotationWithNone()
    {
        Play(1, 1);
        Assert.Equal(90, Angle(Player.transform), 3);
        MoveTo(Find("Enemy2"), 3, 4);
        Assert.Equal(135, Angle(Player.transform), 3);
        Find("Enemy1").GetComponent<EnemyStats>().DamagePlayer(40);
        Find("Enemy2").GetComponent<EnemyStats>().DamagePlayer(40);
        // With both enemies removed, a further 0.1 s keeps the angle at 135, the last aim.
        Host.Run(0.1f);
        Assert.Equal(135, Angle(Player.transform), 3);
    }

    [Fact]
    public void MedKitHealsFiftyAndIsUsedUpButStaysAtFullHealth()
    {
        Play(1, 1);
        // At full health the first touch leaves the kit in place, and at 40 it heals 50 to reach
        // 90 and the kit is removed.
        Touch("MedKit");
        Assert.True(Find("MedKit"));
        PlayerStats.HEALTH = 40;
        Touch("MedKit");
        Assert.Equal(90, PlayerStats.HEALTH);
        Assert.Null(Find("MedKit"));
    }

    // An enemy's contact does nothing.
    [Fact]
    public void PikesHurtTwentyAContactAndHPikesKill()
    {
        Play(1, 1);
        // The Enemy1 touches come first and leave health at 100, then two player touches of Pikes
        // take it to 60, so each touch costs 20.
        Touch("Pikes", "Enemy1");
        Touch("hPikes", "Enemy1");
        Touch("Pikes");
        Touch("Pikes");
        Assert.Equal(60, PlayerStats.HEALTH);
        Touch("hPikes");
        Assert.Equal(1, GameMaster.deadCounts);
    }

    // An enemy's contact does not kill.
    [Fact]
    public void BombKillsPlaysTheSoundAndResetsItsAnimation()
    {
        Play(1, 1);
        Touch("Bomb");
        Assert.Equal(1, GameMaster.deadCounts);
        Assert.True(Find("Expl").GetComponent<AudioSource>().isPlaying);
        Animator animation = Find("Bomb").GetComponent<Animator>();
        Assert.True(animation.GetBool("TriggerBool"));
        // TriggerBool is still set at 0.3 s and cleared by 0.4 s, so the animation resets after a
        // delay between those two times.
        Host.Run(0.3f);
        Assert.True(animation.GetBool("TriggerBool"));
        Host.Run(0.1f);
        Assert.False(animation.GetBool("TriggerBool"));
        Touch("Bomb", "Enemy1");
        Assert.Equal(1, GameMaster.deadCounts);
    }
}
