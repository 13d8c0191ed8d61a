/*
 * Checks the player in the shared level: running, facing and jumping, attacking, air steering,
 * damage, death and respawn, falling out of bounds, spikes, both power-ups, the attack hitbox and
 * the goal. Tests drive the player with Input.Press and Input.Release or move it with PlacePlayer.
 * They then advance frames and assert on its body, health, Animator flags and screens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : LevelTest
{
    [Fact]
    public void RunsOnTheGroundFacingItsWayAndJumpsHigherWhileSpaceIsHeld()
    {
        // Ten frames holding right give the ground speed of 2 and a positive scale. Two frames on
        // left already give -2 and a flipped scale, so the turn is immediate.
        Input.Press(KeyCode.RightArrow);
        FrameLoop.Run(10);
        Assert.Equal(2f, Body(level.player).velocity.x);
        Assert.True(level.player.transform.position.x > 0.3f);
        Assert.True(level.player.transform.localScale.x > 0f);
        Input.Release(KeyCode.RightArrow);
        Input.Press(KeyCode.LeftArrow);
        FrameLoop.Run(2);
        Assert.Equal(-2f, Body(level.player).velocity.x);
        Assert.True(level.player.transform.localScale.x < 0f);
        Input.Release(KeyCode.LeftArrow);

        // One frame after Space, the y velocity equals jumpForce. After 14 more frames with Space
        // still held, the player is airborne and rising faster than jumpForce + 4.
        Input.Press(KeyCode.Space);
        FrameLoop.Run(1);
        Assert.Equal(level.player.jumpForce, Body(level.player).velocity.y);
        FrameLoop.Run(14);
        Assert.False(level.player.grounded);
        Assert.True(Body(level.player).velocity.y > level.player.jumpForce + 4f);
    }

    [Fact]
    public void AttackStopsThePlayerOnlyOnTheGround()
    {
        Input.Press(KeyCode.RightArrow);
        FrameLoop.Run(5);
        // An attack while running on the ground zeroes the velocity and sets Attack1.
        Input.Press(KeyCode.X);
        FrameLoop.Run(1);
        Assert.Equal(Vector2.zero, Body(level.player).velocity);
        Assert.True(level.player.GetComponent<Animator>().GetBool("Attack1"));

        Input.Release(KeyCode.X);
        // At height 3 the player is airborne two frames later, with right still held, and an
        // attack there leaves the x velocity non-zero.
        PlacePlayer(0f, 3f);
        FrameLoop.Run(2);
        Input.Press(KeyCode.X);
        FrameLoop.Run(1);
        Assert.NotEqual(0f, Body(level.player).velocity.x);
    }

    [Fact]
    public void InTheAirTheRunSlowsDownThenStopsSteeringAfterMaxAirTime()
    {
        // Starting in the air with right held, the x speed after 60 frames is between 0.8 and 1.3,
        // below the ground speed of 2.
        PlacePlayer(0f, 3f);
        Input.Press(KeyCode.RightArrow);
        Seconds(1f);
        Assert.InRange(Body(level.player).velocity.x, 0.8f, 1.3f);
        Seconds(1.5f);
        // After 2.5 s airborne the key is released, yet the x velocity stays the same over five
        // frames, so input no longer steers.
        Input.Release(KeyCode.RightArrow);
        float steered = Body(level.player).velocity.x;
        FrameLoop.Run(5);
        Assert.True(steered > 0f);
        Assert.Equal(steered, Body(level.player).velocity.x);
    }

    [Fact]
    public void DeathOpensTheEndScreenAndRespawnRestoresThePlayer()
    {
        // 30 damage shows as 70 on the health bar slider.
        level.player.TakeDamage(30);
        FrameLoop.Run(1);
        Assert.Equal(70f, level.player.Healthbar.GetComponent<Slider>().value);

        PlacePlayer(2f);
        // The next 70 damage brings health to zero and opens the end screen; after that, running,
        // jumping and attacking have no effect.
        level.player.TakeDamage(70);
        FrameLoop.Run(1);
        Assert.True(level.player.endscreenpupup.activeSelf);
        Input.Press(KeyCode.RightArrow);
        FrameLoop.Run(10);
        Assert.Equal(2f, level.player.transform.position.x);
        Input.Release(KeyCode.RightArrow);
        Input.Press(KeyCode.Space);
        Input.Press(KeyCode.X);
        FrameLoop.Run(1);
        Assert.Equal(0f, Body(level.player).velocity.y);
        Assert.False(level.player.GetComponent<Animator>().GetBool("Attack1"));
        Input.Release(KeyCode.Space);
        Input.Release(KeyCode.X);

        // The win screen is turned on by hand so the test can check that respawn hides both
        // screens, restores 100 health and moves the player to the spawn point.
        level.player.Winscreen.SetActive(true);
        level.Click(level.respawn);
        Assert.Equal(100, level.player.Health);
        Assert.Equal(level.playerSpawn.transform.position, level.player.transform.position);
        Assert.False(level.player.endscreenpupup.activeSelf);
        Assert.False(level.player.Winscreen.activeSelf);
    }

    [Fact]
    public void FallingOutOfBoundsRespawnsThePlayerAndRemovesAnEnemy()
    {
        // Both bodies are sent down at 30 units per second. Within 30 frames the player is back at
        // the spawn with zero velocity, and the enemy is destroyed.
        Body(level.player).velocity = new Vector2(0f, -30f);
        Body(level.enemy).velocity = new Vector2(0f, -30f);
        Seconds(0.5f);
        Assert.True(Vector3.Distance(level.playerSpawn.transform.position, level.player.transform.position) < 0.01f);
        Assert.Equal(Vector2.zero, Body(level.player).velocity);
        Assert.True(level.enemy == null);
    }

    [Fact]
    public void WalkingIntoSpikesTakesTen()
    {
        // Two seconds of walking left reaches the spikes but costs only 10.
        Input.Press(KeyCode.LeftArrow);
        Seconds(2f);
        Assert.Equal(90, level.player.Health);
    }

    [Fact]
    public void SpikesHurtAtMostOncePerOneAndAHalfSeconds()
    {
        // Stepping off and back on a frame later deals nothing more. After 90 frames away, the
        // next touch costs 10.
        PlacePlayer(-3.4f);
        FrameLoop.Run(1);
        Assert.Equal(90, level.player.Health);
        PlacePlayer(0f);
        FrameLoop.Run(1);
        PlacePlayer(-3.4f);
        FrameLoop.Run(1);
        Assert.Equal(90, level.player.Health);

        PlacePlayer(0f);
        Seconds(1.5f);
        PlacePlayer(-3.4f);
        FrameLoop.Run(1);
        Assert.Equal(80, level.player.Health);
    }

    [Fact]
    public void SpeedPowerUpAddsTwoForTheBoostTime()
    {
        // Touching the speed power-up destroys it and raises the running speed from 2 to 4.
        PlacePlayer(level.speedPowerUp.transform.position.x, level.speedPowerUp.transform.position.y);
        FrameLoop.Run(1);
        Assert.True(level.speedPowerUp == null);
        PlacePlayer(0f);
        Input.Press(KeyCode.RightArrow);
        FrameLoop.Run(5);
        Assert.Equal(4f, Body(level.player).velocity.x);
        Input.Release(KeyCode.RightArrow);

        // Four seconds later the boost is over: the speed is 2 again and SpeedPowerUpActive is
        // false.
        Seconds(4f);
        Input.Press(KeyCode.RightArrow);
        FrameLoop.Run(5);
        Assert.Equal(2f, Body(level.player).velocity.x);
        Assert.False(level.player.SpeedPowerUpActive);
    }

    [Fact]
    public void SpeedBonusStopsAtEight()
    {
        // With the bonus already at 8, picking up the power-up leaves it at 8.
        level.player.movementspeedAdd = 8f;
        PlacePlayer(level.speedPowerUp.transform.position.x, level.speedPowerUp.transform.position.y);
        FrameLoop.Run(2);
        Assert.Equal(8f, level.player.movementspeedAdd);
    }

    [Fact]
    public void StarLetsCFireAShotThatExplodesOnAnEnemy()
    {
        // Touching the star destroys it. After one frame holding right, C fires a Shot with a
        // positive x velocity.
        PlacePlayer(level.starPowerUp.transform.position.x);
        FrameLoop.Run(1);
        Assert.True(level.starPowerUp == null);
        PlacePlayer(7f);
        Input.Press(KeyCode.RightArrow);
        FrameLoop.Run(1);
        Input.Release(KeyCode.RightArrow);
        Input.Press(KeyCode.C);
        FrameLoop.Run(1);
        GameObject shot = GameObject.FindGameObjectWithTag("Shot");
        Assert.True(Body(shot.transform).velocity.x > 0f);

        // Within 30 frames the shot hits the enemy and is destroyed. The enemy drops from 30 to 29
        // health, and an Explosion appears that is gone a second later.
        Seconds(0.5f);
        Assert.True(shot == null);
        Assert.Equal(29, level.enemyHealth.Health);
        GameObject explosion = GameObject.FindGameObjectWithTag("Explosion");
        Assert.NotNull(explosion);
        Seconds(1f);
        Assert.True(explosion == null);
    }

    [Fact]
    public void StarEndsAfterItsBoostTime()
    {
        PlacePlayer(level.starPowerUp.transform.position.x);
        FrameLoop.Run(1);
        // 3.1 s after the pickup, C fires nothing, so the star lasts less than that.
        Seconds(3.1f);
        Input.Press(KeyCode.C);
        FrameLoop.Run(1);
        Assert.Null(GameObject.FindGameObjectWithTag("Shot"));
    }

    [Fact]
    public void HitboxHurtsAndPushesAnEnemyThatResumesAfterItsHitPause()
    {
        PlacePlayer(8.5f);
        // Stopping the enemy first means that moving turning true again shows the resume after the
        // hit pause.
        level.enemy.moving = false;
        // The active hitbox takes the enemy from 30 to 20 health, pushes it toward positive x,
        // spawns an Explosion and sets washit.
        level.hitbox.SetActive(true);
        FrameLoop.Run(1);
        Assert.Equal(20, level.enemyHealth.Health);
        Assert.True(Body(level.enemy).velocity.x > 0f);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Explosion"));
        Assert.True(level.enemy.washit);

        // At 3.1 s the enemy moves again while washit is still set; washit clears within two more
        // seconds.
        Seconds(3.1f);
        Assert.True(level.enemy.moving);
        Assert.True(level.enemy.washit);
        Seconds(2f);
        Assert.False(level.enemy.washit);

        // An enemy without EnemyMovement, such as a floating one, is hurt too.
        GameObject fish = level.floatingEnemy.gameObject;
        // The floating enemy gets the Enemy tag, a solid box, 30 health and a slider. The player
        // is then placed 1.2 units to its left at the same height, and one frame takes 10 from it.
        fish.tag = "Enemy";
        Level.Box(fish, 1f, 1f, false);
        EnemyHealth fishHealth = fish.AddComponent<EnemyHealth>();
        fishHealth.Health = 30;
        fishHealth.EnemySlider = Level.MakeSlider("FishHealthBar", 30f, fish.transform);
        PlacePlayer(fish.transform.position.x - 1.2f, fish.transform.position.y);
        FrameLoop.Run(1);
        Assert.Equal(20, fishHealth.Health);
    }

    [Fact]
    public void TouchingTheGoalShowsTheWinScreen()
    {
        // The win screen starts hidden and opens one frame after the player is set at the goal's
        // x.
        Assert.False(level.player.Winscreen.activeSelf);
        PlacePlayer(level.goal.transform.position.x);
        FrameLoop.Run(1);
        Assert.True(level.player.Winscreen.activeSelf);
    }
}
