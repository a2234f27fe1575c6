// Stand-in for the Unity engine's services (UnityEngine): time, input, PlayerPrefs kept in a file, logging,
// resources, JSON, the social API, and the plain components the scripts reference (nothing is drawn or simulated).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float frameDeltaTime;
        internal static bool inFixedStep;
        public static float timeScale = 1;
        public static float fixedDeltaTime = .02f;
        public static float time { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDeltaTime; } }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            frameDeltaTime = seconds * timeScale;
            time += frameDeltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            fixedDeltaTime = .02f;
            time = unscaledDeltaTime = frameDeltaTime = 0;
        }
    }

    public enum KeyCode { None, Escape, Space, Return, Alpha1, Alpha2, Alpha3 }

    // Keys and mouse buttons the host pressed for this frame.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }

        public static bool GetMouseButton(int button) { return Engine.mouseButtons.Contains(button); }

        /// <summary>
        /// Returns the same as GetMouseButton: both read the buttons clicked for this frame. Unity
        /// separates them: GetMouseButtonDown is true only on the frame a button is pressed, and
        /// GetMouseButton stays true while it is held.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return Engine.mouseButtons.Contains(button); }
    }

    // Kept in a JSON file: PLAYERPREFS_FILE names it, else it is in the user's home.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        static string Path
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".infinite", "PlayerPrefs.json");
            }
        }

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(Path) || new FileInfo(Path).Length == 0) return;
            foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path)))
            {
                values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
            }
        }

        static PlayerPrefs() { Load(); }

        public static void Save()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
            File.WriteAllText(Path, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }
    }

    // The log goes to the console; exceptions are kept in Engine.Errors too.
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogException(Exception exception)
        {
            Engine.Errors.Add(exception);
            Console.Error.WriteLine(exception);
        }
    }

    public enum RuntimePlatform { LinuxPlayer, OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        internal static readonly List<string> openedURLs = new List<string>();
        /// <summary>
        /// Always LinuxPlayer in this stub, unlike Unity, which reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static IList<string> OpenedURLs { get { return openedURLs; } }

        /// <summary>
        /// Only records the URL, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) { openedURLs.Add(url); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080 here, unlike Unity, which gives the current screen or window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Min and max are dropped, unlike Unity, which keeps them in the attribute's min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    // Evaluated linearly between its keys, held at both ends.
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public int length { get { return keys.Length; } }

        public float Evaluate(float time)
        {
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class Texture : Object
    {
    }

    public enum FilterMode { Point, Bilinear }

    public class RenderTexture : Texture
    {
        public int width, height;
        public FilterMode filterMode;

        /// <summary>
        /// Depth is ignored, unlike Unity, which keeps it in the texture's depth.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Material : Object
    {
        public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture texture) { textures[name] = texture; }
    }

    public class Camera : Behaviour
    {
        public int cullingMask = -1;
        public RenderTexture targetTexture;

        public static Camera main
        {
            get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; }
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which renders the camera's view.
        /// </summary>
        public void Render()
        {
        }
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public int sortingOrder;
        public Sprite sprite;
    }

    // Keeps the parameters it is given; no animation is played.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public void SetTrigger(string name) { bools[name] = true; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
        public int GetInteger(string name) { int value; ints.TryGetValue(name, out value); return value; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        // Mass 1, applied at once: there is no physics step.
        public void AddForce(Vector2 force) { velocity += force; }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
    }

    public static class Gizmos
    {
        public static Color color;

        /// <summary>
        /// Draws nothing here, unlike Unity's editor.
        /// </summary>
        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }

    // Loads from the Resources folder copied beside the program, by path without extension.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            // Any type other than TextAsset gets a new empty instance, unlike Unity, which loads
            // the asset's content.
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(file) } : (Object)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileNameWithoutExtension(file);
            return (T)asset;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // System.Text.Json also fills public properties here and skips private
            // [SerializeField] fields, unlike Unity's JsonUtility, which fills serialized fields
            // only.
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    // The platform's sign-in and achievements (stand-in: the sign-in succeeds; progress is kept here).
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
        public static readonly Dictionary<string, double> reportedProgress = new Dictionary<string, double>();
        public static int achievementsUIShown;

        public class LocalUser
        {
            public bool authenticated;

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        public static void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            reportedProgress[achievementId] = progress;
            callback(true);
        }

        public static void ShowAchievementsUI() { achievementsUIShown++; }

        internal static void Reset()
        {
            localUser.authenticated = false;
            reportedProgress.Clear();
            achievementsUIShown = 0;
        }
    }
}
