using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game runs on one engine, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the start's commands and scenes.</summary>
public abstract class PlayTest
{
    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Play.Run(command);
    }

    protected static void FirstLaunch()
    {
        PlayerPrefs.DeleteAll();
        Play.Launch();
    }

    /// <summary>A player past the tutorial, on the main menu, with what prefs saves.</summary>
    protected static void ToMenu(Action prefs = null)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("ePlayerPref", -1);
        PlayerPrefs.SetInt("TutorialIndex", 1);
        if (prefs != null) prefs();
        Play.Launch();
        Do("wait 3.5");
    }

    protected static void ToRace(string scene, int level = 0, string isRate = "false")
    {
        ToMenu(() =>
        {
            PlayerPrefs.SetInt("LevelNumber" + scene, level);
            PlayerPrefs.SetString("IsRate", isRate);
        });
        Do("click BTN_" + scene.ToUpper(), "wait 0.5", "click BTN_NEXT", "wait 2");
        Assert.Equal(scene, Application.loadedLevelName);
    }

    protected static StringWriter Log()
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        return log;
    }
}
