// Stand-in for the part of Unity that runs the scripts (Unity itself is not rebuilt): scenes
// registered by name and build index, each built by a function that the host hands in, and the
// frame loop with coroutines, trigger contacts and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<string> Scenes = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly List<string> Log = new List<string>();
        public static int Level;
        public static bool Quit;
        internal static int Pending = -1;
        internal static AsyncOperation Loading;
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<(Collider, Collider)> contacts = new List<(Collider, Collider)>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        /// <summary>Starts the program afresh: registers the scenes by build index, with empty saved
        /// state, and plays the first frame of scene 0.</summary>
        public static void Boot(params (string name, Action build)[] scenes)
        {
            Scenes.Clear();
            builders.Clear();
            foreach ((string name, Action build) in scenes)
            {
                Scenes.Add(name);
                builders.Add(build);
            }
            PlayerPrefs.ints.Clear();
            Keys.Clear();
            Log.Clear();
            Time.timeScale = 1;
            Quit = false;
            Load(0);
            Frame();
        }

        /// <summary>Ends the old scene's objects and coroutines; statics and Time.timeScale stay.</summary>
        static void Load(int index)
        {
            Level = index;
            Pending = -1;
            Loading = null;
            Objects = new List<GameObject>();
            routines.Clear();
            contacts.Clear();
            awoken.Clear();
            started.Clear();
            builders[index]();
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f) && !Quit; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.gameObject.activeInHierarchy && awoken.Add(b)) Call(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.gameObject.activeInHierarchy && b.enabled && awoken.Contains(b) && started.Add(b)) Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.gameObject.activeInHierarchy && b.enabled && started.Contains(b)) Call(b, "Update");
            }
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if ((r.wait -= Time.deltaTime) <= 0.0001f) Step(r);
            }
            Contacts();
            if (Loading != null && (Loading.progress += 0.25f) >= 1)
            {
                Loading.isDone = true;
                Pending = Loading.level;
            }
            if (Pending >= 0) Load(Pending);
        }

        public static List<MonoBehaviour> Behaviours() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>Runs the routine up to its next yield: null waits a frame, WaitForSeconds waits in
        /// scaled time.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) =>
            Step(new Routine { owner = owner, steps = steps });

        static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.steps.MoveNext()) return;
            r.wait = (r.steps.Current as WaitForSeconds)?.seconds ?? 0;
            routines.Add(r);
        }

        /// <summary>When the boxes of two active colliders of different root objects start to overlap,
        /// each object's behaviours get OnTriggerEnter(other). A collider takes part once the enabled
        /// behaviours of its object have started.</summary>
        static void Contacts()
        {
            List<Collider> colliders = Objects.Where(o => o.activeInHierarchy && o.GetComponents<MonoBehaviour>().All(b => !b.enabled || started.Contains(b)))
                .SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToList();
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (!ReferenceEquals(Root(colliders[i]), Root(colliders[j])) && Overlap(colliders[i], colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now.Except(contacts).ToList())
            {
                Enter(a, b);
                Enter(b, a);
            }
            contacts = now;
        }

        static Transform Root(Collider c)
        {
            Transform t = c.transform;
            while (t.parent != null) t = t.parent;
            return t;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y
                && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
        }

        static void Enter(Collider self, Collider other)
        {
            foreach (MonoBehaviour b in self.gameObject.GetComponents<MonoBehaviour>())
            {
                if (b.gameObject.activeInHierarchy) Call(b, "OnTriggerEnter", other);
            }
        }
    }
}
