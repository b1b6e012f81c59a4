/*
 * Menu tests. Each one launches the menu, mostly from cleared PlayerPrefs, then clicks buttons
 * through Engine.Click or sends single mouse messages. It then checks the controller's fields, the
 * saved PlayerPrefs, the textures shown and the button sounds. A click sends OnMouseDown and then
 * OnMouseUp with no frame between them, so the texture seen afterwards is the one OnMouseUp
 * leaves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuStartKeepsOneControllerAndReadsBackResultsAndAchievementSeconds()
    {
        PlayerPrefs.DeleteAll();
        // Sets a saved best result and two meters achievement flags, which are read back when the
        // menu starts.
        PlayerPrefs.SetInt("bestResultMeters", 250);
        PlayerPrefs.SetInt("globalMeters", 1500);
        PlayerPrefs.SetInt("meters200", 1);
        PlayerPrefs.SetInt("meters1500", 1);
        Load(0);

        Assert.NotNull(Controller);
        Assert.NotNull(Get<popUpCreator>("Controller"));
        Assert.NotNull(Get<popUpBonusCreator>("Controller"));
        Assert.Equal(250, Controller.bestResultMeters);
        Assert.Equal(1, Controller.achievements.getMetersAchievement(1));
        Assert.Equal(0, Controller.achievements.getMetersAchievement(2));
        Assert.Equal(2, Controller.lastAchievementQty);
        Assert.Equal((30 + 1 + 2 + 1) / 100f, Controller.healtFromTime());

        // The controller survives the loading scene and the menu's second start, and no second
        // controller is made.
        var controller = Controller;
        Load(1);
        Load(0);
        Assert.Same(controller, Controller);
        Assert.Single(Object.FindObjectsOfType(typeof(Controller_script)));
    }

    [Fact]
    public void BackFromAGameShowsResultsKeepsTheBestSavesAndUnlocks()
    {
        FirstLaunch();
        // A game's results are put on the controller, and then the menu is loaded as it would be
        // after a game.
        Controller.actualResultMeters = 120;
        Controller.actualResultCoins = 30;
        Controller.actualPositionZ = 118.5f;
        Controller.globalMeters = 240;
        Controller.globalSpendedTime = 60;
        string log = Output(() => Load(0));

        Assert.Contains("Writing Data!", log);
        Assert.Equal(120, Get<NumbersCTRL>("Meters_counter").points);
        Assert.Equal(30, Get<NumbersCTRL>("Coins_counter").points);
        Assert.Equal(120, Get<NumbersCTRL>("Meters_counter_best").points);
        Assert.Equal(30, Get<NumbersCTRL>("Coins_counter_best").points);
        // Worked: 240 / 60 * 30 = 120, which is kept on the controller and saved.
        Assert.Equal(240f / 60 * 30, Controller.StatisticglobalMeters);
        Assert.Equal(120, PlayerPrefs.GetInt("bestResultMeters"));
        Assert.Equal(240f / 60 * 30, PlayerPrefs.GetFloat("StatisticglobalMeters"));
        // 120 m unlocks one meters achievement.
        Assert.Equal(1, Controller.achievements.getMetersAchievement(0));
        Assert.Equal(1, Controller.actualAchievementQty);

        // a worse game: shown as the last, the best stays with its position
        Controller.actualResultMeters = 80;
        Controller.actualPositionZ = 79;
        // 80 is below the best of 120, so only the last result changes.
        Load(0);
        Assert.Equal(80, Get<NumbersCTRL>("Meters_counter").points);
        Assert.Equal(120, Get<NumbersCTRL>("Meters_counter_best").points);
        Assert.Equal(118.5f, PlayerPrefs.GetFloat("bestPositionZ"));
    }

    [Fact]
    public void ButtonYesClearsAndSavesTheStatistics()
    {
        FirstLaunch();
        Controller.actualResultMeters = 300;
        Controller.globalMeters = 300;
        Controller.globalSpendedTime = 100;
        Controller.gameStarterCounter = 1;
        // 300 m unlock two achievements before the reset.
        Load(0);
        Assert.Equal(2, Controller.actualAchievementQty);

        // Yes sets best, totals, statistics and achievements to 0, both on the controller and in
        // PlayerPrefs, and plays a click sound.
        Engine.Click(GameObject.Find("Button_Yes"));

        Assert.Equal(0, Controller.bestResultMeters);
        Assert.Equal(0, Controller.globalMeters);
        Assert.Equal(0, Controller.StatisticglobalMeters);
        Assert.Equal(0, Controller.achievements.countAchievementsDone());
        Assert.Equal(0, Controller.actualAchievementQty);
        Assert.Equal(0, PlayerPrefs.GetInt("bestResultMeters"));
        Assert.Equal(0, PlayerPrefs.GetInt("meters200"));
        Assert.Equal(0, PlayerPrefs.GetInt("gameStarted1"));
        Assert.True(Get<AudioSource>("Button_Yes").isPlaying);
        Assert.StartsWith("Click", Get<AudioSource>("Button_Yes").clip.name);
    }

    [Fact]
    public void SettingsAndNoButtonsShowThePressAndClick()
    {
        FirstLaunch();
        var settings = GameObject.Find("Button_Settings");
        // A press alone shows the pressed texture, and leaving the button restores it; no sound
        // has played yet.
        settings.SendMessage("OnMouseDown");
        Assert.Same(Asset("Button_Settings_Pressed"), Shown("Button_Settings"));
        settings.SendMessage("OnMouseExit");
        Assert.Same(Asset("Button_Settings"), Shown("Button_Settings"));
        Assert.Null(Get<AudioSource>("Button_Settings").clip);

        // A full click ends unpressed and plays a sound.
        Engine.Click(settings);
        Assert.Same(Asset("Button_Settings"), Shown("Button_Settings"));
        Assert.True(Get<AudioSource>("Button_Settings").isPlaying);

        // No shows the no texture and also plays a click.
        Engine.Click(GameObject.Find("Button_No"));
        Assert.Same(Asset("no"), Shown("Button_No"));
        Assert.True(Get<AudioSource>("Button_No").isPlaying);
    }

    [Fact]
    public void ControlTypeIsChosenShownAndShownAgainAfterANewLaunch()
    {
        FirstLaunch();
        // Each control button sets the type, shows itself pressed and shows the other one plain.
        Engine.Click(GameObject.Find("Button_Acel"));
        Assert.Equal(2, Controller.controlType);
        Assert.Same(Asset("Button_Acel_Pressed"), Shown("Button_Acel"));
        Assert.Same(Asset("Button_Fingers"), Shown("Button_Fingers"));
        Assert.True(Get<AudioSource>("Button_Acel").isPlaying);

        Engine.Click(GameObject.Find("Button_Fingers"));
        Assert.Equal(1, Controller.controlType);
        Assert.Same(Asset("Button_Fingers_Pressed"), Shown("Button_Fingers"));
        Assert.Same(Asset("Button_Acel"), Shown("Button_Acel"));

        // Loading the menu saves the choice, and after Relaunch type 1 and its look come back from
        // PlayerPrefs.
        Load(0);
        Relaunch();
        Assert.Equal(1, Controller.controlType);
        Assert.Same(Asset("Button_Fingers_Pressed"), Shown("Button_Fingers"));
        Assert.Same(Asset("Button_Acel"), Shown("Button_Acel"));
    }

    [Fact]
    public void MusicLevelFromThePinsAndOffFromTheIcon()
    {
        FirstLaunch();
        // Pin 3 gives level 3/5, turns the icon on and lights pins 1 to 3.
        Engine.Click(GameObject.Find("Pin_Music_3"));
        Assert.Equal(3 / 5f, Controller.Music_Level);
        Assert.Same(Asset("Music_ON"), Shown("Music_Icon"));
        for (int pin = 1; pin <= 5; pin++)
            Assert.Same(Asset(pin <= 3 ? "Pin_Music_ON" : "Pin_Music_OFF"), Shown("Pin_Music_" + pin));

        // A click on the icon mutes: level 0, the icon off and all pins off.
        Engine.Click(GameObject.Find("Music_Icon"));
        Assert.Equal(0, Controller.Music_Level);
        Assert.Same(Asset("Music_OFF"), Shown("Music_Icon"));
        for (int pin = 1; pin <= 5; pin++)
            Assert.Same(Asset("Pin_Music_OFF"), Shown("Pin_Music_" + pin));
    }

    [Fact]
    public void PanelButtonMovesTheCameraFrameByFrame()
    {
        FirstLaunch();
        var camera = GameObject.Find("Camera").transform;
        // The settings click starts a camera move. After one frame the camera is partway, and
        // after 120 more it is at (10.5, 4.8, 0).
        Engine.Click(GameObject.Find("Button_Settings"));
        Frames(1);
        Assert.InRange(camera.position.x, 0.1f, 10f);
        Frames(120);
        Assert.Equal(10.5f, camera.position.x, 2);
        Assert.Equal(4.8f, camera.position.y, 2);
        Assert.Equal(0f, camera.position.z, 2);
    }

    [Fact]
    public void PlayShowsTheLoadingPicturesInTurnThenTheGame()
    {
        FirstLaunch();
        Engine.Click(GameObject.Find("Play"));
        // One frame loads the loading scene, and the loop then records each change of picture
        // until the game is loaded.
        Frames(1);
        var picture = GameObject.Find("Loading").renderer.material;
        var shown = new System.Collections.Generic.List<string>();
        for (int frame = 0; frame < 1000 && Application.loadedLevel != 2; frame++)
        {
            Engine.Frame();
            if (shown.LastOrDefault() != picture.mainTexture.name) shown.Add(picture.mainTexture.name);
        }
        // Pictures 1 to 11 each show once, in order, before the game scene comes.
        Assert.Equal(Enumerable.Range(1, 11).Select(i => "LoadTex" + i), shown);
        Assert.Equal(2, Application.loadedLevel);
        // One more frame runs the game scene's first frame.
        Frames(1);
        Assert.NotNull(GameObject.Find("GameController"));
    }

    [Fact]
    public void MusicPlaysARandomClipStopsAndPlaysAgain()
    {
        FirstLaunch();
        var mixer = Get<MusicMixer>("Music");
        // With m_autoStart set, the menu's first frames start a clip from the playlist.
        Assert.True(mixer.audio.isPlaying);
        Assert.Contains(mixer.audio.clip, mixer.m_playlist);

        // Stop and Play are static and take effect within a frame.
        MusicMixer.Stop();
        Frames(1);
        Assert.False(mixer.audio.isPlaying);
        MusicMixer.Play();
        Frames(1);
        Assert.True(mixer.audio.isPlaying);
        Assert.Contains(mixer.audio.clip, mixer.m_playlist);

        // when a clip has ended, the playlist goes on with another one
        var played = mixer.audio.clip;
        // 1801 frames run past the end of the 30 s clip at 60 frames a second, and the other of
        // the two clips follows.
        Frames(60 * 30 + 1);
        Assert.True(mixer.audio.isPlaying);
        Assert.NotSame(played, mixer.audio.clip);
    }
}
