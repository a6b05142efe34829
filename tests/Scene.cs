using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene, the scripts' Instance fields and PlayerPrefs are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
    // Opens a level as the example builds it, with no GameSettings kept from an earlier test.
    public static void Open(string level)
    {
        // GameSettings outlives level loads, so one left by an earlier test would carry its
        // choices into this one.
        if (GameSettings.Instance)
        {
            UnityEngine.Object.Destroy(GameSettings.Instance.gameObject);
        }
        Application.LoadLevel(level);
        // Zero seconds runs start-up without advancing time.
        Levels.Play(0f);
    }

    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        action();
        Console.SetOut(console);
        return printed.ToString();
    }
}
