// Stand-in for the Unity engine's object model (UnityEngine): not the engine, only a plain model of
// the members these scripts call, run in the engine's order of calls. OnEnable runs when a
// behaviour's object becomes active, Start once before its first Update, Update every frame, then
// due Invoke calls and coroutine steps, then the objects destroyed in that frame go (OnDestroy).
// Engine is the host's side: the build list, the keys held down, and Run, which plays frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 64;
        /// <summary>Scene names in build order, as the build settings list them.</summary>
        public static string[] BuildList = new string[0];
        public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Waiter> waiting = new List<Waiter>();
        internal static double now;
        static long frame;

        class Waiter
        {
            public Behaviour owner;
            public Func<bool> ready;
            public Action run;
        }

        /// <summary>Advances the clock by the seconds given, frame by frame (one frame at least).</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++)
            {
                frame++;
                now += Time.deltaTime;
                SceneManager.Advance();
                List<Behaviour> live = objects.SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.Running).ToList();
                foreach (Behaviour b in live.Where(b => !b.started))
                {
                    b.started = true;
                    b.Send("Start");
                }
                foreach (Behaviour b in live.Where(b => b.Running))
                {
                    b.Send("Update");
                }
                foreach (Waiter w in waiting.ToArray())
                {
                    if (w.owner.destroyed || w.ready())
                    {
                        waiting.Remove(w);
                        if (!w.owner.destroyed) w.run();
                    }
                }
                DestroyDoomed();
            }
        }

        /// <summary>The application quits: every object is destroyed and PlayerPrefs is written, to be read again at the next launch.</summary>
        public static void Quit()
        {
            doomed.AddRange(objects);
            DestroyDoomed();
            waiting.Clear();
            KeysHeld.Clear();
            SceneManager.Reset();
            PlayerPrefs.Save();
            PlayerPrefs.Forget();
        }

        internal static void Later(Behaviour owner, Func<bool> ready, Action run)
        {
            waiting.Add(new Waiter { owner = owner, ready = ready, run = run });
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            object wait = routine.Current;
            Func<bool> ready;
            if (wait is WaitForSeconds)
            {
                double due = now + ((WaitForSeconds)wait).seconds;
                ready = () => now >= due;
            }
            else if (wait is AsyncOperation)
            {
                ready = () => ((AsyncOperation)wait).isDone;
            }
            else
            {
                long from = frame;
                ready = () => frame > from;
            }
            Later(owner, ready, () => Step(owner, routine));
        }

        internal static void DestroyDoomed()
        {
            foreach (Object o in doomed.ToArray()) Kill(o);
            doomed.Clear();
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            GameObject g = o as GameObject;
            if (g != null)
            {
                g.transform.parent = null;
                foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
                foreach (Component c in g.components.Skip(1).ToArray()) Kill(c);
                objects.Remove(g);
            }
            else
            {
                Component c = (Component)o;
                // Only OnDestroy is sent here; Unity also sends OnDisable first to a destroyed
                // behaviour that was enabled on an active object.
                if (c is Behaviour) ((Behaviour)c).Send("OnDestroy");
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>The object goes at the end of the frame, as in the engine.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.doomed.Add(obj);
        }

        /// <summary>As in the engine, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Propagate(value);
        }

        void Propagate(bool on)
        {
            foreach (Behaviour b in components.OfType<Behaviour>().Where(b => b.enabled).ToArray())
            {
                b.Send(on ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.active) child.gameObject.Propagate(on);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unlike Unity, which calls Awake on a new component of an active object before OnEnable,
        /// this stub never sends Awake; only OnEnable goes out.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour && activeInHierarchy) (c as Behaviour).Send("OnEnable");
            return c;
        }

        /// <summary>
        /// A name that no behaviour on the object defines is skipped in silence here, while Unity's
        /// SendMessage by default logs an error when no receiver has the method.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Behaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Send(methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool started;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool Running { get { return on && !destroyed && gameObject.activeInHierarchy; } }

        /// <summary>Calls a message by name, private ones included; what it throws is logged and play goes on.</summary>
        internal void Send(string message)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                m.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            double due = Engine.now + time;
            Engine.Later(this, () => Engine.now >= due, () => Send(methodName));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return up; }
            // Changing the parent here keeps localPosition, so the world position moves with the
            // new parent; Unity's parent setter keeps the world position and changes the local
            // one.
            set
            {
                if (up != null) up.children.Remove(this);
                up = value;
                if (up != null) up.children.Add(this);
            }
        }

        public Vector3 position
        {
            // World position is the sum of the local positions up the chain, ignoring rotation and
            // scale, which Unity applies at each parent.
            get { return up == null ? localPosition : up.position + localPosition; }
            set { localPosition = up == null ? value : value - up.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string n)
        {
            // Only a direct child's exact name matches; Unity's Find also takes a path of names
            // split by '/'.
            return children.FirstOrDefault(c => c.gameObject.name == n);
        }
    }
}
