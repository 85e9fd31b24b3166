// Stand-in for Unity's value types, attributes, settings, audio, animation and platform classes that the
// game calls. Not Unity's code: plain replacements written from the calls the game makes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 one => new Vector3(1, 1, 1);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>Kept as Euler angles: the game only sets and reads them.</summary>
    public struct Quaternion
    {
        private Vector3 euler;

        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360));
        }

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        private readonly float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        public static float Min(float a, float b) => Math.Min(a, b);

        public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// NextDouble is below 1, so this never returns maxInclusive. Unity's float Range can
        /// return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { }

    public class ScriptableObject : Object { }

    public sealed class Sprite : Object { }

    public enum SystemLanguage { ChineseSimplified = 40, ChineseTraditional = 41, English = 10, Japanese = 22 }

    public enum ThreadPriority { Normal = 2, High = 4 }

    public enum ScreenOrientation { Portrait = 1, AutoRotation = 5 }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum PlayMode { StopAll = 4 }

    public enum AudioDataLoadState { Loading = 1, Loaded = 2 }

    public class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        public static void LogError(object message, Object context) => LogError(message);
    }

    public class Application
    {
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static bool isEditor => false;

        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Gives this assembly's version, not an engine version string as Unity does.
        /// </summary>
        public static string unityVersion => typeof(Application).Assembly.GetName().Version.ToString();

        internal static string persistentDataPath
        {
            get
            {
                // GAME_DATA_DIR picks the folder, and the folder is created on every read. Unity
                // fixes the path per platform.
                var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".escape-room");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public sealed class Screen
    {
        /// <summary>
        /// Fixed portrait size. Unity reports the real screen.
        /// </summary>
        public static int width => 1080;

        public static int height => 1920;

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;

        public static bool autorotateToLandscapeLeft { get; set; }

        public static bool autorotateToLandscapeRight { get; set; }

        public static bool autorotateToPortrait { get; set; } = true;

        public static bool autorotateToPortraitUpsideDown { get; set; }
    }

    public class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
    }

    public sealed class QualitySettings : Object
    {
        public static int vSyncCount { get; set; } = 1;
    }

    /// <summary>Kept in a JSON file in the data folder (GAME_DATA_DIR); Save writes it, and so does quitting.</summary>
    public class PlayerPrefs
    {
        private static Dictionary<string, object> values;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, object>();
                }
                return values;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);

        /// <summary>
        /// Only longs count, because Json.NET reads whole numbers back as long. SetInt stores long
        /// so a value reads the same before and after a reload.
        /// </summary>
        internal static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v is long l ? (int)l : defaultValue;

        public static void SetInt(string key, int value) => Set(key, (long)value);

        /// <summary>
        /// A missing key gives null here. Unity's GetString gives an empty string.
        /// </summary>
        internal static string GetString(string key) => Values.TryGetValue(key, out var v) ? v as string : null;

        internal static void SetString(string key, string value) => Set(key, value);

        private static void Set(string key, object value) => Values[key] = value;

        internal static void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip(float length)
        {
            this.length = length;
        }

        public float length { get; }

        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
    }

    /// <summary>Plays nothing audible: it keeps which clip is playing, at what volume, until its length ends.</summary>
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip _clip;
        [SerializeField] private bool _loop;
        [SerializeField] private bool _playOnAwake = true;
        [SerializeField] private float _volume = 1;
        private float endTime = -1;

        public AudioClip clip { get => _clip; set => _clip = value; }
        public bool loop { get => _loop; set => _loop = value; }
        public bool playOnAwake { get => _playOnAwake; set => _playOnAwake = value; }
        public float volume { get => _volume; set => _volume = Math.Max(0, Math.Min(1, value)); }

        internal bool isPlaying => endTime >= 0 && (loop || Engine.time < endTime) && isActiveAndEnabled;

        public void Play()
        {
            if (clip != null) endTime = Engine.time + clip.length;
        }

        public void Stop() => endTime = -1;
    }

    public sealed class AnimationClip : Object
    {
        [SerializeField] private float _length;

        public float length => _length;
    }

    /// <summary>Plays a clip for its length; the game waits on it.</summary>
    public sealed class Animation : Behaviour
    {
        [SerializeField] private AnimationClip _clip;

        public AnimationClip clip { get => _clip; set => _clip = value; }

        public bool Play(PlayMode mode) => clip != null;
    }

    public sealed class ParticleSystem : Component
    {
        private bool playing;

        public bool isPlaying => playing;

        public void Play() => playing = true;

        public void Stop() => playing = false;
    }

    public sealed class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float _alpha = 1;
        [SerializeField] private bool _interactable = true;
        [SerializeField] private bool _blocksRaycasts = true;

        public float alpha { get => _alpha; set => _alpha = Math.Max(0, Math.Min(1, value)); }
        public bool interactable { get => _interactable; set => _interactable = value; }
        public bool blocksRaycasts { get => _blocksRaycasts; set => _blocksRaycasts = value; }
    }

    public sealed class GUIStyle
    {
        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other?.fontSize ?? 0;
        }

        public int fontSize { get; set; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle button { get; set; } = new GUIStyle();
    }

    /// <summary>Immediate-mode GUI: nothing is drawn on the console, so no button is ever pressed.</summary>
    public class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();

        public static bool Button(Rect position, string text, GUIStyle style) => false;
    }

    /// <summary>No Java here: prints each call and answers the default value.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;

        internal AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Console.WriteLine($"AndroidJava: {className}.{fieldName}");
            return default;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine($"AndroidJava: {className}.{methodName}({string.Join(", ", args)})");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Store
{
    public class AppInfo
    {
        public bool debug { get; set; }
        public string appId { get; set; }
        public string appKey { get; set; }
        public string clientId { get; set; }
        public string clientKey { get; set; }
    }
}

namespace UnityEngine.Serialization
{
    internal static class Namespace { }
}

namespace UnityEngine.Windows
{
    internal static class Namespace { }
}
