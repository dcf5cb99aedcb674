// Stand-in for the Unity player loop. Engine is the host API (not a Unity type): a test or the example
// calls Frame, Run, Reset and AddScene where Unity would run its loop and load its scenes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float at; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingLevel;
        static Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        public static List<string> Logs = new List<string>();
        public static bool quitRequested;
        public static event Action OnReset;

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        public static void Run(float seconds)
        {
            // Runs whole 0.02 s frames, rounded up: Run(1) gives ceil(50 - 0.0001) = 50 frames and
            // Run(0.03) gives 2. The 1e-4 keeps float error in the division from adding a 51st
            // frame.
            int frames = (int)Math.Ceiling(seconds / 0.02f - 1e-4f);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            Input.BeginFrame();
            // Every frame lasts exactly 0.02 s of unscaled time, whereas Unity measures the real
            // time since the last frame.
            Time.unscaledDeltaTime = 0.02f;
            Time.unscaledTime += 0.02f;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            Physics.pendingFixedTime += Time.deltaTime;
            while (Physics.pendingFixedTime >= Time.fixedDeltaTime - 1e-6f)
            {
                Physics.pendingFixedTime -= Time.fixedDeltaTime;
                Time.inFixed = true;
                foreach (MonoBehaviour mb in Live()) Call(mb, "FixedUpdate", null);
                Physics.Step();
                Time.inFixed = false;
            }
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.destroyed) continue;
                if (!mb.started) { mb.started = true; Call(mb, "Start", null); }
                if (mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "Update", null);
            }
            for (int guard = 0; guard < 1000; guard++)
            {
                Invocation due = invokes.Find(i => i.at <= Time.time + 1e-5f);
                if (due == null) break;
                invokes.Remove(due);
                if (due.target) Call(due.target, due.method, null);
            }
            Renderer.UpdateVisibility();
            foreach (var d in destroys.ToArray())
                if (d.Value <= Time.time + 1e-5f) { destroys.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null && !go.keep) DestroyNow(go);
                Application.loadedLevelName = level;
                Action build;
                if (scenes.TryGetValue(level, out build)) build();
            }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.comps)
                        if (c is MonoBehaviour mb && mb.enabled && mb.awoken) list.Add(mb);
            return list;
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Live())
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed) { mb.started = true; Call(mb, "Start", null); }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            scenes.Clear();
            pendingLevel = null;
            quitRequested = false;
            Application.loadedLevelName = "";
            Time.time = Time.unscaledTime = 0;
            Time.timeScale = 1;
            Time.deltaTime = Time.unscaledDeltaTime = 0.02f;
            Physics.Clear();
            Renderer.visible.Clear();
            Input.Clear();
            PlayerPrefs.DeleteAll();
            Resources.cache.Clear();
            Logs.Clear();
            if (OnReset != null) OnReset();
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, "OnEnable", null);
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.comps.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Awaken(mb);
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.comps.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        /// <summary>
        /// Marks and unlinks objects at once without calling OnDisable or OnDestroy, both of which
        /// Unity sends to a destroyed behaviour.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.destroyed) return;
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.comps) c.destroyed = true;
                go.destroyed = true;
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c && !(obj is Transform))
            {
                c.destroyed = true;
                c.gameObject.comps.Remove(c);
            }
            else if (obj != null) obj.destroyed = true;
        }

        // Calls a method by name on any access level, with the argument when it takes one; false when there is none.
        internal static bool Call(object target, string name, object arg)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return false;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }

        static MethodInfo Find(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo found;
            if (byName.TryGetValue(name, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod) { found = m; break; }
            return byName[name] = found;
        }
    }

    public static class Time
    {
        internal static bool inFixed;
        static float scaledDelta = 0.02f;
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : scaledDelta; } internal set { scaledDelta = value; } }
        public static float unscaledDeltaTime { get; internal set; } = 0.02f;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool clicked, mouseDown;
        public static void PressKey(KeyCode key) { pressed.Add(key); }
        public static void Click() { clicked = true; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        /// <summary>
        /// A key press or click given between frames reads as down for exactly the next Frame, and
        /// EndFrame then clears it.
        /// </summary>
        internal static void BeginFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
            mouseDown = clicked;
            clicked = false;
        }
        internal static void EndFrame() { down.Clear(); mouseDown = false; }
        internal static void Clear() { pressed.Clear(); down.Clear(); clicked = mouseDown = false; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        /// <summary>
        /// Only logs and sets Engine.quitRequested, and frames keep running, where a Unity player
        /// would close.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); Engine.quitRequested = true; }
        /// <summary>
        /// Only logs, where Unity would open the URL in a browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Taken from the LANG environment variable, not the system setting Unity reads:
                // zh_CN or zh_SG gives ChineseSimplified, other zh values ChineseTraditional, en
                // English, and anything else Unknown.
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("zh_CN") || lang.StartsWith("zh_SG")) return SystemLanguage.ChineseSimplified;
                if (lang.StartsWith("zh")) return SystemLanguage.ChineseTraditional;
                if (lang.StartsWith("en")) return SystemLanguage.English;
                return SystemLanguage.Unknown;
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
        /// <summary>
        /// Prefs live only in memory and are wiped by Engine.Reset, so Save does nothing, unlike
        /// Unity, which writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Debug
    {
        static void Write(string line)
        {
            Engine.Logs.Add(line);
            Console.WriteLine(line);
        }
        public static void Log(object message) { Write("" + message); }
        public static void LogWarning(object message) { Write("Warning: " + message); }
        public static void LogError(object message) { Write("Error: " + message); }
    }

    public enum SystemLanguage { Unknown, English, ChineseSimplified, ChineseTraditional, Chinese }

    /// <summary>
    /// Holds only a few keys, numbered from 0 in this order, so the values differ from Unity's,
    /// which follow character codes (Space is 32 there, 5 here).
    /// </summary>
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, LeftArrow, RightArrow
    }
}
