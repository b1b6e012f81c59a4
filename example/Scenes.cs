/*
 * Builds what the engine needs to run the game. Register adds the menu, loading and game builders
 * as scenes 0, 1 and 2, in that order, and then creates the Resources assets. Each builder creates
 * named objects through Add and then sets their fields through Get, which finds them again by
 * name, so a field can only be set once its object exists. Objects handed to Engine.AddAsset leave
 * the scene and serve as prefabs. Register appends to the engine's lists, so it is called once
 * after each Engine.Reset.
 */
using System;
using UnityEngine;

// What the Unity editor holds for the game: its three scenes, in build order, and the Resources assets.
public static class Scenes
{
    /// <summary>
    /// Each path becomes an empty Texture2D named after the path and stored under it, so tests
    /// compare a shown texture with Resources.Load by identity.
    /// </summary>
    public static readonly string[] Textures =
    {
        "Music_ON", "Music_OFF", "Pin_Music_ON", "Pin_Music_OFF", "Button_Fingers", "Button_Fingers_Pressed",
        "Button_Acel", "Button_Acel_Pressed", "yes", "no", "Button_Settings", "Button_Settings_Pressed",
        "PauseEndLevel/Pause_Button", "PauseEndLevel/Pause_Button_Pressed", "PauseEndLevel/Restart_Button_Pressed",
        "PauseEndLevel/Pause_Graphics/Help_Button", "PauseEndLevel/Pause_Graphics/Help_Button_Pressed",
        "Hints/Hint2", "PopUps/Bonus1", "PopUps/Bonus2",
    };

    public static void Register()
    {
        // The menu is index 0, the scene LoadLevel(0) builds. The Play button's lvl 1 picks the
        // loading scene, and Program waits for loadedLevel 2, the game.
        Engine.AddScene("menu", Menu);
        Engine.AddScene("loading", LoadingScreen);
        Engine.AddScene("game", Game);
        Assets();
    }

    public static GameObject Add(string name, params Type[] components)
    {
        var created = new GameObject(name);
        foreach (var component in components) created.AddComponent(component);
        return created;
    }

    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent(typeof(T)) as T;

    public static void Menu()
    {
        Add("Controller_Create", typeof(Controller_Create));
        Add("Camera", typeof(Camera), typeof(Camera_move));
        Add("Music_Icon", typeof(Renderer), typeof(Music_Icon));
        // Pins 1 to 5 each carry their own level, and the menu test expects a click on pin 3 to
        // give a music level of 3/5.
        for (int level = 1; level <= 5; level++)
            ((Pin_Music_Control)Add("Pin_Music_" + level, typeof(Renderer), typeof(Pin_Music_Control)).GetComponent(typeof(Pin_Music_Control))).level = level;
        foreach (var counter in new[] { "Meters_counter", "Coins_counter", "Meters_counter_best", "Coins_counter_best" })
            Add(counter, typeof(NumbersCTRL));
        Add("Button_Fingers", typeof(Renderer), typeof(Button_Fingers_Pressed));
        Add("Button_Acel", typeof(Renderer), typeof(Button_Acel_Pressed));
        Add("Button_Yes", typeof(Renderer), typeof(Button_Yes_Pressed));
        Add("Button_No", typeof(Renderer), typeof(Button_no_Pressed));
        Add("Button_Settings", typeof(Renderer), typeof(Button_Settings_Pressed), typeof(Camera_relative_position));
        Get<Camera_relative_position>("Button_Settings").x = 1;
        Add("Play", typeof(Load_lvl));
        Get<Load_lvl>("Play").lvl = 1;
        Add("Music", typeof(MusicMixer));
        Get<MusicMixer>("Music").m_autoStart = true;
        // These are two 30-second clips. At the engine's 60 frames a second, each one ends after
        // 1800 frames, which the music test waits out.
        Get<MusicMixer>("Music").m_playlist = new[] { new AudioClip { name = "Music1", length = 30 }, new AudioClip { name = "Music2", length = 30 } };
    }

    public static void LoadingScreen()
    {
        Add("Loading", typeof(Renderer), typeof(Loading));
        // LoadTex1 to LoadTex11 are public fields, set by reflection to textures named after them;
        // the loading test expects them to be shown in that order.
        for (int i = 1; i <= 11; i++)
            typeof(Loading).GetField("LoadTex" + i).SetValue(Get<Loading>("Loading"), new Texture2D { name = "LoadTex" + i });
    }

    public static void Game()
    {
        Add("GameController", typeof(GameController));
        Add("Player", typeof(HealthPlayer), typeof(CharacterDriver));
        Add("Main Camera", typeof(Camera), typeof(Camera_Trigger), typeof(CameraScaling)).transform.position = new Vector3(0, 10, 0);
        Add("Terrain", typeof(TerrainOperator), typeof(DataBase));
        // Add assigns neither reference, so the terrain's two components on one object are wired
        // to each other here.
        Get<TerrainOperator>("Terrain").databaseObject = Get<DataBase>("Terrain");
        Get<DataBase>("Terrain").@operator = Get<TerrainOperator>("Terrain");
        foreach (var counter in new[] { "Meters", "MetersAchi", "Coins", "CoinsAchi" })
            Add(counter, typeof(NumbersCTRLonGUI));
        Add("RecordLinePref");
        Add("Pause_Button", typeof(GUITexture), typeof(Pause_Start));
    }

    public static void Assets()
    {
        Engine.AddAsset("Controller_Prefab", Add("Controller_Prefab", typeof(Controller_script), typeof(popUpCreator), typeof(popUpBonusCreator)));
        var pauseScreen = Add("Pause_Screen");
        // Children are parented before AddAsset, so Unlink takes the whole tree out of the scene
        // and a clone copies the children too.
        Add("Preview_Button", typeof(GUITexture), typeof(Preview_Button)).transform.parent = pauseScreen.transform;
        Add("Restart_Button", typeof(GUITexture), typeof(Restart_Level_Script)).transform.parent = pauseScreen.transform;
        Add("Help_Button", typeof(GUITexture), typeof(Help_Button)).transform.parent = pauseScreen.transform;
        Add("Mute_UnMute", typeof(GUITexture), typeof(Mute_UnMute)).transform.parent = pauseScreen.transform;
        Engine.AddAsset("Pause_Screen", pauseScreen);
        Engine.AddAsset("Pause_Button", Add("Pause_Button", typeof(GUITexture), typeof(Pause_Start)));
        Engine.AddAsset("Hint", Add("Hint", typeof(GUITexture)));
        Engine.AddAsset("PopUp", Add("PopUp", typeof(GUITexture)));
        Engine.AddAsset("Train/Train", Add("Train", typeof(RunningTrane), typeof(UpDown)));
        Engine.AddAsset("Car/Car", Add("Car", typeof(RunningTrane), typeof(UpDown)));
        foreach (var path in Textures)
            Engine.AddAsset(path, new Texture2D { name = path });
        for (int number = 1; number <= 56; number++)
            Engine.AddAsset("PopUps/Achievement" + number, new Texture2D { name = "PopUps/Achievement" + number });
        Engine.AddAsset("Sounds/Click1", new AudioClip { name = "Click1", length = 0.5f });
        Engine.AddAsset("Sounds/Click2", new AudioClip { name = "Click2", length = 0.5f });
    }
}
