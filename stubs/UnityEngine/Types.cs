// Stand-in for the Unity engine's value types, services and plain components (UnityEngine): only
// the members these scripts call. PlayerPrefs keeps its values in a plain file, PlayerPrefs.txt in
// the working folder, written by Save and loaded by the first read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int index]
        {
            // Any index other than 0 or 1 reads and writes z; Unity throws for an index outside 0
            // to 2.
            get { return index == 0 ? x : index == 1 ? y : z; }
            set { if (index == 0) x = value; else if (index == 1) y = value; else z = value; }
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float d = way.magnitude;
            if (d <= maxDistanceDelta) return target;
            float k = maxDistanceDelta / d;
            return new Vector3(current.x + way.x * k, current.y + way.y * k, current.z + way.z * k);
        }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public enum KeyCode { None, Escape }

    public enum RuntimePlatform { Android }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class MultilineAttribute : Attribute { }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FileName))
                    {
                        foreach (string[] f in File.ReadAllLines(FileName).Select(l => l.Split('\t')))
                        {
                            values[f[1]] = f[0] == "int" ? (object)int.Parse(f[2]) : f[2];
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
        }

        internal static void Forget() { values = null; }
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// Always Android here, whatever the machine; Unity reports the platform the player runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>
        /// OpenURL and Quit only log a line; in a Unity player OpenURL opens the address and Quit
        /// ends the application.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManager.Load(name, 0f); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame lasts exactly 1/64 second times timeScale; Unity measures deltaTime from real
        /// frame time.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
    }

    public static class WWW
    {
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class AudioSource : Behaviour { }
    public class Rigidbody : Component { }
    public class Camera : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool applyRootMotion;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
    }
}
