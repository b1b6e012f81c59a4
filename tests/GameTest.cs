/*
 * Base of the game and menu tests, each of which starts from Engine.Reset with the example's
 * scenes registered again. Load asks for a level and runs two frames, so the scene is both built
 * and started. FirstLaunch does this for the menu after deleting all PlayerPrefs, and StartGame
 * goes on to the game. Relaunch rebuilds the world without touching PlayerPrefs, to check what a
 * new launch reads back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine is static: one test at a time, each in a new world with the example's scenes and assets.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    // Built at the end of the first frame, started in the second.
    protected static void Load(int level)
    {
        Application.LoadLevel(level);
        Frames(2);
    }

    protected static void FirstLaunch()
    {
        PlayerPrefs.DeleteAll();
        Load(0);
    }

    protected static void StartGame()
    {
        FirstLaunch();
        Load(2);
    }

    protected static void Relaunch()
    {
        Engine.Reset();
        Scenes.Register();
        Load(0);
    }

    protected static T Get<T>(string name) where T : Component => Scenes.Get<T>(name);

    protected static Controller_script Controller => Get<Controller_script>("Controller");

    protected static HealthPlayer Health => Get<HealthPlayer>("Player");

    protected static Texture Shown(string name) => GameObject.Find(name).renderer.material.mainTexture;

    protected static Object Asset(string path) => Resources.Load(path);

    /// <summary>
    /// Returns the textures of all GUITextures named PopUp in the scene, which are the pop-ups
    /// shown at this moment.
    /// </summary>
    protected static Texture[] PopUps() =>
        Object.FindObjectsOfType(typeof(GUITexture)).Cast<GUITexture>().Where(g => g.gameObject.name == "PopUp").Select(g => g.texture).ToArray();

    protected static string Output(Action action, bool errors = false)
    {
        var writer = new StringWriter();
        var previous = errors ? Console.Error : Console.Out;
        if (errors) Console.SetError(writer); else Console.SetOut(writer);
        // The previous writer is put back even when the action throws, so a failed assertion
        // inside still leaves the console as it was.
        try { action(); }
        finally { if (errors) Console.SetError(previous); else Console.SetOut(previous); }
        return writer.ToString();
    }
}
