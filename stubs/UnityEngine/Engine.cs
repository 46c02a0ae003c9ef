// Stand-in for the Unity engine: the player loop (Start, Update, coroutines, OnGUI, scene loading),
// the screen, the camera, time, random numbers, PlayerPrefs, the system language and the keyboard.
// The console host builds the scenes and calls Engine.RunFrame; there is no window and no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        public static string sceneName;
        public static Action<string> buildScene;    // set by the host: builds the named scene's objects
        public static int errorCount;
        internal static string pendingScene;
        internal static AsyncOperation pendingLoad;
        static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        static readonly Dictionary<string, MethodInfo> magic = new Dictionary<string, MethodInfo>();

        public static void LoadScene(string name)
        {
            scene = new List<GameObject>();
            coroutines.Clear();
            sceneName = name;
            buildScene(name);
        }

        public static void RunFrame()
        {
            foreach (var b in Behaviours())
                if (!b.started && b.gameObject.activeSelf) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours())
                if (b.started && b.gameObject.activeSelf) Call(b, "Update");
            foreach (var c in coroutines.ToArray())
            {
                // Unity stops a behaviour's coroutines when its object is deactivated; here they
                // are only skipped while it is inactive and go on once it is active again.
                if (!c.Key.gameObject.activeSelf) continue;
                if (c.Value.Current is AsyncOperation op && !op.isDone) continue;
                Step(c.Key, c.Value);
            }
            GUI.BeginPass();
            foreach (var b in Behaviours())
                if (b.gameObject.activeSelf) Call(b, "OnGUI");
            GUI.EndPass();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
                pendingLoad.isDone = true;
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var o in scene.ToArray())
                foreach (var c in o.Components)
                    if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        // Calls a magic method (Start, Update, OnGUI, OnMouseDown), private ones too; an exception is logged and the frame goes on.
        public static void Call(MonoBehaviour b, string method)
        {
            string key = b.GetType().FullName + "." + method;
            if (!magic.TryGetValue(key, out var m))
                magic[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Log(key, e.InnerException); }
        }

        // Like Unity's console with Collapse on: the same error again in a row is counted, not printed.
        static string lastError;
        static void Log(string where, Exception e)
        {
            errorCount++;
            string text = where + ": " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim();
            if (text != lastError) Console.Error.WriteLine(text);
            lastError = text;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine);
            coroutines.Add(c);
            Step(owner, routine);
        }

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Log(owner.GetType().FullName + " coroutine", e); }
            if (!more) coroutines.RemoveAll(c => c.Value == routine);
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, where Unity reports the real window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    // The main camera: orthographic, size 5, at z = -10, looking along +z.
    public class Camera
    {
        /// <summary>
        /// Always this one object here; Unity returns the enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get; } = new Camera();
        public float orthographicSize = 5;
        public Vector3 position = new Vector3(0, 0, -10);

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return new Vector3(position.x + (p.x - Screen.width / 2f) * UnitsPerPixel, position.y + (p.y - Screen.height / 2f) * UnitsPerPixel, position.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            return new Vector3((p.x - position.x) / UnitsPerPixel + Screen.width / 2f, (p.y - position.y) / UnitsPerPixel + Screen.height / 2f, p.z - position.z);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second, unlike Unity, where it is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and lost when the program ends, unlike Unity, which saves them
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static float GetFloat(string key) { return floats.TryGetValue(key, out var v) ? v : 0; }
        public static void SetFloat(string key, float value) { floats[key] = value; }
        public static int GetInt(string key) { return ints.TryGetValue(key, out var v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { floats.Clear(); ints.Clear(); }
    }

    public enum SystemLanguage { English, Turkish }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("tr") ? SystemLanguage.Turkish : SystemLanguage.English; }
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is swapped at the end of the frame; the operation is done then.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.pendingScene = sceneName;
            return Engine.pendingLoad = new AsyncOperation();
        }
    }
}
