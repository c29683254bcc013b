using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a cleared scene, with no saved settings, no input and no round flags.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Scenes = new[] { "Splash", "MainMenu", "LevelSelection", "TheCity" }
            .Concat(Enumerable.Range(4, 7).Select(i => "Level" + i)).ToArray();
        Host.Load("TheCity");
        PlayerPrefs.DeleteAll();
        Host.KeysHeld.Clear();
        Host.Axes.Clear();
        Host.Tilt = Vector3.zero;
        Host.Platform = RuntimePlatform.Android;
        Host.QuitRequested = false;
        CityGameManager.is_game_over = false;
        CityGameManager.checkPoint = 0;
        Pause.isPaused = false;
        GameManager.ResetData();
        GameManager.GAME_QUIT = false;
        GameManager.isLevelCompleted = false;
    }

    protected static T Make<T>(string name = null) where T : Component, new() => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    protected static void Run(float seconds, float step = 0.1f)
    {
        for (float t = 0f; t < seconds - step / 2; t += step) Host.Frame(step);
    }

    /// <summary>A touch in that phase on the button, for one frame.</summary>
    protected static void Touch(GUITexture button, TouchPhase phase)
    {
        var at = button.transform.position;
        Host.Touch(phase, at.x * Screen.width, at.y * Screen.height);
        Host.Frame(0.02f);
    }

    /// <summary>A finger down on the button, then lifted there.</summary>
    protected static void Tap(GUITexture button)
    {
        Touch(button, TouchPhase.Began);
        Touch(button, TouchPhase.Ended);
    }

    /// <summary>A click at a GUI point (y down from the top), for one frame.</summary>
    protected static void ClickGui(float x, float y)
    {
        Host.Click(x, Screen.height - y);
        Host.Frame(0.02f);
    }

    /// <summary>The other collider stays in the trigger for that many seconds, a message each 0.1 s frame.</summary>
    protected static void Stay(GameObject trigger, Collider other, float seconds)
    {
        Host.Frame(0.1f);
        for (float t = 0f; t < seconds - 0.05f; t += 0.1f)
        {
            if (trigger) trigger.SendMessage("OnTriggerStay", other);
            Host.Frame(0.1f);
        }
    }

    /// <summary>What the log prints from now on.</summary>
    protected static StringWriter Capture()
    {
        var log = new StringWriter();
        Console.SetOut(log);
        return log;
    }
}
