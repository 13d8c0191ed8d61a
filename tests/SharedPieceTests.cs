/*
 * Tests the pieces that stand outside the shared level: Player2, the audio manager, the sensor and
 * the dust effect. The Player2, sensor and dust tests call FrameLoop.Clear and build their own
 * objects with Level.Make, Level.Box and Level.MakeSlider. The audio tests build a Level for its
 * sound manager and capture Console output to read warnings and errors.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Player2, the sensor and the dust are in no level: each stands on an object of its own.
/// </summary>
public class SharedPieceTests
{
    [Fact]
    public void Player2RunsWithJAndLJumpsAttacksDiesAndRespawns()
    {
        // After clearing, the test builds a spawn, 80-wide ground on the Ground layer, a Particle
        // object and a Player2. The Player2 has two child ground checks, a health slider and end
        // and win screens.
        FrameLoop.Clear();
        GameObject spawn = Level.Make("PlayerSpawn", "PlayerSpawn", new Vector3(0f, 0.95f, 0f));
        GameObject ground = Level.Make("Ground", "Untagged", new Vector3(0f, -0.5f, 0f));
        ground.layer = LayerMask.NameToLayer("Ground");
        Level.Box(ground, 80f, 1f, false);
        GameObject particle = Level.Make("Particle", "Particle", Vector3.zero);
        FrameLoop.TakeOut(particle);
        GameObject go = Level.Make("Player2", "Player", spawn.transform.position);
        go.transform.localScale = new Vector3(1.5f, 1.8f, 1f);
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        Player2 player = go.AddComponent<Player2>();
        player.groundCheck1 = Level.Make("GroundCheck1", "Untagged", new Vector3(-0.3f, 0.05f, 0f)).transform;
        player.groundCheck2 = Level.Make("GroundCheck2", "Untagged", new Vector3(0.3f, 0.05f, 0f)).transform;
        player.groundCheck1.SetParent(go.transform);
        player.groundCheck2.SetParent(go.transform);
        player.Healthbar = Level.MakeSlider("HealthBar", 100f, null).gameObject;
        player.endscreenpupup = Level.Make("EndScreen", "Untagged", Vector3.zero);
        player.Winscreen = Level.Make("WinScreen", "Untagged", Vector3.zero);
        player.ParticlePrefab = particle;
        // Three frames with no key leave the x velocity at zero.
        FrameLoop.Run(3);
        Assert.Equal(0f, body.velocity.x);

        // J runs left with a flipped scale. Pressing L while J is still held gives the same speed
        // to the right, so L takes precedence.
        Input.Press(KeyCode.J);
        FrameLoop.Run(3);
        float left = body.velocity.x;
        Assert.True(left < 0f && go.transform.localScale.x < 0f);
        Input.Press(KeyCode.L);
        FrameLoop.Run(3);
        Assert.Equal(-left, body.velocity.x);
        Assert.True(go.transform.localScale.x > 0f);
        // X stops the player entirely, and Space then jumps with jumpForce.
        Input.Press(KeyCode.X);
        FrameLoop.Run(1);
        Assert.Equal(Vector2.zero, body.velocity);
        Input.Press(KeyCode.Space);
        FrameLoop.Run(1);
        Assert.Equal(player.jumpForce, body.velocity.y);

        // Full damage spawns a Particle-tagged object and shows the end screen. Respawn restores
        // 100 health, hides the screen and moves the player to the spawn.
        player.TakeDamage(100);
        FrameLoop.Run(1);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Particle"));
        Assert.True(player.endscreenpupup.activeSelf);
        player.Respawn();
        Assert.Equal(100, player.Health);
        Assert.False(player.endscreenpupup.activeSelf);
        Assert.Equal(spawn.transform.position, go.transform.position);
    }

    [Fact]
    public void SoundsPlayStopAndReportPlaying()
    {
        Level level = new Level();
        FrameLoop.Run(1);
        // Playing Jump marks only Jump as playing, and StopSound clears it.
        level.sounds.PlaySound("Jump");
        Assert.True(level.sounds.IsPlaying("Jump"));
        Assert.False(level.sounds.IsPlaying("Hit"));
        level.sounds.StopSound("Jump");
        Assert.False(level.sounds.IsPlaying("Jump"));
    }

    [Fact]
    public void UnknownSoundWarnsAndASecondManagerLogsAnErrorAndTheFirstStays()
    {
        Level level = new Level();
        FrameLoop.Run(1);
        // Console output goes to a StringWriter so the messages can be read back; the original
        // writer is restored before the asserts.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        level.sounds.PlaySound("Nope");
        // A second AudioManager_PrototypeHero logs an error, while instance keeps pointing at the
        // level's manager.
        Level.Make("SecondManager", "Untagged", Vector3.zero).AddComponent<AudioManager_PrototypeHero>();
        Console.SetOut(console);

        Assert.Contains("Warning: AudioManager: Sound name not found in list: Nope", log.ToString());
        Assert.Contains("Error: More than one AudioManger in scene", log.ToString());
        Assert.True(AudioManager_PrototypeHero.instance == level.sounds);
    }

    [Fact]
    public void SensorIsOnWhileATriggerOverlapsAndOffDuringDisable()
    {
        // The sensor has a trigger box and a Rigidbody2D, and the wall's solid box starts 5 units
        // away, so at first nothing overlaps.
        FrameLoop.Clear();
        GameObject sensorObject = Level.Make("Sensor", "Untagged", Vector3.zero);
        sensorObject.AddComponent<Rigidbody2D>();
        Level.Box(sensorObject, 1f, 1f, true);
        Sensor_Prototype sensor = sensorObject.AddComponent<Sensor_Prototype>();
        GameObject wall = Level.Make("Wall", "Untagged", new Vector3(5f, 0f, 0f));
        Level.Box(wall, 1f, 1f, false);
        FrameLoop.Run(1);
        Assert.False(sensor.State());

        // An overlapping wall turns the sensor on. Disable(0.5f) turns it off, and 31 frames
        // later, just past 0.5 s, it is on again because the wall still overlaps.
        wall.transform.position = new Vector3(0.5f, 0f, 0f);
        FrameLoop.Run(1);
        Assert.True(sensor.State());
        sensor.Disable(0.5f);
        FrameLoop.Run(1);
        Assert.False(sensor.State());
        FrameLoop.Run(30);
        Assert.True(sensor.State());
        // Moving the wall away turns the sensor off within one frame.
        wall.transform.position = new Vector3(5f, 0f, 0f);
        FrameLoop.Run(1);
        Assert.False(sensor.State());
    }

    [Fact]
    public void DustAnimationEventRemovesTheObject()
    {
        FrameLoop.Clear();
        Dust_DestroyEvent dust = Level.Make("Dust", "Untagged", Vector3.zero).AddComponent<Dust_DestroyEvent>();
        FrameLoop.Run(1);
        // SendMessage calls destroyEvent by name, as an animation event would, and the object is
        // gone one frame later.
        dust.SendMessage("destroyEvent");
        FrameLoop.Run(1);
        Assert.True(dust.gameObject == null);
    }
}
