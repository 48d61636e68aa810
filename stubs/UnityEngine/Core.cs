// Stand-in for Unity's static services: Time (a fixed step), Debug (into EngineHost.Log and stderr),
// Application, Screen, PlayerPrefs (in memory) and Input (nothing pressed unless the host or a test sets it).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public static class Time {
        /// <summary>The fixed length of a frame, in seconds.</summary>
        internal const float Step = 1f / 30f;

        static float s_timeScale = 1f;

        public static float deltaTime => Step * s_timeScale;
        /// <summary>Game time at the start of this frame (scaled by timeScale).</summary>
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        public static float timeScale {
            get => s_timeScale;
            set => s_timeScale = value;
        }

        internal static void Advance() {
            frameCount++;
            time += deltaTime;
        }

        internal static void Reset() {
            frameCount = 0;
            time = 0f;
            s_timeScale = 1f;
        }
    }

    public static class Debug {
        public static void Log(object message) => Write(ToText(message));
        public static void LogWarning(object message) => Write("Warning: " + ToText(message));
        public static void LogError(object message) => Write("Error: " + ToText(message));
        public static void LogException(Exception exception) =>
            Write("Exception: " + exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace);

        static string ToText(object message) => message == null ? "Null" : message.ToString();

        static void Write(string line) {
            EngineHost.Log.Add(line);
            Console.Error.WriteLine(line);
        }
    }

    public static class Application {
        const string DefaultIdentifier = "com.cyberio.manager";

        static string s_persistentDataPath;

        /// <summary>The app's bundle id; settable in the stand-in (the game branches on it).</summary>
        public static string identifier { get; set; } = DefaultIdentifier;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Settable in the stand-in (a test may take the device offline); reachable by default.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>A folder of this process under the temp folder, emptied by EngineHost.Reset.</summary>
        public static string persistentDataPath {
            get {
                if (s_persistentDataPath == null) {
                    s_persistentDataPath = Path.Combine(Path.GetTempPath(),
                        "unity-standin-" + Environment.ProcessId);
                    Directory.CreateDirectory(s_persistentDataPath);
                }
                return s_persistentDataPath;
            }
        }

        /// <summary>No browser here: the URL is logged ("OpenURL: ...").</summary>
        public static void OpenURL(string url) {
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit() {
            EngineHost.QuitRequested = true;
        }

        internal static void Reset() {
            identifier = DefaultIdentifier;
            targetFrameRate = -1;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            if (s_persistentDataPath != null && Directory.Exists(s_persistentDataPath)) {
                Directory.Delete(s_persistentDataPath, true);
                Directory.CreateDirectory(s_persistentDataPath);
            }
        }
    }

    public enum NetworkReachability {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Screen {
        /// <summary>In pixels; settable in the stand-in, 1920x1080 by default.</summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        /// <summary>-1: never sleep; -2: the system's setting (the default).</summary>
        public static int sleepTimeout { get; set; } = -2;

        internal static void Reset() {
            width = 1920;
            height = 1080;
            sleepTimeout = -2;
        }
    }

    /// <summary>Kept in memory for the life of the process (EngineHost.Reset empties it).</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) { values[key] = value; }

        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) =>
            values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) { values[key] = value; }

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) =>
            values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) { values[key] = value; }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }

        /// <summary>Unity writes the values to disk here; the stand-in's store is the memory itself.</summary>
        public static void Save() { }
    }

    public enum TouchPhase {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
        Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107,
        L = 108, M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118,
        W = 119, X = 120, Y = 121, Z = 122,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    /// <summary>
    /// No touches, mouse buttons or keys unless set with the stand-in's setters (SetTouches, SetKey,
    /// SetMouseButton, mousePosition). A key or button set down (or up) between frames reads as
    /// GetKeyDown (GetKeyUp) during the next frame only; set during a frame, during that frame.
    /// </summary>
    public static class Input {
        static Touch[] s_touches = new Touch[0];
        static readonly Dictionary<KeyCode, bool> keys = new Dictionary<KeyCode, bool>();
        static readonly Dictionary<KeyCode, int> keyDownFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> keyUpFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<int, bool> buttons = new Dictionary<int, bool>();
        static readonly Dictionary<int, int> buttonDownFrame = new Dictionary<int, int>();
        static readonly Dictionary<int, int> buttonUpFrame = new Dictionary<int, int>();

        public static Touch[] touches => (Touch[])s_touches.Clone();
        public static int touchCount => s_touches.Length;
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => keys.TryGetValue(key, out bool d) && d;
        public static bool GetKeyDown(KeyCode key) => keyDownFrame.TryGetValue(key, out int f) && f == Time.frameCount;
        public static bool GetKeyUp(KeyCode key) => keyUpFrame.TryGetValue(key, out int f) && f == Time.frameCount;

        public static bool GetMouseButton(int button) => buttons.TryGetValue(button, out bool d) && d;
        public static bool GetMouseButtonDown(int button) =>
            buttonDownFrame.TryGetValue(button, out int f) && f == Time.frameCount;

        // ---- stand-in setters ----

        /// <summary>The touches reported until set again.</summary>
        public static void SetTouches(params Touch[] touches) {
            s_touches = touches == null ? new Touch[0] : (Touch[])touches.Clone();
        }

        public static void SetKey(KeyCode key, bool down) {
            if (GetKey(key) == down) return;
            keys[key] = down;
            (down ? keyDownFrame : keyUpFrame)[key] = EngineHost.InputFrame;
        }

        /// <summary>0 left, 1 right, 2 middle.</summary>
        public static void SetMouseButton(int button, bool down) {
            if (GetMouseButton(button) == down) return;
            buttons[button] = down;
            (down ? buttonDownFrame : buttonUpFrame)[button] = EngineHost.InputFrame;
        }

        internal static void Reset() {
            s_touches = new Touch[0];
            keys.Clear();
            keyDownFrame.Clear();
            keyUpFrame.Clear();
            buttons.Clear();
            buttonDownFrame.Clear();
            buttonUpFrame.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
