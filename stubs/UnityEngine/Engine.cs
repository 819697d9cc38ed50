// A stand-in for the Unity engine: the player loop. It keeps the objects, sends the messages, runs
// coroutines, applies destroys and scene loads at the end of a frame. Host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static double clock;
        /// <summary>While a scene is built, Awake waits until all its objects are set up, as in a scene load.</summary>
        static bool building;

        /// <summary>One builder a scene name: it creates that scene's objects.</summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static Action<string> Log = Console.WriteLine;

        /// <summary>A prefab: an object kept out of the scene until a clone of it is instantiated.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        /// <summary>Fresh engine state: no objects, time at its defaults, no keys held, prefs in memory.</summary>
        public static void Reset()
        {
            Clear();
            pendingScene = null; QuitRequested = false; Errors.Clear();
            Time.timeScale = 1f; clock = 0;
            Input.Reset();
            PlayerPrefs.UseMemory();
        }

        /// <summary>Every object is destroyed, with its coroutines and pending destroys.</summary>
        static void Clear()
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear(); coroutines.Clear(); destroyQueue.Clear();
        }

        public static void LoadScene(string name)
        {
            Clear();
            SceneName = name;
            Log("Loaded scene " + name);
            building = true;
            try { if (Builders.TryGetValue(name, out var build)) build(); }
            finally { building = false; }
            foreach (var root in SceneObjects().Where(g => g.transform.parent == null).ToList()) Awaken(root);
        }

        internal static void RequestLoad(string name) => pendingScene = name;

        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => g.InScene);
        /// <summary>Every object in the running scene, active or not; prefabs left out.</summary>
        public static IEnumerable<GameObject> Scene() => SceneObjects().ToList();

        static IEnumerable<MonoBehaviour> Live() => SceneObjects().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled && !m.destroyed);

        /// <summary>Runs one frame of dt seconds (before timeScale).</summary>
        public static void Frame(float dt)
        {
            Time.unscaledDeltaTime = Math.Min(dt, Time.maximumDeltaTime);
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.frameCount++;
            clock += Time.deltaTime;
            RunStarts();
            foreach (var mb in Live().ToList()) if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "Update", null);
            foreach (var c in coroutines.ToList())
                if (!c.done && c.wakeFrame <= Time.frameCount && c.wakeAt <= clock) Step(c);
            coroutines.RemoveAll(c => c.done);
            foreach (var mb in Live().ToList()) if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "LateUpdate", null);
            foreach (var comp in SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
                if (!comp.destroyed) comp.Tick(Time.deltaTime);
            foreach (var d in destroyQueue.Where(d => d.at <= clock).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
            objects.RemoveAll(g => g.destroyed);
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        /// <summary>Runs Start on each live behaviour that has not had it, as a frame does first.</summary>
        public static void RunStarts()
        {
            for (bool more = true; more;)
            {
                more = false;
                foreach (var mb in Live().Where(m => !m.started).ToList())
                    if (mb.isActiveAndEnabled && !mb.destroyed) { mb.started = more = true; Call(mb, "Start", null); }
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            destroyQueue.Add((obj, clock + t - 1e-4));
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                StopCoroutinesUnder(go);
                go.transform.parent?.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Runs Awake on every behaviour under go that is active and has not had it yet.</summary>
        internal static void Awaken(GameObject go)
        {
            if (building || !go.activeInHierarchy || !go.InScene) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Awake(mb);
            foreach (var child in go.transform.children.ToList()) Awaken(child.gameObject);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (building || mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake", null);
        }

        /// <summary>Calls a message by name, public or not; an IEnumerator it returns runs as a coroutine.</summary>
        internal static void Call(MonoBehaviour mb, string name, object arg)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return;
            object result;
            try { result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return; }
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
        static void LogException(Exception e)
        {
            Log(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
            Errors.Add(e);
        }

        /// <summary>The exceptions that scripts threw since the last Reset.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        static void Step(Coroutine c)
        {
            bool more;
            try { more = !c.owner.Dead && c.owner.gameObject.activeInHierarchy && c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { c.done = true; return; }
            c.wakeFrame = Time.frameCount + 1;
            c.wakeAt = clock + (c.routine.Current is WaitForSeconds w ? w.seconds - 1e-4 : 0);
        }

        internal static void StopCoroutinesUnder(GameObject go)
        {
            foreach (var c in coroutines) if (c.owner.transform.IsChildOf(go.transform)) c.done = true;
        }
    }
}
