// Stand-in for the Unity engine's modules that these scripts use: UI, Events, SceneManagement, AI
// (NavMeshAgent) and the Advertisements namespace. Only the members the scripts call.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        public bool IsInteractable() { return interactable; }
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>
    /// A load is done in the next frame: the objects of the scene before it are destroyed and the new
    /// scene becomes the active one. An async load reports 0.9 for one frame first.
    /// </summary>
    public static class SceneManager
    {
        static Scene? active;
        static AsyncOperation pending;
        static Scene next;

        public static void LoadScene(string sceneName) { Load(sceneName, 0.9f); }
        public static void LoadScene(int sceneBuildIndex) { Load(Engine.BuildList[sceneBuildIndex], 0.9f); }

        public static Scene GetActiveScene()
        {
            return active ?? new Scene { name = Engine.BuildList.Length > 0 ? Engine.BuildList[0] : "", buildIndex = 0 };
        }

        internal static AsyncOperation Load(string name, float progress)
        {
            next = new Scene { name = name, buildIndex = Array.IndexOf(Engine.BuildList, name) };
            pending = new AsyncOperation { progress = progress };
            return pending;
        }

        internal static void Advance()
        {
            if (pending == null) return;
            if (pending.progress < 0.9f)
            {
                pending.progress = 0.9f;
                return;
            }
            Engine.doomed.AddRange(Engine.objects);
            Engine.DestroyDoomed();
            active = next;
            pending.progress = 1;
            pending.isDone = true;
            pending = null;
        }

        internal static void Reset()
        {
            active = null;
            pending = null;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Each frame the agent moves straight toward its destination at its speed. A new destination's
    /// path is pending until the agent's next update; till then remainingDistance keeps its old value.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        bool hasPath;
        Vector3 destination;

        public float remainingDistance { get; private set; }
        public bool pathPending { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            pathPending = true;
            return true;
        }

        void Update()
        {
            if (!hasPath) return;
            pathPending = false;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            remainingDistance = (destination - transform.position).magnitude;
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>ShopManager only names this namespace; a namespace needs a type to be named.</summary>
    public static class Advertisement { }
}
