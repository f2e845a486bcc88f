// Stand-in for the Unity engine: the small loop that the host and the tests drive. It builds a
// scene, runs fixed frames, delivers named contacts and key presses, and loads scenes; no physics,
// no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The running scene's objects in the order they were made; prefabs are taken out.
        public static List<GameObject> Objects = new List<GameObject>();
        // Builds the scene of the given name; the host sets it.
        public static Action<string> Build;
        public static bool QuitAsked;
        internal static string sceneToLoad;
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        // Scaled seconds since the run began.
        static double clock;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<GameObject, double> destroys = new Dictionary<GameObject, double>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
        }

        // Destroys every object of the scene and builds the named one; statics carry over.
        public static void Load(string scene)
        {
            foreach (GameObject go in Objects.ToArray()) Remove(go);
            routines.Clear();
            destroys.Clear();
            keysPressed.Clear();
            sceneToLoad = null;
            QuitAsked = false;
            Build(scene);
            Console.WriteLine("scene " + scene);
        }

        // Takes an object and its children out of the scene, to serve as a prefab.
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject o in Family(go)) Objects.Remove(o);
            return go;
        }

        public static void Press(KeyCode key) { keysPressed.Add(key); }

        // Start for scripts not yet started, Update, timers and coroutines, then the destroys
        // that are due and a pending scene load.
        public static void Frame()
        {
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            foreach (MonoBehaviour script in Scripts())
                if (!script.started && Running(script))
                {
                    script.started = true;
                    Send(script, "Start");
                }
            foreach (MonoBehaviour script in Scripts())
                if (script.started && Running(script)) Send(script, "Update");
            clock += Time.deltaTime;
            foreach (Routine r in routines.ToArray())
                if (r.due <= clock + 1e-6 && routines.Contains(r)) Step(r);
            foreach (KeyValuePair<GameObject, double> d in destroys.Where(d => d.Value <= clock + 1e-6).ToArray())
            {
                destroys.Remove(d.Key);
                Remove(d.Key);
            }
            keysDown.Clear();
            if (sceneToLoad != null) Load(sceneToLoad);
        }

        // Each side's scripts, and those of the body (Rigidbody2D) that it is part of, get
        // OnTriggerEnter2D with the other's collider, the sides in the order named.
        public static bool Touch(GameObject a, GameObject b)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
            if (colliderA == null || colliderB == null) return false;
            Trigger(a, colliderB);
            Trigger(b, colliderA);
            return true;
        }

        static void Trigger(GameObject go, Collider2D other)
        {
            Transform body = go.transform;
            while (body.parent != null && body.GetComponent<Rigidbody2D>() == null) body = body.parent;
            foreach (GameObject o in new[] { go, body.gameObject }.Distinct())
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToArray())
                    Send(script, "OnTriggerEnter2D", other);
        }

        internal static void DestroyLater(GameObject go, float t)
        {
            double due = clock + t;
            destroys[go] = destroys.TryGetValue(go, out double earlier) ? Math.Min(earlier, due) : due;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        // Runs a routine to its next yield; a WaitForSeconds counts scaled time.
        static void Step(Routine r)
        {
            if (!r.steps.MoveNext()) routines.Remove(r);
            else r.due = clock + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0f);
        }

        // Unity's messages are private methods, called by name.
        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static MonoBehaviour[] Scripts() => Objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        static bool Running(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

        static GameObject[] Family(GameObject go) => new[] { go }.Concat(go.transform.children.SelectMany(c => Family(c.gameObject))).ToArray();

        // Takes the object and its children out of the scene; their started scripts get OnDestroy
        // (in Unity, only what has been active gets it) and their coroutines and timers stop.
        static void Remove(GameObject go)
        {
            foreach (GameObject o in Family(go))
            {
                if (!Objects.Remove(o)) continue;
                routines.RemoveAll(r => r.owner.gameObject == o);
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().Where(s => s.started).ToArray()) Send(script, "OnDestroy");
            }
        }
    }
}
