/*
 * Stand-in for Unity's player services: Application (scene loads, quit, paths, reachability), Resources
 * (registered prefabs and JSON data assets), Time, Input, Screen, SleepTimeout, KeyCode, NetworkReachability
 * and Debug (to standard output).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Menu = 319,
        Mouse0 = 323,
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class Application
    {
        public static int loadedLevel { get { return Engine.LoadedLevel; } }
        public static string loadedLevelName { get { return Engine.LoadedLevelName; } }
        public static string dataPath { get { return Engine.DataPath; } }
        /// <summary>
        /// Unlike Unity, where persistentDataPath is a separate writable folder for each user, this
        /// stub returns the same folder as dataPath.
        /// </summary>
        public static string persistentDataPath { get { return Engine.DataPath; } }
        /// <summary>
        /// Fixed at true in this stub; Unity gives false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Only stored in this stub: nothing here reads it to pace frames, whereas Unity limits the
        /// frame rate by it.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Always reports a local network in this stub; Unity reports the device's actual
        /// connection, including NotReachable.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        /// <summary>Loads the scene at the end of the frame (before the next one when called between frames).</summary>
        public static void LoadLevel(int index) { Engine.RequestLoad(index, null); }
        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name), null); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestLoad(Engine.SceneIndex(name), operation);
            return operation;
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestLoad(index, operation);
            return operation;
        }

        /// <summary>
        /// Unity closes the player on Quit; this stub only logs and raises Engine.QuitRequested, so
        /// frames still run for as long as the host keeps calling Step.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }

        /// <summary>
        /// Both only log in this stub, while Unity opens the URL in the system browser and writes a
        /// screenshot image file.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
        public static void CaptureScreenshot(string filename) { Debug.Log("Application.CaptureScreenshot " + filename); }
    }

    public sealed class Resources
    {
        internal static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

        /// <summary>The prefab template registered under the path, or null.</summary>
        public static Object Load(string path)
        {
            GameObject prefab = Engine.Prefab(path);
            if (prefab == null) Debug.LogWarning("Resources.Load: nothing registered at '" + path + "'");
            return prefab;
        }

        /// <summary>A data asset of a ScriptableObject type, read once from ResourcesFolder/path.json; else the prefab.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance)) return Load(path);
            Object asset;
            if (s_assets.TryGetValue(path, out asset)) return asset;
            string file = Path.Combine(Engine.ResourcesFolder, path + ".json");
            if (!File.Exists(file))
            {
                Debug.LogWarning("Resources.Load: no data asset " + file);
                return null;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                asset = (Object)Read(doc.RootElement, systemTypeInstance);
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            s_assets[path] = asset;
            return asset;
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        static object Read(JsonElement e, Type t)
        {
            if (e.ValueKind == JsonValueKind.Null) return null;
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt64());
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.Number ? e.GetInt32() != 0 : e.GetBoolean();
            if (t.IsPrimitive || t == typeof(decimal))
                return Convert.ChangeType(e.ValueKind == JsonValueKind.String ? (object)e.GetString() : e.GetDouble(), t, System.Globalization.CultureInfo.InvariantCulture);
            if (t.IsArray)
            {
                Array array = Array.CreateInstance(t.GetElementType(), e.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in e.EnumerateArray()) array.SetValue(Read(item, t.GetElementType()), i++);
                return array;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement item in e.EnumerateArray()) list.Add(Read(item, t.GetGenericArguments()[0]));
                return list;
            }
            object target = Activator.CreateInstance(t, true);
            foreach (FieldInfo f in Cloner.SerializedFields(t))
            {
                JsonElement value;
                if (e.TryGetProperty(f.Name, out value)) f.SetValue(target, Read(value, f.FieldType));
            }
            return target;
        }
    }

    public sealed class Time
    {
        static float s_timeScale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Unlike Unity's wall-clock value, this grows only by the dt handed to each frame
        /// (unscaled by timeScale), so it is simulated time.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = value; } }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * s_timeScale;
            time += deltaTime;
            realtimeSinceStartup += dt;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
            frameCount = 0;
            s_timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    /// <summary>The touch and keys as the host sets them; "Down"/"Up" hold during the next frame only.</summary>
    public sealed class Input
    {
        static bool s_mouse;
        static int s_downFrame = -1;
        static int s_upFrame = -1;
        static readonly Dictionary<KeyCode, int> s_keyFrames = new Dictionary<KeyCode, int>();

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 can read as pressed in this stub; Unity also reports the right and middle
        /// buttons (1 and 2).
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && (s_mouse || s_downFrame == Time.frameCount); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_downFrame == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_upFrame == Time.frameCount; }

        public static bool GetKeyDown(KeyCode key)
        {
            int frame;
            return s_keyFrames.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        /// <summary>Host: moves the touch and presses or lifts it.</summary>
        public static void SetMouse(Vector3 pos, bool down)
        {
            mousePosition = pos;
            if (down && !s_mouse) s_downFrame = Time.frameCount + 1;
            if (!down && s_mouse) s_upFrame = Time.frameCount + 1;
            s_mouse = down;
        }

        /// <summary>Host: GetKeyDown(key) is true during the next frame.</summary>
        public static void PressKey(KeyCode key) { s_keyFrames[key] = Time.frameCount + 1; }

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            s_mouse = false;
            s_downFrame = s_upFrame = -1;
            s_keyFrames.Clear();
        }
    }

    public sealed class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        /// <summary>Host: the screen size in pixels (1080x1920 unless set).</summary>
        public static void SetSize(int w, int h)
        {
            width = w;
            height = h;
        }
    }

    public sealed class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// The context object is ignored here; in Unity it marks the object the message belongs to
        /// in the editor console.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception.ToString().Replace(Environment.NewLine, " | ")); }
    }
}
