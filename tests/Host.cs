using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: each test starts as a fresh launch on empty prefs, and builds its
/// screens as the example does.
/// </summary>
public abstract class Host
{
    protected static readonly string[] SkullFlags = { "FirstRewardSkull_1", "SecondRewardSkull_1", "ThirdRewardSkull_1", "FirstRewardSkull_2", "SecondRewardSkull_2", "ThirdRewardSkull_2" };

    protected Host()
    {
        Relaunch();
        PlayerPrefs.DeleteAll();
    }

    protected static Preferences P { get { return Preferences.Instance; } }
    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>The game quits and starts again: the saved prefs stay, the session's state does not.</summary>
    protected static void Relaunch()
    {
        Engine.Quit();
        Engine.BuildList = Program.BuildList;
        typeof(Preferences).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(GameManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected static T Open<T>(Action<T> setup = null) where T : MonoBehaviour, new()
    {
        T screen = Program.Screen<T>();
        if (setup != null) setup(screen);
        screen.gameObject.SetActive(true);
        return screen;
    }

    protected static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.SetActive(active);
        return child;
    }

    protected static string Output(Action act)
    {
        TextWriter was = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(was);
        }
        return output.ToString();
    }
}
