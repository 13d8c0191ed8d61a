// Example, the host's part: builds the level and plays one short fixed session through input and
// clicks, printing what the scripts did.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Building the level clears any earlier scene and resets the clock to 0.
        Level level = new Level();
        // One frame runs Start on every behaviour in the scene, so the first line prints the state
        // after Start.
        FrameLoop.Run(1);
        Console.WriteLine($"Start: player at {level.player.transform.position}, health {level.player.Health}, win screen active {level.player.Winscreen.activeSelf}");

        level.Click(level.spawn);
        GameObject piece = Physics2D.Raycast(level.spawnPoint.transform.position, Vector2.zero).collider.gameObject;
        Console.WriteLine($"Spawn: {piece.name} at {piece.transform.position}");

        level.Click(level.drag);
        // The drag goes like this: the mouse moves over the piece and is pressed for one frame,
        // then moves to (-1, 2) and is held there five frames, then is released.
        level.MouseAt(piece.transform.position);
        Input.PressMouse(0);
        FrameLoop.Run(1);
        level.MouseAt(new Vector3(-1f, 2f, 0f));
        FrameLoop.Run(5);
        Input.ReleaseMouse(0);
        FrameLoop.Run(1);
        Console.WriteLine($"Drag: {piece.name} at {piece.transform.position}, drag marker active {piece.GetComponent<rotationscipt>().dragcolor.activeSelf}");

        level.Click(level.play);
        Console.WriteLine($"Play: play mode {level.modeManager.PlayMode}, spawn button active {level.spawn.gameObject.activeSelf}, drag button active {level.drag.gameObject.activeSelf}");

        Input.Press(KeyCode.RightArrow);
        // 30 frames of 1/60 s make half a second of running right.
        FrameLoop.Run(30);
        Console.WriteLine($"Run right: player at {level.player.transform.position}, grounded {level.player.grounded}");

        Input.Press(KeyCode.Space);
        // 12 frames, 0.2 s, with the right arrow still held.
        FrameLoop.Run(12);
        Input.Release(KeyCode.Space);
        Input.Release(KeyCode.RightArrow);
        Console.WriteLine($"Jump: player at {level.player.transform.position}, grounded {level.player.grounded}");
        Console.WriteLine($"Power-up: speed bonus {level.player.movementspeedAdd}, active {level.player.SpeedPowerUpActive}, power-up left {level.speedPowerUp != null}");

        Input.Press(KeyCode.LeftControl);
        Input.Press(KeyCode.Escape);
        // By here 59 frames have run since the clock was reset, about 0.98 s. Run stops after the
        // frame in which quitting is set, so the printed time tells which of these 60 frames it
        // was: 1.00 s means the first.
        FrameLoop.Run(60);
        Console.WriteLine($"Quit: loop ended {FrameLoop.quitting} at {Time.time:0.00} s, camera at {level.camera.transform.position}");
    }
}
