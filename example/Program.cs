// The example's start: boots the game at the main menu and takes typed commands, one a line.
// After each it prints the scene's name and each active Text as `name: text`.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Printed for a first word that no case knows, and also when a known word's guard fails, such
    /// as click with no method, wait with a non-number, or score and finish outside a level.
    /// </summary>
    private const string Usage = "commands: click METHOD | drag DX | wait SECONDS | score N | finish | ad EVENT [ARG] | quit (score and finish in a level only)";

    public static void Main()
    {
        Player.Boot();
        Print();
        string line;
        // The loop ends once a command has asked to quit, or at end of input, when ReadLine gives
        // null.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Command(line);
            // After a quit nothing is printed, so the last output is that command's own.
            if (!Application.quitRequested)
            {
                Print();
            }
        }
    }

    public static void Command(string line)
    {
        // Runs of spaces are dropped, so "wait   2" gives the words wait and 2; an empty line
        // gives no words, FirstOrDefault gives null and the usage is printed.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1] : null;
        float number;
        // TryParse fails on a missing argument, so drag and wait without a number fall to the
        // usage; the invariant culture always reads a dot as the decimal point.
        bool numeric = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        switch (words.FirstOrDefault())
        {
            case "click" when argument != null:
                Click(argument);
                break;
            case "drag" when numeric:
                // Press, move, release: a frame each.
                Input.mouseDown = true;
                Player.Step();
                // The drag moves the mouse along x only, by the typed amount, between the press
                // frame and the release frame.
                Input.mousePosition = Input.mousePosition + new Vector3(number, 0f);
                Player.Step();
                Input.mouseUp = true;
                Player.Step();
                break;
            case "wait" when numeric:
                // With deltaTime at 1/60, "wait 0.5" gives 0.5 / (1/60), rounded to 30, and so 30
                // frames; a wait shorter than half a frame runs none.
                for (int frame = 0; frame < Math.Round(number / Time.deltaTime); ++frame)
                {
                    Player.Step();
                }
                break;
            // The score is written straight into the level's game manager, and one frame runs so
            // that the scripts see it.
            case "score" when long.TryParse(argument, out long score) && Player.sceneName.StartsWith("level"):
                JMFUtils.gm.score = score;
                Player.Step();
                break;
            case "finish" when Player.sceneName.StartsWith("level"):
                // Searched in the whole scene list rather than with GameObject.Find, because
                // LevelComplete starts inactive and Find skips inactive objects.
                GameObject.scene.First(gameObject => gameObject.name == "LevelComplete").SetActive(true);
                Player.Step();
                break;
            case "ad" when argument != null:
                // With no third word the event gets an empty string, or 0 for a numeric event.
                RaiseAdEvent(argument, words.Length > 2 ? words[2] : "");
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    /// <summary>
    /// Calls a public method of the scene's scripts, as a UI button's On Click does.
    /// </summary>
    private static void Click(string methodName)
    {
        // Active objects are searched in scene order, and only the first public method found is
        // called.
        foreach (GameObject gameObject in GameObject.scene.Where(gameObject => gameObject.activeInHierarchy).ToList())
        {
            foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
            {
                // Only public instance methods with no parameters match, as a button's On Click
                // would call them.
                MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, null, new Type[0], null);
                if (method != null)
                {
                    // DoNotWrapExceptions lets a script's own exception surface as it is rather
                    // than inside a TargetInvocationException.
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    // One frame follows the call, so that a LoadLevel it asks for is carried out
                    // before the scene is printed.
                    Player.Step();
                    return;
                }
            }
        }
        Console.WriteLine("no script in " + Player.sceneName + " has a public method " + methodName);
    }

    /// <summary>
    /// Plays the ad network: raises an AdsorbEvents event, named in full or without "adsorbOn".
    /// </summary>
    private static void RaiseAdEvent(string eventName, string argument)
    {
        // The exact field name is tried first, then with the prefix added: "ad
        // SuccessRewardGranted" finds adsorbOnSuccessRewardGranted.
        FieldInfo field = typeof(AdsorbEvents).GetField(eventName) ?? typeof(AdsorbEvents).GetField("adsorbOn" + eventName);
        if (field == null)
        {
            Console.WriteLine("no ad event " + eventName + "; they are: " + string.Join(", ", typeof(AdsorbEvents).GetFields().Select(f => f.Name)));
            return;
        }
        object handlers = field.GetValue(null);
        // Of the shown events, only adsorbOnVirtualCurrencyGranted takes an int.
        if (field.FieldType == typeof(Action<int>))
        {
            // An argument that is missing or not a whole number leaves the amount at 0.
            int.TryParse(argument, out int amount);
            ((Action<int>)handlers)?.Invoke(amount);
        }
        else
        {
            ((Action<string>)handlers)?.Invoke(argument);
        }
        // A frame runs even when the event has no subscribers.
        Player.Step();
    }

    public static void Print()
    {
        Console.WriteLine("[" + Player.sceneName + "]");
        // Texts under an inactive parent are skipped too, since activeInHierarchy checks each
        // ancestor; the LevelComplete texts stay hidden until it is set active.
        foreach (GameObject gameObject in GameObject.scene.Where(gameObject => gameObject.activeInHierarchy))
        {
            Text text = gameObject.GetComponent<Text>();
            if (text != null)
            {
                // Newlines are written as \n so that each Text stays on one output line.
                Console.WriteLine(gameObject.name + ": " + text.text.Replace("\n", "\\n"));
            }
        }
    }
}
