/*
 * Plays one level through the stub engine to check what the edit tools do, and that editing and
 * enemies each act only in their own mode. The tests place the mouse with level.MouseAt or Input,
 * press and release keys and buttons, and run frames with FrameLoop.Run so scripts see the
 * one-frame Down and Up states. They click UI buttons through level.Click and then assert on the
 * objects that level holds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditModeTests : LevelTest
{
    [Fact]
    public void PlayHidesTheEditButtonsAndEditShowsAllOfThemAgain()
    {
        // The asserts come straight after each click with no frame run, so the buttons are
        // expected to act as soon as they are clicked.
        level.Click(level.play);
        Assert.False(level.spawn.gameObject.activeSelf);
        Assert.False(level.drag.gameObject.activeSelf);

        level.Click(level.edit);
        Assert.True(level.spawn.gameObject.activeSelf);
        Assert.True(level.drag.gameObject.activeSelf);
    }

    [Fact]
    public void SpawnButtonSelectsItselfAndPutsAPieceAtTheSpawnPoint()
    {
        GameObject piece = SpawnPiece();

        Assert.True(level.dragRotate.selectedObject == level.spawn.gameObject);
        Assert.NotNull(piece.GetComponent<rotationscipt>());
        Assert.Equal(level.spawnPoint.transform.position, piece.transform.position);
    }

    [Fact]
    public void DragMovesTheHeldPieceUnderTheCursorKeepingItsDepth()
    {
        GameObject piece = SpawnPiece();
        level.Click(level.drag);
        Assert.True(piece.GetComponent<rotationscipt>().dragcolor.activeSelf);

        level.MouseAt(piece.transform.position);
        // The press counts as Down only in the next frame that runs, which takes the piece under
        // the cursor; the frame after that moves it to the cursor's new place.
        Input.PressMouse(0);
        FrameLoop.Run(1);
        level.MouseAt(new Vector3(1f, 2f, 0f));
        FrameLoop.Run(1);
        // A z of 0 shows that the drag keeps the piece's depth.
        Assert.Equal(new Vector3(1f, 2f, 0f), piece.transform.position);

        Input.ReleaseMouse(0);
        FrameLoop.Run(1);
        level.MouseAt(new Vector3(3f, 3f, 0f));
        // The button was released a frame earlier, so moving the cursor must no longer carry the
        // piece, and nothing stays selected.
        FrameLoop.Run(1);
        Assert.True(level.dragRotate.selectedObject == null);
        Assert.Equal(new Vector3(1f, 2f, 0f), piece.transform.position);
    }

    [Fact]
    public void RotateTurnsHalfADegreePerPixelAndNoneTurnsTheMarkersOff()
    {
        GameObject piece = SpawnPiece();
        rotationscipt script = piece.GetComponent<rotationscipt>();
        level.Click(level.rotate);
        Assert.True(script.rotatecolor.activeSelf);
        Assert.False(script.dragcolor.activeSelf);

        level.MouseAt(piece.transform.position);
        Input.PressMouse(0);
        FrameLoop.Run(1);
        Input.mousePosition += new Vector3(40f, 0f, 0f);
        // 40 pixels at half a degree each give 20 degrees, read back below from the angle of
        // transform.right to three decimal places.
        FrameLoop.Run(1);
        Input.ReleaseMouse(0);
        FrameLoop.Run(1);
        Assert.Equal(20f, Mathf.Atan2(piece.transform.right.y, piece.transform.right.x) * Mathf.Rad2Deg, 3);

        // Pressed on empty space, then moved onto the piece: it turns from where it was taken.
        level.MouseAt(piece.transform.position + new Vector3(3f, 0f, 0f));
        Input.PressMouse(0);
        FrameLoop.Run(1);
        level.MouseAt(piece.transform.position);
        FrameLoop.Run(1);
        Input.mousePosition += new Vector3(40f, 0f, 0f);
        // Only the 40-pixel step before this frame turns the piece, 20 more degrees for 40 in all;
        // the move onto it in the frame before adds none.
        FrameLoop.Run(1);
        Input.ReleaseMouse(0);
        FrameLoop.Run(1);
        Assert.Equal(40f, Mathf.Atan2(piece.transform.right.y, piece.transform.right.x) * Mathf.Rad2Deg, 3);

        level.Click(level.none);
        Assert.False(script.rotatecolor.activeSelf);
        Assert.False(script.dragcolor.activeSelf);
    }

    [Fact]
    public void BackForwardAndDeleteActOnTheLastSelectedPiece()
    {
        GameObject piece = SpawnPiece();
        level.MouseAt(piece.transform.position);
        Input.PressMouse(0);
        FrameLoop.Run(1);
        // The release and the move away share one frame, yet the piece must still count as the
        // last selected one for the buttons below.
        Input.ReleaseMouse(0);
        level.MouseAt(new Vector3(5f, -3f, 0f));
        FrameLoop.Run(1);

        level.Click(level.back);
        // Back takes the sorting order from 0 to -1, and the two forward clicks below take it to 0
        // and then 1.
        Assert.Equal(-1, piece.GetComponent<SpriteRenderer>().sortingOrder);
        level.Click(level.forward);
        level.Click(level.forward);
        Assert.Equal(1, piece.GetComponent<SpriteRenderer>().sortingOrder);
        level.Click(level.delete);
        // A deleted piece is expected to compare equal to null through ==, as destroyed engine
        // objects do in Unity.
        Assert.True(piece == null);

        // A spawn button selects itself, but layering and delete leave it alone.
        GameObject next = SpawnPiece();
        level.Click(level.back);
        level.Click(level.delete);
        // Both checks use == against null, so a destroyed spawn button or piece would fail them.
        Assert.True(level.spawn != null);
        Assert.True(next != null);
    }

    [Fact]
    public void EachTabButtonShowsOnePanelOfFour()
    {
        Button[] buttons = { level.tab1, level.tab2, level.tab3, level.tab4 };
        GameObject[] panels = { level.dragRotate.tab1, level.dragRotate.tab2, level.dragRotate.tab3, level.dragRotate.tab4 };
        // At the start only the first panel shows.
        Assert.Equal(new[] { true, false, false, false }, System.Array.ConvertAll(panels, panel => panel.activeSelf));
        // Counting down from the fourth tab means every click changes which panel shows, ending
        // back on the first.
        for (int shown = 3; shown >= 0; shown--)
        {
            level.Click(buttons[shown]);
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(i == shown, panels[i].activeSelf);
            }
        }
    }

    [Fact]
    public void ClickingAToolHighlightsItAndHidesThePreviousHighlight()
    {
        level.Click(level.drag);
        Assert.True(level.dragHighlight.background.GetComponent<Image>().enabled);
        Assert.True(level.dragHighlight.border1.activeSelf && level.dragHighlight.border4.activeSelf);

        level.Click(level.rotate);
        Assert.True(level.rotateHighlight.background.GetComponent<Image>().enabled);
        Assert.True(level.rotateHighlight.border2.activeSelf && level.rotateHighlight.border3.activeSelf);
        // Choosing rotate must also turn off the drag tool's background and borders.
        Assert.False(level.dragHighlight.background.GetComponent<Image>().enabled);
        Assert.False(level.dragHighlight.border1.activeSelf || level.dragHighlight.border4.activeSelf);
    }

    [Fact]
    public void DayAndNightShowOneBackground()
    {
        // The level starts on the night background.
        Assert.True(level.background.night.activeSelf && !level.background.day.activeSelf);
        level.Click(level.day);
        Assert.True(level.background.day.activeSelf && !level.background.night.activeSelf);
        level.Click(level.night);
        Assert.True(level.background.night.activeSelf && !level.background.day.activeSelf);
    }

    [Fact]
    public void CameraPansWithTheRightMouseInEditAndEasesTowardThePlayerInPlay()
    {
        Input.mousePosition = new Vector3(400f, 300f, 0f);
        Input.PressMouse(1);
        FrameLoop.Run(1);
        Input.mousePosition = new Vector3(460f, 240f, 0f);
        FrameLoop.Run(1);
        Input.ReleaseMouse(1);
        // A drag of 60 pixels right and 60 pixels down with the right button is expected to leave
        // the camera at (-1, 1, -10); this is checked before any frame runs after the release.
        Assert.Equal(new Vector3(-1f, 1f, -10f), level.camera.transform.position);

        PlacePlayer(6f);
        level.Click(level.play);
        Vector3 target = level.player.transform.position + level.cameraScript.offset;
        float before = Vector3.Distance(level.camera.transform.position, target);
        FrameLoop.Run(1);
        Assert.True(Vector3.Distance(level.camera.transform.position, target) < before);
        // The starting gap must lie within maxDistance for this case; after the two seconds below
        // the camera must be within 0.01 of the target.
        Assert.True(before <= level.cameraScript.maxDistance);
        Seconds(2f);
        Assert.True(Vector3.Distance(level.camera.transform.position, target) < 0.01f);
    }

    [Fact]
    public void CtrlEscapeAndEscapeTabQuitButEscapeAloneDoesNot()
    {
        Input.Press(KeyCode.Escape);
        FrameLoop.Run(2);
        // Escape held alone for two frames must not quit.
        Assert.False(FrameLoop.quitting);
        // Escape was never released, so this checks Escape and Tab held together.
        Input.Press(KeyCode.Tab);
        FrameLoop.Run(2);
        Assert.True(FrameLoop.quitting);

        new Level();
        FrameLoop.Run(1);
        Input.Press(KeyCode.LeftControl);
        Input.Press(KeyCode.Escape);
        FrameLoop.Run(5);
        Assert.True(FrameLoop.quitting);
        // Time.time under 0.05 expects little clock time to pass before the quit.
        Assert.True(Time.time < 0.05f);
    }

    [Fact]
    public void EditingActsOnlyInEditModeAndEnemiesOnlyInPlayMode()
    {
        Vector3 enemyStart = level.enemy.transform.position;
        Seconds(1f);
        // In edit mode a second of frames must leave the enemy where it started.
        Assert.Equal(enemyStart, level.enemy.transform.position);

        GameObject piece = SpawnPiece();
        level.Click(level.drag);
        // Drag is chosen before play, so the gesture below checks that play mode ignores what the
        // drag tool would otherwise do.
        level.Click(level.play);
        level.MouseAt(piece.transform.position);
        Input.PressMouse(0);
        FrameLoop.Run(1);
        level.MouseAt(new Vector3(1f, 2f, 0f));
        FrameLoop.Run(1);
        Assert.Equal(level.spawnPoint.transform.position, piece.transform.position);
        // In play mode the same two frames are enough to move the enemy to the right.
        Assert.True(level.enemy.transform.position.x > enemyStart.x);
    }
}
