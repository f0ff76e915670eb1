// The stand-in's own part, not Unity's API: what the engine itself does around the scripts (scenes
// registered by name, frames, invokes, messages, triggers and the log), for the example and the
// tests to play the engine with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static readonly List<string> Log = new List<string>();
        public static int Errors;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour target, string method, decimal at, float repeat)> invokes = new List<(MonoBehaviour, string, decimal, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // Seconds as decimals of the floats' own 7 digits, so that 25 frames of 0.02 s make 0.5 s.
        static decimal now;
        static bool building;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Empties the scene, time, invokes, PlayerPrefs and the log.</summary>
        public static void Reset()
        {
            ClearScene();
            now = 0;
            Time.time = 0;
            Time.timeScale = 1;
            pendingLevel = null;
            PlayerPrefs.DeleteAll();
            Log.Clear();
            Errors = 0;
        }

        /// <summary>Runs frames of FrameTime real seconds (at least one) for the given time.</summary>
        public static void Run(float seconds)
        {
            // Unlike Unity's frames, which last as long as they take, each frame here advances
            // exactly FrameTime scaled by timeScale. For example, Run(0.5f) gives Math.Round(25) =
            // 25 frames, and Run(0) still runs one.
            for (int i = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i > 0; i--) Frame();
        }

        public static void Enter(GameObject zone, GameObject other) => Trigger(zone, other, "OnTriggerEnter");
        public static void Exit(GameObject zone, GameObject other) => Trigger(zone, other, "OnTriggerExit");

        /// <summary>An object by name or "Parent/Child" path, active ones first, inactive ones too.</summary>
        public static GameObject Find(string path) => Find(path, true) ?? Find(path, false);

        static void Trigger(GameObject zone, GameObject other, string message)
        {
            // Unlike Unity, no physics decides contact. The message reaches the zone whenever both
            // objects are active in the hierarchy, the zone needs no collider, and a Collider is
            // added to the other object if it lacks one. Unity sends trigger messages only between
            // colliders, one of them a trigger, with a Rigidbody involved.
            var collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
            if (zone.activeInHierarchy && other.activeInHierarchy) Deliver(zone, message, collider);
        }

        static void Frame()
        {
            if (pendingLevel != null) LoadNow(pendingLevel);
            Time.deltaTime = FrameTime * Time.timeScale;
            now += (decimal)Time.deltaTime;
            Time.time = (float)now;
            var all = objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList();
            foreach (var b in all.Where(b => b.isActiveAndEnabled && !b.started))
            {
                b.started = true;
                Call(b, "Start", false);
            }
            foreach (var b in all.Where(b => b.started && b.isActiveAndEnabled)) Call(b, "Update", false);
            foreach (var due in invokes.Where(i => i.at <= now).OrderBy(i => i.at).ToList())
            {
                invokes.Remove(due);
                if (!due.target) continue;
                if (due.repeat >= 0) invokes.Add((due.target, due.method, due.at + (decimal)Math.Max(due.repeat, FrameTime), due.repeat));
                Call(due.target, due.method, true);
            }
            foreach (var b in all.Where(b => b.started && b.isActiveAndEnabled)) Call(b, "LateUpdate", false);
            foreach (var camera in all.OfType<Camera>().Where(c => c.isActiveAndEnabled)) camera.Render();
        }

        static void LoadNow(string name)
        {
            pendingLevel = null;
            ClearScene();
            if (!scenes.TryGetValue(name, out var build))
            {
                Write($"Scene '{name}' couldn't be loaded", true);
                return;
            }
            building = true;
            try { build(); }
            finally { building = false; }
            Application.loadedLevelName = name;
            Console.WriteLine($"-- scene {name} loaded --");
            foreach (var root in Roots()) Refresh(root, new HashSet<Behaviour>());
        }

        static void ClearScene()
        {
            foreach (var root in Roots()) Destroy(root);
            invokes.Clear();
        }

        internal static List<GameObject> Roots() => objects.Where(o => o.transform.parent is null).ToList();

        internal static IEnumerable<GameObject> Subtree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

        internal static List<Behaviour> Behaviours(GameObject go) => Subtree(go).SelectMany(o => o.components.OfType<Behaviour>()).ToList();

        /// <summary>Awake for what is newly active, then OnEnable or OnDisable for what changed.</summary>
        internal static void Refresh(GameObject root, HashSet<Behaviour> before, Behaviour only = null)
        {
            if (building) return;
            foreach (var b in only != null ? new List<Behaviour> { only } : Behaviours(root))
            {
                if (b.destroyed) continue;
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake", false);
                }
                bool on = b.isActiveAndEnabled;
                if (on && !before.Contains(b)) Call(b, "OnEnable", false);
                else if (!on && before.Contains(b)) Call(b, "OnDisable", false);
            }
        }

        internal static void Destroy(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var b in Behaviours(go))
            {
                if (b.isActiveAndEnabled) Call(b, "OnDisable", false);
                if (b.awoken) Call(b, "OnDestroy", false);
            }
            foreach (var o in Subtree(go).ToList())
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
            go.transform.parent?.children.Remove(go.transform);
        }

        internal static GameObject Find(string path, bool activeOnly)
        {
            // Unlike Unity's GameObject.Find, which returns active objects only, the public Find
            // above falls back to inactive objects when no active one matches the path.
            string[] parts = path.Split('/');
            return objects.FirstOrDefault(o => (!activeOnly || o.activeInHierarchy) && PathIs(o.transform, parts));
        }

        static bool PathIs(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (i == 0 && parts[0] == "") return t is null;
                if (t is null || t.gameObject.name != parts[i]) return false;
                t = t.parent;
            }
            return true;
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat) =>
            invokes.Add((target, method, now + (decimal)time, repeat));

        static void Call(Behaviour b, string name, bool invoked)
        {
            var key = (b.GetType(), name);
            if (!messages.TryGetValue(key, out var m))
                messages[key] = m = b.GetType().GetMethod(name, Flags, null, Type.EmptyTypes, null);
            if (m != null) Execute(b, m, null);
            else if (invoked) Write($"Trying to Invoke method: {b.GetType().Name}.{name} couldn't be called.", true);
        }

        internal static void SendMessage(GameObject go, string name, object value)
        {
            if (!Deliver(go, name, value)) Write($"SendMessage {name} has no receiver!", true);
        }

        /// <summary>Calls the method on each script of the object, the overload taking the value first.</summary>
        internal static bool Deliver(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (var script in go.components.OfType<MonoBehaviour>().ToList())
            {
                var named = script.GetType().GetMethods(Flags).Where(m => m.Name == name).ToList();
                var method = named.FirstOrDefault(m => value != null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                    ?? named.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (method == null) continue;
                any = true;
                Execute(script, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            return any;
        }

        // An exception in a script is logged as an error and play goes on, as in the engine.
        internal static void Execute(object target, MethodInfo method, object[] args)
        {
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                var x = e.InnerException;
                Write($"{x.GetType().Name}: {x.Message}\n{x.StackTrace}", true);
            }
        }

        internal static void Write(string message, bool error)
        {
            if (error) Errors++;
            Log.Add(message);
            Console.WriteLine(error ? "ERROR " + message : message);
        }
    }
}
