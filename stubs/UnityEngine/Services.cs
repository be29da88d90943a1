// Stand-in for the UnityEngine engine's services: Time, Input (fed by the host), Screen,
// Application (scene loads go to Engine), PlayerPrefs (kept in a file), Debug (the console)
// and the immediate-mode GUI, which records what it would draw and answers the host's clicks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float smoothDeltaTime;
        public static float realtimeSinceStartup;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;

        internal static void Advance(float dt)
        {
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            smoothDeltaTime = smoothDeltaTime * 0.8f + deltaTime * 0.2f;
            if (frameCount == 0) smoothDeltaTime = deltaTime;
            time += deltaTime;
            frameCount++;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None = 0, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    /// <summary>Touches, keys and axes as the host sets them; the first touch also drives the mouse and "Fire1".</summary>
    public static class Input
    {
        static readonly List<Touch> s_touches = new List<Touch>();
        static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_keysHeld = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        static bool s_mouseDown, s_mouseHeld, s_mouseUp;
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled = true;

        public static Touch[] touches { get { return s_touches.ToArray(); } }
        public static int touchCount { get { return s_touches.Count; } }
        public static Touch GetTouch(int index) { return s_touches[index]; }

        public static void BeginTouch(int fingerId, Vector2 position)
        {
            s_touches.Add(new Touch { fingerId = fingerId, position = position, phase = TouchPhase.Began });
            if (s_touches.Count == 1) { mousePosition = position; s_mouseDown = s_mouseHeld = true; }
        }

        public static void MoveTouch(int fingerId, Vector2 position)
        {
            int i = s_touches.FindIndex(t => t.fingerId == fingerId);
            if (i < 0) return;
            Touch t = s_touches[i];
            t.position = position;
            if (t.phase != TouchPhase.Began) t.phase = TouchPhase.Moved;
            s_touches[i] = t;
            if (i == 0) mousePosition = position;
        }

        public static void EndTouch(int fingerId)
        {
            int i = s_touches.FindIndex(t => t.fingerId == fingerId);
            if (i < 0) return;
            Touch t = s_touches[i];
            t.phase = TouchPhase.Ended;
            s_touches[i] = t;
            if (i == 0) { s_mouseHeld = false; s_mouseUp = true; }
        }

        internal static void Reset()
        {
            s_touches.Clear();
            s_keysDown.Clear();
            s_keysHeld.Clear();
            s_mouseDown = s_mouseHeld = s_mouseUp = false;
        }

        public static void PressKey(KeyCode key) { s_keysDown.Add(key); s_keysHeld.Add(key); }
        public static void ReleaseKey(KeyCode key) { s_keysHeld.Remove(key); }
        /// <summary>
        /// An axis never set reads 0 in this stub, unlike Unity, which throws an ArgumentException
        /// for an axis that is not set up in the Input Manager.
        /// </summary>
        public static void SetAxis(string name, float value) { s_axes[name] = value; }

        /// <summary>Ends the frame: ended touches go, the rest stand still, and one-frame presses clear.</summary>
        internal static void EndFrame()
        {
            s_touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < s_touches.Count; i++)
            {
                Touch t = s_touches[i];
                t.phase = TouchPhase.Stationary;
                s_touches[i] = t;
            }
            foreach (KeyCode k in s_keysDown) s_keysHeld.Remove(k);
            s_keysDown.Clear();
            s_mouseDown = s_mouseUp = false;
        }

        public static bool anyKeyDown { get { return s_keysDown.Count > 0 || s_mouseDown; } }
        public static bool GetKey(KeyCode key) { return s_keysHeld.Contains(key) || s_keysDown.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
        /// <summary>
        /// An unknown key name gives false here, unlike Unity, which throws an ArgumentException
        /// for it.
        /// </summary>
        public static bool GetKeyDown(string name)
        {
            KeyCode k;
            return Enum.TryParse(name, true, out k) && GetKeyDown(k);
        }
        /// <summary>
        /// Only button 0 answers here, and the first touch drives it, so buttons 1 and 2 are always
        /// false, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && s_mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_mouseUp; }
        /// <summary>
        /// Only "Fire1" answers here, and the first touch drives it, so any other name is false,
        /// where Unity reads the buttons set up in the Input Manager and throws on a name that is
        /// not set up.
        /// </summary>
        public static bool GetButton(string name) { return name == "Fire1" && s_mouseHeld; }
        public static bool GetButtonDown(string name) { return name == "Fire1" && s_mouseDown; }
        public static bool GetButtonUp(string name) { return name == "Fire1" && s_mouseUp; }
        public static float GetAxis(string name) { float v; return s_axes.TryGetValue(name, out v) ? v : 0f; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size that nothing in this stub changes, unlike Unity, which reports the real
        /// screen or window.
        /// </summary>
        public static int width = 960;
        public static int height = 640;
        public static bool showCursor = true;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Unknown = 42 }

    public static class Application
    {
        public static bool isEditor;
        /// <summary>
        /// Fixed at IPhonePlayer unless something sets it, whereas Unity reports the platform that
        /// is actually running.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
        public static int targetFrameRate = -1;

        /// <summary>English, or the language named by the BELVEVEX_LANGUAGE setting (for example Japanese).</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage l;
                string s = Environment.GetEnvironmentVariable("BELVEVEX_LANGUAGE");
                return s != null && Enum.TryParse(s, true, out l) ? l : SystemLanguage.English;
            }
        }

        public static string loadedLevelName { get { return Engine.LoadedLevelName; } }
        public static void LoadLevel(string name) { Engine.QueueLoad(name, false, false); }
        public static void LoadLevelAdditive(string name) { Engine.QueueLoad(name, true, false); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.QueueLoad(name, false, true); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.QueueLoad(name, true, true); }
    }

    /// <summary>Ints, floats and strings kept in a text file: BELVEVEX_PREFS names it, PlayerPrefs.txt in the working folder by default.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;
        static string s_path;

        public static string Path
        {
            get { return s_path ?? Environment.GetEnvironmentVariable("BELVEVEX_PREFS") ?? "PlayerPrefs.txt"; }
            set { s_path = value; s_values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, string>();
                if (File.Exists(Path))
                {
                    foreach (string line in File.ReadAllLines(Path, Encoding.UTF8))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) s_values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                }
                return s_values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }

        static void Write()
        {
            var b = new StringBuilder();
            foreach (KeyValuePair<string, string> p in Values) b.Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value)).Append('\n');
            File.WriteAllText(Path, b.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Each set rewrites the whole file at once, whereas Unity writes PlayerPrefs to disk on
        /// quit or on PlayerPrefs.Save.
        /// </summary>
        static void Set(string key, string type, string value) { Values[key] = type + value; Write(); }

        static string Get(string key, string type)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith(type) ? v.Substring(1) : null;
        }

        public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s", value ?? ""); }
        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, "i");
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, "f");
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static string GetString(string key, string defaultValue) { return Get(key, "s") ?? defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Write(); }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; the console by default.</summary>
        public static TextWriter Out = Console.Out;

        public static void Log(object message) { Out.WriteLine(message); }
        public static void LogError(object message)
        {
            // Unlike Unity, each error also counts up Engine.ErrorCount.
            Engine.ErrorCount++;
            Out.WriteLine("Error: " + message);
        }
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        /// <summary>
        /// The style name is ignored and a blank style is returned, where Unity looks the name up
        /// in the current skin.
        /// </summary>
        public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
    }

    public sealed class GUILayoutOption
    {
    }

    /// <summary>Records what OnGUI draws each frame; a layout button answers true when the host clicked its label.</summary>
    public static class GUI
    {
        public static Color color = Color.white;
        public static Color backgroundColor = Color.white;
        public static int depth;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static List<string> Drawn = new List<string>();
        static List<string> s_building = new List<string>();
        static string s_clickLabel;
        static int s_clickSkip;

        /// <summary>The host clicks the nth button of a label in the next OnGUI pass.</summary>
        public static void ClickLabel(string label, int nth) { s_clickLabel = label; s_clickSkip = nth - 1; }

        internal static void BeginFrame()
        {
            s_building = new List<string>();
        }

        internal static void EndFrame()
        {
            Drawn = s_building;
            s_clickLabel = null;
        }

        internal static void Record(string what) { s_building.Add(what); }

        internal static bool Clicked(string label)
        {
            if (s_clickLabel == null || s_clickLabel != label || s_clickSkip-- != 0) return false;
            s_clickLabel = null;
            return true;
        }

        public static void Label(Rect position, string text) { Record("label " + position + " " + text); }
        public static void DrawTexture(Rect position, Texture image) { Record("texture " + position + " " + (image != null ? image.name : "")); }
        /// <summary>
        /// Returns the text unchanged, since in this stub the host has no way to type into a field.
        /// </summary>
        public static string TextField(Rect position, string text) { Record("textfield " + position + " " + text); return text; }
    }

    public static class GUILayout
    {
        /// <summary>
        /// The size is ignored, as are all layout options in this stub.
        /// </summary>
        public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float h) { return new GUILayoutOption(); }
        /// <summary>
        /// Areas and horizontal groups do nothing here, so nothing is laid out.
        /// </summary>
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            GUI.Record("button " + text);
            return GUI.Clicked(text);
        }

        public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
        {
            GUI.Record("textfield " + text);
            return text;
        }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Both do nothing here, where Unity changes GUI.matrix.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) { }
    }
}
