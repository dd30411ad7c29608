// The start: does the host's part that the engine does for a scene. It gives the build list, builds
// the title screen, taps to play and, when the main menu is loaded, builds it and shows its labels.
// PlayerPrefs.txt in the working folder holds the saved prefs; without it, this is a first launch.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static readonly string[] BuildList = { "TaptoPlay", "MainMenu", "LevelSelect", "GunSelection", "SquadSelection", "BusSelection", "Inventry", "Shop", "new ligh01" };

    /// <summary>
    /// Builds a screen as its scene holds it: its object stays inactive while each object or
    /// component that the script names gets an object of its own (a GameObject one inactive, as a
    /// panel is); the caller sets what else it needs and makes it active.
    /// </summary>
    public static T Screen<T>() where T : MonoBehaviour, new()
    {
        GameObject root = new GameObject(typeof(T).Name);
        root.SetActive(false);
        T script = root.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            bool isObject = f.FieldType == typeof(GameObject);
            if (f.GetValue(script) != null || !isObject && !typeof(Component).IsAssignableFrom(f.FieldType)) continue;
            GameObject child = new GameObject(f.Name);
            child.transform.parent = root.transform;
            child.SetActive(!isObject);
            f.SetValue(script, isObject ? child : f.FieldType == typeof(Transform) ? child.transform : Add(child, f.FieldType));
        }
        return script;
    }

    public static object Add(GameObject target, Type component)
    {
        return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(component).Invoke(target, null);
    }

    public static void Main()
    {
        Engine.BuildList = BuildList;
        TaptoPlayScript title = Screen<TaptoPlayScript>();
        title.gameObject.SetActive(true);
        Engine.Run(0);
        Console.WriteLine("Privacy panel shown: " + title.privacyPanl.activeSelf);
        title.LoadMenuScene();
        Engine.Run(0);
        string scene = SceneManager.GetActiveScene().name;
        Console.WriteLine("Scene loaded: " + scene);
        Console.WriteLine("Fuel " + Preferences.Instance.Fuel + ", gold " + Preferences.Instance.Gold + ", money " + Preferences.Instance.Money);
        if (scene == "MainMenu")
        {
            MainMenu menu = Screen<MainMenu>();
            menu.gameObject.SetActive(true);
            Engine.Run(0.1f);
            Console.WriteLine("Main menu labels: gold " + menu.gold.text + ", money " + menu.money.text + ", phone " + menu.teleomText.text + ", fuel " + menu.fuelTExt.text);
        }
        Engine.Quit();
    }
}
