using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scenes on the stand-in engine, keeping what it prints, with a data folder
/// of its own and the config served on this machine.
/// </summary>
public abstract class GameTest
{
    static readonly string configUrl = new Stubs.ConfigServer().url;
    readonly StringWriter printed = new StringWriter();
    protected readonly string saveFile;

    protected GameTest()
    {
        Console.SetOut(printed);
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        saveFile = Application.persistentDataPath + "/SAVEGAME.file";
        Scenes.configUrl = configUrl;
        Scenes.Register();
    }

    protected string Output => printed.ToString();

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Input.buttonHeld = false;
        Engine.Step();
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
        {
            Engine.Step();
        }
    }

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // One frame with the pointer at a place, pressed or not.
    protected static void Frame(float x, float y, bool pressed)
    {
        Scenes.Point(x, y, pressed);
        Engine.Step();
    }

    protected static void Stroke(float x0, float y0, float x1, float y1)
    {
        Frame(x0, y0, true);
        Frame(x1, y1, true);
        Frame(x1, y1, false);
    }

    // Loads "Game" and taps away from the player, so that it has its body 1.5 s later.
    protected static player Started()
    {
        Load("Game");
        Frame(2, 4, true);
        Frame(2, 4, false);
        Run(1.5f);
        return Find<player>("Player");
    }
}
