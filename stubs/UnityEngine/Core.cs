// Stand-in for Unity's static services: Time (a fixed step), Debug (into EngineHost.Log and stderr),
// Application (a phone unless the host says otherwise), Screen, PlayerPrefs (in memory) and Input (nothing
// pressed unless the host or a test sets it).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public static class Time {
        /// <summary>The fixed length of a frame, in seconds.</summary>
        internal const float Step = 1f / 30f;

        public static float deltaTime => Step;
        /// <summary>Game time at the start of this frame.</summary>
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance() {
            frameCount++;
            time += deltaTime;
        }

        internal static void Reset() {
            frameCount = 0;
            time = 0f;
        }
    }

    public static class Debug {
        public static void Log(object message) => Write(ToText(message));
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
        static string s_persistentDataPath;

        /// <summary>The app's bundle id (the game branches on it).</summary>
        public static string identifier => "com.cyberio.manager";

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>The player the game runs on: a phone unless the host sets a desktop player.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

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
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            platform = RuntimePlatform.Android;
            if (s_persistentDataPath != null && Directory.Exists(s_persistentDataPath)) {
                Directory.Delete(s_persistentDataPath, true);
                Directory.CreateDirectory(s_persistentDataPath);
            }
        }
    }

    public enum RuntimePlatform {
        Android,
        WindowsPlayer,
        OSXPlayer,
        LinuxPlayer
    }

    public enum NetworkReachability {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Screen {
        /// <summary>In pixels.</summary>
        public static int width => 1920;
        public static int height => 1080;
        /// <summary>-1: never sleep; -2: the system's setting (the default).</summary>
        public static int sleepTimeout { get; set; } = -2;
    }

    /// <summary>Kept in memory for the life of the process (EngineHost.Reset empties it).</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) { values[key] = value; }

        public static string GetString(string key) =>
            values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) { values[key] = value; }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }

        /// <summary>Unity writes the values to disk here; the stand-in's store is the memory itself.</summary>
        public static void Save() { }
    }

    public enum TouchPhase {
        Ended = 3,
        Canceled = 4
    }

    public struct Touch {
        public int fingerId { get; }
        public Vector2 position { get; }
        public TouchPhase phase { get; }
    }

    public enum KeyCode {
        None = 0,
        Space = 32,
        S = 115
    }

    /// <summary>
    /// No touches or mouse buttons; no keys unless set with the stand-in's SetKey. A key set down (or up)
    /// between frames reads as GetKeyDown (GetKeyUp) during the next frame only; set during a frame,
    /// during that frame.
    /// </summary>
    public static class Input {
        static readonly Dictionary<KeyCode, bool> keys = new Dictionary<KeyCode, bool>();
        static readonly Dictionary<KeyCode, int> keyDownFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> keyUpFrame = new Dictionary<KeyCode, int>();

        public static Touch[] touches => new Touch[0];
        public static int touchCount => 0;
        public static Vector3 mousePosition => Vector3.zero;

        public static bool GetKey(KeyCode key) => keys.TryGetValue(key, out bool d) && d;
        public static bool GetKeyDown(KeyCode key) => keyDownFrame.TryGetValue(key, out int f) && f == Time.frameCount;
        public static bool GetKeyUp(KeyCode key) => keyUpFrame.TryGetValue(key, out int f) && f == Time.frameCount;

        public static bool GetMouseButtonDown(int button) => false;

        // ---- stand-in setter ----

        public static void SetKey(KeyCode key, bool down) {
            if (GetKey(key) == down) return;
            keys[key] = down;
            (down ? keyDownFrame : keyUpFrame)[key] = EngineHost.InputFrame;
        }

        internal static void Reset() {
            keys.Clear();
            keyDownFrame.Clear();
            keyUpFrame.Clear();
        }
    }
}
