using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh run of the game, on its own prefs file, and reads what it prints.
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
        Engine.Quit();
        File.Delete(PlayerPrefs.path);
        Screen.currentResolution = new Resolution { width = 1280, height = 720 };
        Console.SetOut(output);
    }

    // Launches the menu as example/ does.
    protected static Menu Launch()
    {
        Program.scene = new Menu();
        Program.Command("");
        return (Menu)Program.scene;
    }

    protected static Menu Relaunch()
    {
        Engine.Quit();
        return Launch();
    }

    protected static Level Play(int number)
    {
        Program.Command("play " + number);
        return (Level)Program.scene;
    }

    // Takes what was printed since the last call.
    protected string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }
}
