/*
 * Checks enemy behaviour in the shared level from LevelTest. It covers the patrolling enemy's turn
 * and leap, the ranged enemy's shots and bullets, contact damage, the enemy health slider and the
 * floating enemy's magic shots. Each test places the player, sometimes clicks play, then advances
 * time and asserts on positions, velocities, health and tagged objects. Seconds runs round(seconds
 * × 60) frames, so each time value here is a frame count at 60 per second.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : LevelTest
{
    /// <summary>
    /// In play mode, with the player within the ranged enemy's attackRange; the enemy doesn't leap.
    /// </summary>
    private void PlayerInShotRange()
    {
        // With the leap off, only the shots change the player's health in the tests that use this
        // setup.
        level.enemy.canjumpattck = false;
        PlacePlayer(8.5f);
        level.Click(level.play);
    }

    [Fact]
    public void PatrolsEachWayFacingItsWayAndLeapsAtANearbyPlayer()
    {
        level.Click(level.play);
        // Seconds(1f) is 60 frames; the enemy must then be at x 10.9 to 11.1 with a positive
        // scale, facing right.
        Seconds(1f);
        Assert.InRange(level.enemy.transform.position.x, 10.9f, 11.1f);
        Assert.True(level.enemy.transform.localScale.x > 0f);
        // After 270 more frames it has turned: movingRight is false, its scale is negative and x
        // lies between 14 and 14.9.
        Seconds(4.5f);
        Assert.False(level.enemy.movingRight);
        Assert.InRange(level.enemy.transform.position.x, 14f, 14.9f);
        Assert.True(level.enemy.transform.localScale.x < 0f);

        // The player is put 3 units to the left, the way the enemy now faces; one frame later the
        // enemy must be leaping with velocity (-0.5, jumpForce).
        PlacePlayer(level.enemy.transform.position.x - 3f);
        FrameLoop.Run(1);
        Assert.True(level.enemy.isJumping);
        Assert.Equal(new Vector2(-0.5f, level.enemy.jumpForce), Body(level.enemy).velocity);
    }

    [Fact]
    public void LeapsAtMostOncePerWaitTime()
    {
        // The player starts close enough that clicking play alone triggers a leap, seen as
        // jumpForce in the y velocity.
        PlacePlayer(7f);
        level.Click(level.play);
        Assert.Equal(level.enemy.jumpForce, Body(level.enemy).velocity.y);

        // The body is reset so a second leap would show as a fresh jumpForce; none may come within
        // 150 frames, but one must come in the next 60.
        Body(level.enemy).velocity = Vector2.zero;
        level.enemy.transform.position = new Vector3(10f, 0.95f, 0f);
        Seconds(2.5f);
        Assert.Equal(Vector2.zero, Body(level.enemy).velocity);
        Seconds(1f);
        Assert.Equal(level.enemy.jumpForce, Body(level.enemy).velocity.y);
    }

    [Fact]
    public void RangedEnemyShootsAPlayerInRange()
    {
        PlayerInShotRange();
        // After 18 frames one shot has landed, no Bullet-tagged object is left, and the enemy
        // faces left.
        Seconds(0.3f);
        Assert.Equal(90, level.player.Health);
        Assert.Null(GameObject.FindGameObjectWithTag("Bullet"));
        Assert.True(level.enemy.transform.localScale.x < 0f);
    }

    [Fact]
    public void ShotsComeEveryTwoSecondsAndNotWhileJustHit()
    {
        PlayerInShotRange();
        // By 1.5 s only one shot has hit; a second lands by 2.5 s.
        Seconds(1.5f);
        Assert.Equal(90, level.player.Health);
        Seconds(1f);
        Assert.Equal(80, level.player.Health);

        // A hit on the enemy holds its fire: no damage for 3 s, then the next shot lands within
        // one more second.
        level.enemyHealth.TakeDamage(1);
        Seconds(3f);
        Assert.Equal(80, level.player.Health);
        Seconds(1f);
        Assert.Equal(70, level.player.Health);
    }

    [Fact]
    public void BulletFliesAtThePlayerAndDiesAfterThreeQuartersOfASecond()
    {
        // The bullet must close 7 units in 42 frames, to two decimals, and be gone 4 frames later,
        // past 45 frames or 0.75 s.
        GameObject bullet = UnityEngine.Object.Instantiate(level.enemy.projectilePrefab, new Vector3(30f, 10f, 0f), Quaternion.identity);
        FrameLoop.Run(1);
        float before = Vector3.Distance(bullet.transform.position, level.player.transform.position);
        FrameLoop.Run(42);
        Assert.True(bullet != null);
        Assert.Equal(before - 7f, Vector3.Distance(bullet.transform.position, level.player.transform.position), 2);
        FrameLoop.Run(4);
        Assert.True(bullet == null);
    }

    [Fact]
    public void EnemyHitBoxHurtsAndPushesThePlayerAway()
    {
        // Placing the player against the enemy costs 10 health and gives the player a negative x
        // velocity within one frame.
        PlacePlayer(8.95f);
        FrameLoop.Run(1);
        Assert.Equal(90, level.player.Health);
        Assert.True(Body(level.player).velocity.x < 0f);
    }

    [Fact]
    public void DamageShowsOnTheSliderSetsHitAndRemovesTheEnemyAtZero()
    {
        // 10 damage leaves the slider at 20, so the enemy starts at 30. Another 20 reaches zero
        // and destroys it, which Unity's overloaded == reports as null.
        level.enemyHealth.TakeDamage(10);
        FrameLoop.Run(1);
        Assert.Equal(20f, level.enemyHealth.EnemySlider.value);
        Assert.True(level.enemy.GetComponent<Animator>().GetBool("Hit"));
        level.enemyHealth.TakeDamage(20);
        FrameLoop.Run(1);
        Assert.True(level.enemy == null);
    }

    [Fact]
    public void FloatingEnemyShootsOneShotAtATimeAtThePlayerUntilItDies()
    {
        // With the player far to the left, no Magic shot exists at 54 frames, but exactly one
        // exists at 66.
        PlacePlayer(-10f);
        Seconds(0.9f);
        Assert.Null(GameObject.FindGameObjectWithTag("Magic"));
        Seconds(0.2f);
        GameObject shot = Assert.Single(GameObject.FindGameObjectsWithTag("Magic"));
        // The expected velocity is the unit vector from the spawn point to the player times
        // projectileSpeed; the shot's body must match it within 0.01.
        Vector2 aim = (level.player.transform.position - level.floatingEnemy.projectileSpawnPoint.position).normalized * level.floatingEnemy.projectileSpeed;
        Assert.True(Vector2.Distance(aim, Body(shot.transform).velocity) < 0.01f);
        Seconds(0.5f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Magic"));

        // The shot count one second after Die is the baseline, and it must not change over the
        // next two seconds.
        level.floatingEnemy.Die();
        Seconds(1f);
        int shots = GameObject.FindGameObjectsWithTag("Magic").Length;
        Seconds(2f);
        Assert.Equal(shots, GameObject.FindGameObjectsWithTag("Magic").Length);
    }
}
