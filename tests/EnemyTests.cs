/*
 * Plays map1 with gun 1 and checks the enemies: an enemy dies after 40 damage and scores one
 * point, an enemy that falls is lost without a point, enemies fire at the player within range on a
 * half-second cycle, cover or another fireRate stops the shot, and the shot effects fly and
 * expire. Every test starts through PlayPastFirstShotTime or Play and moves the player with
 * MoveTo, so the shot lands in that one 0.02 s frame.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Game
{
    [Fact]
    public void EnemyDiesAtZeroHealthForAScoreOrFallsForNone()
    {
        Play(1, 1);
        EnemyStats enemy = Find("Enemy1").GetComponent<EnemyStats>();
        // 39 damage leaves the enemy alive and one more kills it, so 40 in all is lethal here.
        enemy.DamagePlayer(39);
        Host.Frame(0.02f);
        Assert.True(enemy);
        enemy.DamagePlayer(1);
        Host.Frame(0.02f);
        Assert.False(enemy);
        Assert.Equal(1, GameMaster.score);
        // Dropping to y -20 removes the enemy within one frame and leaves the score at 1.
        MoveTo(Find("Enemy2"), 30, -20);
        Assert.Null(Find("Enemy2"));
        Assert.Equal(1, GameMaster.score);
    }

    // The enemies' first shot waits until 0.65 s of game time.
    static void PlayPastFirstShotTime()
    {
        Play(1, 1);
        Host.Run(0.6f);
    }

    // A shot every 0.5 s within 13 units to the right of the player.
    [Fact]
    public void EnemyAimsAndShootsThePlayerInRange()
    {
        PlayPastFirstShotTime();
        // At x 10 the player is 9.5 left of Enemy1's arm at 19.5 and 19.5 left of Enemy2's, so
        // only Enemy1 hits: 100 - 20 = 80.
        MoveTo(Player, 10, 1);
        Assert.Equal(80, PlayerStats.HEALTH);
        Assert.True(Find("PistolSound").GetComponent<AudioSource>().isPlaying);
        Transform firePoint = Find("Enemy1Arm").transform;
        Assert.Equal(Mathf.Atan2(1 - 1.2f, 10 - 19.5f) * Mathf.Rad2Deg + 90, Angle(firePoint), 3);
        Assert.Equal(firePoint.position, Find("BulletTrail(Clone)").transform.position);
        Assert.Equal(firePoint.position, Find("MuzzleFlash(Clone)").transform.position);
        // After 0.45 s more no second shot has come; 0.1 s later, 0.55 s after the first, the
        // second one takes health to 60.
        Host.Run(0.45f);
        Assert.Equal(80, PlayerStats.HEALTH);
        Host.Run(0.1f);
        Assert.Equal(60, PlayerStats.HEALTH);
    }

    // The range is one-sided; cover on a whatToHit layer stops the shot; only fireRate 0 fires.
    [Theory]
    [InlineData(7, false, 0, 100)]
    [InlineData(40, false, 0, 60)]
    [InlineData(10, true, 0, 100)]
    [InlineData(10, false, 1, 100)]
    public void EnemyHoldsFireOutOfRangeBehindCoverOrAtAnotherFireRate(float x, bool cover, float fireRate, int health)
    {
        // Data: x 7 draws no shot; at x 40 both enemies lie to the left and each hits once, 100 to
        // 60; cover at x 15 stands between the player at 10 and the arm at 19.5; fireRate 1 fires
        // never.
        PlayPastFirstShotTime();
        if (cover)
            new GameObject("Cover") { layer = Scenes.GroundLayer }.AddComponent<Collider2D>().transform.position = new Vector3(15, 1, 0);
        Find("Enemy1").GetComponent<EnemyWeapon>().fireRate = fireRate;
        Find("Enemy2").GetComponent<EnemyWeapon>().fireRate = fireRate;
        MoveTo(Player, x, 1);
        Assert.Equal(health, PlayerStats.HEALTH);
    }

    // The enemy's trail flies left at 230/s for 0.8 s, the player's right for 1 s; a flash lasts 0.3 s.
    [Fact]
    public void ShotEffectsFlyAndExpire()
    {
        PlayPastFirstShotTime();
        MoveTo(Player, 10, 1);
        GameObject trail = Find("BulletTrail(Clone)"), flash = Find("MuzzleFlash(Clone)");
        GameObject own = new GameObject("Trail");
        own.AddComponent<MoveBulletTrial>();
        own.transform.rotation = Quaternion.Euler(0, 0, 90);
        // One 0.02 s frame at 230/s is 4.6 units; the enemy's trail moves along minus its right,
        // the player's trail along its right, here turned 90 degrees to go up y.
        Vector3 start = trail.transform.position, way = trail.transform.rotation * Vector3.right * -4.6f;
        MoveTo(Player, 0, 1);
        Assert.Equal(start.x + way.x, trail.transform.position.x, 3);
        Assert.Equal(start.y + way.y, trail.transform.position.y, 3);
        Assert.Equal(4.6f, own.transform.position.y, 3);
        // Host.Run(0.26) is 13 frames, so the flash is 0.28 s old and still alive; 0.08 s later it
        // has passed 0.3 s and is gone.
        Host.Run(0.26f);
        Assert.True(flash);
        Host.Run(0.08f);
        Assert.False(flash);
        Host.Run(0.42f);
        Assert.True(trail);
        Host.Run(0.08f);
        Assert.False(trail);
        Assert.True(own);
        Host.Run(0.2f);
        Assert.False(own);
    }
}
