/*
 * These tests drive the pause flow through input calls on Engine, advance time with Frames, and
 * then assert on scene objects that they look up by name. Each test covers one slice: freezing and
 * resuming, opening the pause by key or touch, the button layout, restart, help, and Preview with
 * a bare GameController.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    [Fact]
    public void PauseStopsTimeAndPreviewGivesItBack()
    {
        StartGame();
        var player = GameObject.Find("Player").transform;
        Engine.Click(GameObject.Find("Pause_Button"));
        Assert.NotNull(GameObject.Find("Pause_Screen"));
        Assert.Null(GameObject.Find("Pause_Button"));
        // The z position is recorded before the 30 frames, so with timeScale at 0 the player must
        // end up exactly where it was.
        float z = player.position.z;
        Frames(30);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(z, player.position.z);

        Engine.Click(GameObject.Find("Preview_Button"));
        Assert.Null(GameObject.Find("Pause_Screen"));
        Assert.Null(GameObject.Find("Preview_Button"));
        Assert.NotNull(GameObject.Find("Pause_Button"));
        // A single frame after Preview has to be enough both to restore timeScale to 1 and to move
        // the player past z.
        Frames(1);
        Assert.Equal(1, Time.timeScale);
        Assert.True(player.position.z > z);
    }

    [Fact]
    public void EscapeHomeOrATouchOnTheButtonOpensThePause()
    {
        StartGame();
        Engine.Press(KeyCode.Escape);
        Frames(1);
        Assert.NotNull(GameObject.Find("Pause_Screen"));

        // Each input case calls StartGame again, so each one opens the pause from a fresh start.
        StartGame();
        Engine.Press("home");
        Frames(1);
        Assert.NotNull(GameObject.Find("Pause_Screen"));

        StartGame();
        // The same tap opens nothing at (300, 430) but opens the pause at (60, 430), so only a
        // touch in that region counts.
        Engine.Touch(TouchPhase.Began, new Vector2(300, 430));
        Frames(1);
        Engine.Touch(TouchPhase.Ended, new Vector2(300, 430));
        Frames(1);
        Assert.Null(GameObject.Find("Pause_Screen"));
        Engine.Touch(TouchPhase.Began, new Vector2(60, 430));
        Frames(1);
        Engine.Touch(TouchPhase.Ended, new Vector2(60, 430));
        Frames(1);
        Assert.NotNull(GameObject.Find("Pause_Screen"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseButtonsPlaceAndSizeThemselvesByTheScreen()
    {
        StartGame();
        // The width and height of the pause button are compared to 3 decimal places.
        Assert.Equal(120f, Get<GUITexture>("Pause_Button").pixelInset.width, 3);
        Assert.Equal(72f, Get<GUITexture>("Pause_Button").pixelInset.height, 3);
        Engine.Click(GameObject.Find("Pause_Button"));
        Frames(1);
        // Each tuple pairs a button name with its expected x and y position, and all four buttons
        // share a 160 by 96 inset.
        foreach (var (button, x, y) in new[] { ("Preview_Button", 0.72f, 0.75f), ("Restart_Button", 0.05f, 0.52f), ("Help_Button", 0.05f, 0.28f), ("Mute_UnMute", 0.05f, 0.05f) })
        {
            var placed = GameObject.Find(button);
            Assert.Equal((x, y), (placed.transform.position.x, placed.transform.position.y));
            Assert.Equal((160f, 96f), (placed.guiTexture.pixelInset.width, placed.guiTexture.pixelInset.height));
        }
    }

    [Fact]
    public void RestartLoadsTheLevelAgainAtNormalTime()
    {
        StartGame();
        var game = GameObject.Find("GameController");
        Engine.Click(GameObject.Find("Pause_Button"));
        Frames(1);
        Engine.Click(GameObject.Find("Restart_Button"));
        // The Restart sound is checked right after the click, before any frame passes.
        Assert.True(Get<AudioSource>("Restart_Button").isPlaying);
        // After two frames, level 2 and a new GameController instance show that the scene was
        // loaded again.
        Frames(2);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotSame(game, GameObject.Find("GameController"));
        Assert.Null(GameObject.Find("Pause_Screen"));
        Assert.Equal(2, Controller.gameStarterCounter);
    }

    [Fact]
    public void HelpShowsAndHidesTheHintOfThisLevel()
    {
        StartGame();
        Engine.Click(GameObject.Find("Pause_Button"));
        Frames(1);
        var help = GameObject.Find("Help_Button");
        // SendMessage calls the press and release handlers on their own, so each texture can be
        // checked separately.
        help.SendMessage("OnMouseDown");
        Assert.Same(Asset("PauseEndLevel/Pause_Graphics/Help_Button_Pressed"), help.guiTexture.texture);
        help.SendMessage("OnMouseUp");
        Assert.Same(Asset("PauseEndLevel/Pause_Graphics/Help_Button"), help.guiTexture.texture);
        Assert.Same(Asset("Hints/Hint2"), Get<GUITexture>("Hint").texture);
        // A second full click hides the hint again.
        Engine.Click(help);
        Assert.Null(GameObject.Find("Hint"));
    }

    [Fact]
    public void PreviewWithoutTheGameControllerSaysSoAndStillCloses()
    {
        // The test builds a bare GameController without calling StartGame, and names the instance
        // so that Find can match it.
        new GameObject("GameController");
        Object.Instantiate(Asset("Pause_Screen")).name = "Pause_Screen";
        Time.timeScale = 0;
        Frames(1);
        // Output captures the error stream during the click, and Preview must still close the
        // screen and set timeScale back to 1.
        string errors = Output(() => Engine.Click(GameObject.Find("Preview_Button")), errors: true);
        Assert.Contains("MISSING FROM GAME CONTROLLER BOARD", errors);
        Assert.Null(GameObject.Find("Pause_Screen"));
        Assert.Equal(1, Time.timeScale);
    }
}
