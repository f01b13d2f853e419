// Stand-in for the Unity engine's player loop and scene loading, driven by a host (the example or a
// test) in place of the engine: it registers scenes, gives the build order and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly Dictionary<string, (string name, Action build)> scenes = new Dictionary<string, (string, Action)>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static string pendingScene;
        static AsyncOperation backgroundLoad;

        /// <summary>Scene names by build index, as the build settings list them.</summary>
        public static string[] buildOrder = new string[0];
        public static string activeScene { get; private set; } = "";
        static int frameCount;

        /// <summary>Registers the code that builds a scene's objects; names match without regard to case.</summary>
        public static void Register(string sceneName, Action build) => scenes[sceneName] = (sceneName, build);

        internal static void RequestLoad(string sceneName) => pendingScene = sceneName;

        internal static AsyncOperation LoadInBackground(int buildIndex) =>
            backgroundLoad = new AsyncOperation { scene = buildOrder[buildIndex] };

        /// <summary>Loads at once: every object not kept by DontDestroyOnLoad goes, then the scene is built.</summary>
        public static void Load(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out var scene))
                throw new ArgumentException($"Scene '{sceneName}' is not registered.");
            pendingScene = null;
            backgroundLoad = null;
            foreach (var go in GameObject.all.ToArray())
                if (!go.transform.root.gameObject.keep) go.DestroyTree();
            activeScene = scene.name;
            scene.build();
        }

        /// <summary>Destroys every object, kept ones too, and puts time and sound back as at launch.</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.all.ToArray()) go.DestroyTree();
            routines.Clear();
            pendingScene = null;
            backgroundLoad = null;
            activeScene = "";
            Time.timeScale = 1;
            AudioListener.volume = 1;
            AudioListener.pause = false;
        }

        /// <summary>One frame of the given real seconds: Start, Update, coroutines and Invoke timers,
        /// then any scene load asked for during the frame.</summary>
        public static void Frame(float step = 0.02f)
        {
            frameCount++;
            Time.unscaledDeltaTime = step;
            Time.deltaTime = step * Time.timeScale;
            if (backgroundLoad != null)
            {
                if (backgroundLoad.allowSceneActivation) { pendingScene = backgroundLoad.scene; backgroundLoad.progress = 1; backgroundLoad = null; }
                else backgroundLoad.progress = 0.9f;
            }
            var behaviours = GameObject.all.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours)
                if (Runs(b) && !b.started) { b.started = true; b.Call("Start"); }
            foreach (var b in behaviours)
                if (Runs(b) && b.started) b.Call("Update");
            foreach (var c in routines.ToArray())
            {
                if (c.done || c.frame == frameCount) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                c.wait -= c.realtime ? Time.unscaledDeltaTime : Time.deltaTime;
                if (c.wait <= 1e-5) Step(c);
            }
            routines.RemoveAll(c => c.done);
            if (pendingScene != null) Load(pendingScene);
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Runs frames for the given real seconds.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame(step);
        }

        /// <summary>Runs frames until the condition holds, failing after the given real seconds.</summary>
        public static void RunUntil(Func<bool> condition, float seconds, float step = 0.02f)
        {
            for (float t = 0; !condition(); t += step)
            {
                if (t > seconds) throw new TimeoutException($"Still waiting after {seconds} s in {activeScene}.");
                Frame(step);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, bool isInvoke)
        {
            var c = new Coroutine { owner = owner, routine = routine, isInvoke = isInvoke };
            Step(c);
            if (!c.done) routines.Add(c);
            return c;
        }

        // Runs the routine to its next yield and sets what it waits for; waits count from the next frame.
        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) { c.done = true; return; }
            c.frame = frameCount;
            c.realtime = !(c.routine.Current is WaitForSeconds);
            c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : (c.routine.Current as WaitForSecondsRealtime)?.seconds ?? 0;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>Waits the given seconds of scaled time.</summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Waits the given seconds of real time, whatever the time scale.</summary>
    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public sealed class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Asks for a load at the end of the frame; the last request of a frame wins.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);

        /// <summary>Loads in the background: progress holds at 0.9 until allowSceneActivation is set.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.LoadInBackground(sceneBuildIndex);

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
