using System;
using UnityEngine;
using Xunit;

// The stand-in's scene and input are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's level, which unloads the last test's scene, and runs its first frame.
/// </summary>
public abstract class LevelTest
{
    protected readonly Level level = new Level();

    protected LevelTest()
    {
        FrameLoop.Run(1);
    }

    protected static void Seconds(float seconds)
    {
        FrameLoop.Run((int)Math.Round(seconds * 60f));
    }

    protected static Rigidbody2D Body(Component component)
    {
        return component.GetComponent<Rigidbody2D>();
    }

    protected void PlacePlayer(float x, float y = 0.95f)
    {
        level.player.transform.position = new Vector3(x, y, 0f);
    }

    /// <summary>
    /// Clicks the spawn button and returns the new piece, found at the spawn point.
    /// </summary>
    protected GameObject SpawnPiece()
    {
        level.Click(level.spawn);
        return Physics2D.Raycast(level.spawnPoint.transform.position, Vector2.zero).collider.gameObject;
    }
}
