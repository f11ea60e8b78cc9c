// Stand-in for the Unity engine's player loop, scene loading, time, input and application (UnityEngine, UnityEngine.SceneManagement).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    /// <summary>The build's scene list and the frame loop that the host drives.</summary>
    public static class SceneManager
    {
        internal class Call { public MonoBehaviour owner; public string method; public float time; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public object wait; public float until; public int frame; }
        class Scene { public int index; public string name; public Action build; }

        static readonly List<Scene> scenes = new List<Scene>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static bool building;
        static int frameCount;
        static Scene pending;
        static AsyncOperation pendingOperation;
        static int pendingFrame;

        /// <summary>Registers a scene of the build: its index, its name and the method that builds it.</summary>
        public static void AddScene(int index, string name, Action build)
        {
            scenes.Add(new Scene { index = index, name = name, build = build });
        }

        /// <summary>Destroys every object, forgets the scenes and prefabs and sets the clock back.</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.all.ToList())
                go.Kill();
            scenes.Clear();
            invokes.Clear();
            routines.Clear();
            toDestroy.Clear();
            Resources.prefabs.Clear();
            Input.keysDown.Clear();
            pending = null;
            frameCount = 0;
            Time.time = 0f;
            Time.timeScale = 1f;
            Application.quitRequested = false;
        }

        static AsyncOperation Request(Func<Scene, bool> match, object scene)
        {
            Scene found = scenes.FirstOrDefault(match);
            if (found == null)
            {
                Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            pending = found;
            pendingFrame = frameCount;
            // Progress is 0.9 at once and becomes 1 with isDone only when Load runs after the next
            // frame, while Unity reports progress as loading goes on.
            pendingOperation = new AsyncOperation { progress = 0.9f };
            return pendingOperation;
        }

        internal static AsyncOperation Request(string name) { return Request(s => s.name == name, name); }
        internal static AsyncOperation Request(int index) { return Request(s => s.index == index, index); }

        /// <summary>Calls a message by name, private ones too, on the behaviour's class and its bases.</summary>
        internal static void Send(MonoBehaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = b.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.wait = r.steps.Current;
            r.frame = frameCount;
            if (r.wait is WaitForSeconds w)
                r.until = Time.time + w.seconds;
        }

        static IEnumerable<MonoBehaviour> Live(bool started)
        {
            foreach (var go in GameObject.all.ToList())
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                    if (b.started == started && b.onEnabled && go.inWorld && go.activeInHierarchy)
                        yield return b;
        }

        /// <summary>One frame of the fixed step: Start, FixedUpdate, Update, invokes, coroutines, end of frame, destroys, a pending scene load.</summary>
        public static void RunFrame()
        {
            frameCount++;
            // Every frame lasts exactly fixedDeltaTime times timeScale, 0.02 seconds at scale 1,
            // where Unity measures the real frame time.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Live(false))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in Live(true))
                Send(b, "FixedUpdate");
            // Only Start, FixedUpdate and Update are sent, FixedUpdate exactly once a frame; Unity
            // also sends LateUpdate and others and may run FixedUpdate zero or several times a
            // frame.
            foreach (var b in Live(true))
                Send(b, "Update");
            foreach (var call in invokes.Where(c => c.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.owner)
                    Send(call.owner, call.method);
            }
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && !(r.wait is WaitForEndOfFrame) && r.frame < frameCount && !(r.wait is WaitForSeconds && Time.time < r.until))
                    Step(r);
            foreach (var r in routines.Where(r => r.wait is WaitForEndOfFrame).ToList())
                if (routines.Contains(r))
                    Step(r);
            Input.keysDown.Clear();
            foreach (var go in toDestroy.ToList())
                go.Kill();
            toDestroy.Clear();
            if (pending != null && frameCount > pendingFrame)
                Load();
        }

        // Destroys what is not kept, builds the new scene, then wakes its active behaviours.
        static void Load()
        {
            Scene scene = pending;
            pending = null;
            foreach (var go in GameObject.all.ToList())
                if (go.inWorld && !go.transform.root.gameObject.keep)
                    go.Kill();
            building = true;
            try
            {
                scene.build();
            }
            finally
            {
                building = false;
            }
            Application.loadedLevel = scene.index;
            foreach (var go in GameObject.all.ToList())
                if (go.inWorld && go.activeInHierarchy)
                    foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                        b.Wake();
            pendingOperation.progress = 1f;
            pendingOperation.isDone = true;
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// A fixed value here, where Unity gives the bundle identifier from the player settings.
        /// </summary>
        public static string identifier { get; set; } = "com.example.crimegame";
        public static bool quitRequested { get; internal set; }

        public static AsyncOperation LoadLevelAsync(string name) { return SceneManager.Request(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return SceneManager.Request(index); }

        /// <summary>
        /// Only sets quitRequested, which ends the host's loop; Unity quits the player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }

        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>The host registers a prefab: it stays outside the scene, gets no messages and survives loads.</summary>
        public static void Register(string name, GameObject prefab)
        {
            prefab.prefab = true;
            prefabs[name] = prefab;
        }

        public static Object Load(string name)
        {
            return prefabs.TryGetValue(name, out var prefab) ? prefab : null;
        }
    }

    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape, Space }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>The host presses a key: it is down during the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        /// <summary>
        /// True only for keys the host pressed, during the next frame; Unity reads the input
        /// devices.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }
}
