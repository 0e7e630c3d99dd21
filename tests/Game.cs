using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example joins it, and reads what it shows and logs.
/// </summary>
public static class Game
{
    public static StringWriter log;

    /// <summary>
    /// A first run: no PlayerPrefs file.
    /// </summary>
    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        Restart();
    }

    /// <summary>
    /// A new run of the program on the PlayerPrefs file: the preferences are read from it again, the
    /// game's singletons and the ad SDK's subscribers start anew, and the main menu opens.
    /// </summary>
    public static void Restart()
    {
        FieldInfo store = typeof(PlayerPrefs).GetField("store", BindingFlags.Static | BindingFlags.NonPublic);
        store.SetValue(null, File.Exists("PlayerPrefs.json") ? JsonSerializer.Deserialize(File.ReadAllText("PlayerPrefs.json"), store.FieldType) : Activator.CreateInstance(store.FieldType));
        foreach (Type type in new[] { typeof(SSGameManager), typeof(SSAdsManager), typeof(SSLevelManager), typeof(SSSoundManager), typeof(SSAsssetManager) })
        {
            type.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
        typeof(MusicController).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        foreach (FieldInfo field in typeof(AdsorbEvents).GetFields())
        {
            field.SetValue(null, null);
        }
        log = new StringWriter();
        Console.SetOut(log);
        Player.Boot();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    public static int Count(string logged)
    {
        return log.ToString().Split(logged).Length - 1;
    }
}
