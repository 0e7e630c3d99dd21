// The example's player loop, doing Unity's part for the scripts in src/: it runs the frames and
// replaces the scene after a frame in which a script called Application.LoadLevel.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
    public static string sceneName;
    private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    /// <summary>
    /// Starts a run as the game would: no object of an earlier scene is left, scene 0 is built and
    /// its first frame runs.
    /// </summary>
    public static void Boot()
    {
        GameObject.scene.Clear();
        started.Clear();
        Application.quitRequested = false;
        Load(0);
        Step();
    }

    /// <summary>
    /// Runs a frame and, when it loaded a scene, the new scene's first frame too.
    /// </summary>
    public static void Step()
    {
        while (Frame())
        {
        }
    }

    /// <summary>
    /// Start once on each component of the active objects not yet started, in scene order, then
    /// Update on each, then LeanTween; the mouse's button flags hold for this frame only. Tells
    /// whether the scene was replaced after it.
    /// </summary>
    public static bool Frame()
    {
        foreach (MonoBehaviour behaviour in Behaviours())
        {
            if (Live(behaviour) && started.Add(behaviour))
            {
                Call(behaviour, "Start");
            }
        }
        foreach (MonoBehaviour behaviour in Behaviours())
        {
            if (Live(behaviour) && started.Contains(behaviour))
            {
                Call(behaviour, "Update");
            }
        }
        LeanTween.update(Time.deltaTime);
        Input.mouseDown = false;
        Input.mouseUp = false;

        if (Application.levelToLoad == null)
        {
            return false;
        }
        Load(Application.levelToLoad);
        return true;
    }

    /// <summary>
    /// Replaces the scene: the objects not kept by DontDestroyOnLoad go and the new scene is built.
    /// </summary>
    public static void Load(object level)
    {
        Application.levelToLoad = null;
        GameObject.scene.RemoveAll(gameObject => !gameObject.keptOnLoad);
        if (level.Equals(0))
        {
            Scenes.MainMenu();
        }
        else if (level.Equals(1))
        {
            Scenes.LevelSelect();
        }
        else
        {
            Scenes.Level(int.Parse(((string)level).Substring("level".Length)));
        }
    }

    private static List<MonoBehaviour> Behaviours()
    {
        return GameObject.scene.Where(gameObject => gameObject.activeInHierarchy).SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>()).ToList();
    }

    private static bool Live(MonoBehaviour behaviour)
    {
        return GameObject.scene.Contains(behaviour.gameObject) && behaviour.gameObject.activeInHierarchy;
    }

    private static void Call(MonoBehaviour behaviour, string message)
    {
        MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null);
        method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
