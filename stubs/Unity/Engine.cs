// Stand-in for the Unity engine's player loop and its static services (SceneManager, Time,
// Application, Debug, Screen, Random, Mathf, coroutines). Engine is the host's side: it builds
// scenes through SceneBuilder and runs one frame per RunFrame call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static string sceneToLoad;
        internal static double time;
        internal static long frame;

        /// <summary>Builds the named scene's objects, as Unity does from the scene file.</summary>
        public static Action<string> SceneBuilder;
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<GameObject> Roots => roots.Select(t => t.gameObject).ToList();

        /// <summary>Destroys every object and forgets all state, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (var root in roots.ToList()) DestroyNow(root.gameObject);
            behaviours.Clear(); toDestroy.Clear(); coroutines.Clear(); Camera.all.Clear();
            DG.Tweening.Tweener.all.Clear();
            sceneToLoad = SceneName = null;
            QuitRequested = false;
            time = frame = 0;
        }

        /// <summary>Turns an object into a template (a prefab asset): out of the scene, running nothing.</summary>
        public static GameObject MakePrefab(GameObject template)
        {
            roots.Remove(template.transform);
            template.prefab = true;
            return template;
        }

        public static void RunFrame()
        {
            time += Time.deltaTime;
            frame++;
            AwakeAll();
            foreach (var b in Running().Where(b => !b.started && b.enabled)) { b.started = true; b.Call("Start"); }
            foreach (var b in Running().Where(b => b.started && b.enabled)) b.Call("Update");
            foreach (var c in coroutines.ToList())
                if (c.owner == null) coroutines.Remove(c);
                else if (frame > c.frame && time >= c.resumeAt - 1e-6) Step(c);
            DG.Tweening.Tweener.StepAll(Time.deltaTime);
            EndOfFrame();
        }

        static List<MonoBehaviour> Running() => behaviours.Where(b => b.gameObject.inScene && b.gameObject.activeInHierarchy).ToList();
        static void AwakeAll()
        {
            foreach (var b in Running().Where(b => !b.awoken)) { b.awoken = true; b.Call("Awake"); }
        }

        static void EndOfFrame()
        {
            foreach (var g in toDestroy.ToList()) DestroyNow(g);
            toDestroy.Clear();
            if (sceneToLoad == null) return;
            SceneName = sceneToLoad;
            sceneToLoad = null;
            foreach (var root in roots.ToList()) if (!root.gameObject.dontDestroy) DestroyNow(root.gameObject);
            SceneBuilder?.Invoke(SceneName);
            AwakeAll();
        }

        internal static void Destroy(GameObject target)
        {
            if (target != null) toDestroy.Add(target);
        }
        static void DestroyNow(GameObject target)
        {
            if (target.destroyed) return;
            target.transform.SetParent(null, false);
            roots.Remove(target.transform);
            MarkDestroyed(target);
            behaviours.RemoveAll(b => b.gameObject.destroyed);
        }
        static void MarkDestroyed(GameObject target)
        {
            target.destroyed = true;
            foreach (var child in target.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void LoadScene(string name) => sceneToLoad = name;

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }
        // Runs the coroutine to its next yield: null waits one frame, WaitForSeconds waits game time.
        static void Step(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) { coroutines.Remove(c); return; }
            c.frame = frame;
            c.resumeAt = time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        /// <summary>Runs script code; an exception is logged and the game goes on, as in Unity.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            catch (Exception e) { Debug.Log(e); }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal long frame;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            /// <summary>Takes effect at the end of the frame.</summary>
            public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        }
    }

    public static class Time
    {
        /// <summary>The fixed frame step, set by the host.</summary>
        public static float deltaTime { get; set; } = 0.1f;
    }

    public static class Application
    {
        /// <summary>The save folder, set by the host.</summary>
        public static string persistentDataPath { get; set; } = ".";
        public static void Quit() => Engine.QuitRequested = true;
        // No browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static Resolution[] resolutions = { new Resolution { width = 1920, height = 1080 } };
        // There is no window here to resize.
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
        /// <summary>Both bounds are included.</summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)(random.Next() / (double)(int.MaxValue - 1)) * (maxInclusive - minInclusive);
    }

    public static class Mathf
    {
        public static bool Approximately(float a, float b) =>
            Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
    }
}
