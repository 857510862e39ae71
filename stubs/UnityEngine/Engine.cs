// Stand-in for the Unity engine (UnityEngine): the frame loop, scenes, messages, coroutines,
// delayed destruction, plain physics, time, application, prefs, input and log. Plain, written from
// what the game's scripts call; `Engine` is what a host uses to do Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<Component> Awaiting = new List<Component>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int frame, pendingLoad = -1;
        static bool building;
        static double fixedTime;

        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();
        public static bool Quitting { get; internal set; }
        public static IEnumerable<GameObject> Objects => Scene.Where(g => g.activeInHierarchy && !g.destroyed).ToList();

        /// <summary>Presses a key: it is held, and down in the next frame.</summary>
        public static void Press(KeyCode key) { HeldKeys.Add(key); Pressed.Add(key); }

        /// <summary>Forgets every scene, object, pref and clock: a new run.</summary>
        public static void Reset()
        {
            Scene.Clear(); Awaiting.Clear(); scenes.Clear(); routines.Clear(); doomed.Clear(); HeldKeys.Clear(); Pressed.Clear();
            PlayerPrefs.DeleteAll();
            frame = 0; pendingLoad = -1; fixedTime = 0; Quitting = false;
            Time.time = Time.deltaTime = 0; Time.timeScale = 1;
        }

        /// <summary>Registers a scene in build order; build makes its objects when it loads.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
        internal static void Load(int index) => pendingLoad = index;

        /// <summary>Keeps an object and its children out of the scene, as a prefab to instantiate.</summary>
        public static void Asset(GameObject go)
        {
            go.asset = true;
            Scene.Remove(go);
            Awaiting.RemoveAll(c => c.gameObject == go);
            foreach (var child in go.transform.children) Asset(child.gameObject);
        }

        /// <summary>One frame of the given real seconds, as Unity's player loop runs it.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            if (pendingLoad >= 0) LoadNow();
            float delta = seconds * Time.timeScale;
            Time.deltaTime = delta;
            Time.time += delta;
            Starts();
            fixedTime += delta;
            while (fixedTime >= FixedStep - 1e-5)
            {
                fixedTime -= FixedStep;
                Time.deltaTime = FixedStep;
                Each("FixedUpdate");
                Physics.Step(FixedStep);
                Destroys();
            }
            Time.deltaTime = delta;
            Starts();
            Each("Update");
            foreach (var agent in Components<NavMeshAgent>()) agent.Move(delta);
            Routines();
            Destroys();
            Pressed.Clear();
        }

        static void LoadNow()
        {
            foreach (var go in Scene) Mark(go);
            Scene.Clear(); Awaiting.Clear(); routines.Clear(); doomed.Clear();
            Application.loadedLevel = pendingLoad;
            pendingLoad = -1;
            building = true;
            scenes[Application.loadedLevel].build();
            building = false;
            Wake();
        }

        internal static IEnumerable<T> Components<T>() where T : Component =>
            Scene.Where(g => g.activeInHierarchy && !g.destroyed).SelectMany(g => g.components.OfType<T>().Where(c => !c.destroyed)).ToList();

        /// <summary>Awake for every component whose object is in the scene and active.</summary>
        internal static void Wake()
        {
            if (building) return;
            foreach (var c in Awaiting.ToList())
                if (!c.gameObject.asset && !c.destroyed && c.gameObject.activeInHierarchy)
                {
                    Awaiting.Remove(c);
                    c.awoken = true;
                    c.Awoken();
                }
        }

        static void Starts()
        {
            foreach (var b in Components<MonoBehaviour>())
                if (b.awoken && !b.started && b.enabled) { b.started = true; Send(b, "Start"); }
        }

        static void Each(string message)
        {
            foreach (var b in Components<MonoBehaviour>())
                if (b.started && b.enabled && !b.destroyed) Send(b, message);
        }

        internal static MethodInfo Method(Type type, string name, int count)
        {
            if (methods.TryGetValue((type, name, count), out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
            return methods[(type, name, count)] = found;
        }

        /// <summary>Calls a message on a script; an exception is printed and the frame goes on.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour) || c.destroyed) return;
            var method = Method(c.GetType(), message, args.Length);
            try { method?.Invoke(c, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        /// <summary>Sends a message to every script of an object.</summary>
        internal static void SendTo(GameObject go, string message, params object[] args)
        {
            foreach (var c in go.components.ToList()) Send(c, message, args);
        }

        /// <summary>Sends a message to the scripts of an object and of each of its parents.</summary>
        public static void SendUpwards(GameObject go, string message, params object[] args)
        {
            for (var t = go.transform; t != null; t = t.parent) SendTo(t.gameObject, message, args);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Step(owner, routine);

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0f), frame));
            }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }

        static void Routines()
        {
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                if (r.frame == frame || Time.time < r.until - 1e-5f) continue;
                routines.Remove(r);
                Step(r.owner, r.routine);
            }
        }

        internal static void Destroy(Object target, float seconds)
        {
            if (target) doomed.Add((target, seconds < 0 ? -1f : Time.time + seconds));
        }

        /// <summary>What Destroy marked goes at the end of the physics step or of the frame in which
        /// it was called, or once its delay in scaled time has passed.</summary>
        static void Destroys()
        {
            foreach (var d in doomed.ToList())
            {
                if (d.at >= 0 && Time.time < d.at - 1e-5f) continue;
                doomed.Remove(d);
                if (d.target is GameObject go)
                {
                    go.transform.parent?.children.Remove(go.transform);
                    Mark(go);
                    Scene.RemoveAll(g => g.destroyed);
                }
                else if (d.target is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
        }

        static void Mark(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) { Send(c, "OnDestroy"); c.destroyed = true; }
            foreach (var child in go.transform.children) Mark(child.gameObject);
        }
    }

    /// <summary>Plain physics: a moving rigidbody whose path crosses an enabled box collider of
    /// another object stops there, and both objects' scripts get OnCollisionEnter.</summary>
    static class Physics
    {
        internal static void Step(float dt)
        {
            // No gravity or drag acts here, unlike Unity's default rigidbody. A body moves only by
            // its velocity, and only box colliders stop it.
            foreach (var body in Engine.Components<Rigidbody>())
            {
                if (body.destroyed || body.velocity == Vector3.zero) continue;
                Vector3 from = body.transform.position, path = body.velocity * dt;
                BoxCollider hit = null;
                float nearest = 1f;
                foreach (var box in Engine.Components<BoxCollider>())
                {
                    if (!box.enabled || Within(box.transform, body.transform)) continue;
                    float t = box.Cross(from, path);
                    if (t <= nearest) { nearest = t; hit = box; }
                }
                body.transform.position = from + path * Mathf.Min(nearest, 1f);
                if (hit == null) continue;
                body.velocity = Vector3.zero;
                Engine.SendTo(body.gameObject, "OnCollisionEnter", new Collision { gameObject = hit.gameObject });
                Engine.SendTo(hit.gameObject, "OnCollisionEnter", new Collision { gameObject = body.gameObject });
            }
        }

        static bool Within(Transform t, Transform root)
        {
            for (; t != null; t = t.parent) if (t == root) return true;
            return false;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Engine.Load(index);
        public static void LoadLevel(string name) => Engine.Load(Engine.SceneIndex(name));
        /// <summary>
        /// Unity loads in the background and reports progress. Here the same deferred load as
        /// LoadLevel is queued, and the returned operation carries nothing.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
        public static void Quit() => Engine.Quitting = true;
        public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
    }

    public class AsyncOperation { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, in memory, and they are lost at Reset. Unity also stores floats and
        /// strings and keeps them between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    /// <summary>
    /// Only these two keys exist here, unlike Unity's full key set.
    /// </summary>
    public enum KeyCode { Escape, Delete }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.HeldKeys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.Pressed.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu path is ignored; Unity uses it for the editor's component menu.
        /// </summary>
        public AddComponentMenu(string menu) { }
    }
}
