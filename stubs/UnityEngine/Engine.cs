// Stand-in for the rest of UnityEngine that the game calls: inspector attributes, Debug,
// Application, PlayerPrefs (kept in a file, see PlayerPrefs), Resources (objects the host registers by path,
// and the text files of the game's resources folder),
// Screen, Input (keys the host presses),
// assets (Sprite, Texture2D, Material, AudioClip, TextAsset; UnityEngine.U2D.SpriteAtlas) and plain
// components (Renderer, Camera,
// AudioSource, Animator, Canvas, CanvasGroup, 2D physics bodies). Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    public abstract class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute { public string fileName; public string menuName; public int order; }
    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type t, Type t2) { } }
    [AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteAlways : Attribute { }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool isDebugBuild => true;
        public static void Log(object message) => Console.WriteLine(message);
        public static void Log(object message, Object context) => Console.WriteLine(message);
        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
            ExceptionLogged?.Invoke(exception);
        }

        /// <summary>Raised for every exception logged, as the editor's console lists them.</summary>
        public static event Action<Exception> ExceptionLogged;
        public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) LogError("Assertion failed: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
    }

    public enum RuntimePlatform { WindowsPlayer = 2, Android = 11, IPhonePlayer = 8, WindowsEditor = 7, LinuxPlayer = 13, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer here, whatever machine runs the host; Unity reports the platform that
        /// is actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static bool isPlaying => true;
        public static string version { get; set; } = "1.0";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string persistentDataPath => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-persistent");
        public static string temporaryCachePath => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-cache");
        public static string dataPath => AppContext.BaseDirectory;
        public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static event Action quitting;

        /// <summary>Ends the host's frame loop after the current frame.</summary>
        public static void Quit()
        {
            EngineLoop.NotifyQuit();
            quitting?.Invoke();
            EngineLoop.quitRequested = true;
        }

        /// <summary>
        /// Only logs the URL; Unity opens it with the system's handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The machine name here, so two processes on one computer get the same value; Unity gives
        /// a device-specific identifier.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string deviceModel => "stand-in";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    /// <summary>
    /// Kept in a file, as the engine keeps them between runs: the file the setting GAME_PLAYER_PREFS
    /// names, else PlayerPrefs.json in the persistent data path. It is read at the first use and
    /// written on every change, so a run that is killed keeps what it set.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;

        public static string FilePath => Environment.GetEnvironmentVariable("GAME_PLAYER_PREFS")
            ?? System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, object> Values => _values ??= Read();

        private sealed class Stored
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Dictionary<string, object> Read()
        {
            var values = new Dictionary<string, object>();
            if (!System.IO.File.Exists(FilePath)) return values;
            var stored = System.Text.Json.JsonSerializer.Deserialize<Stored>(System.IO.File.ReadAllText(FilePath)) ?? new Stored();
            foreach (var p in stored.Ints) values[p.Key] = p.Value;
            foreach (var p in stored.Floats) values[p.Key] = p.Value;
            foreach (var p in stored.Strings) values[p.Key] = p.Value;
            return values;
        }

        private static void Write()
        {
            var stored = new Stored
            {
                Ints = Values.Where(p => p.Value is int).ToDictionary(p => p.Key, p => (int)p.Value),
                Floats = Values.Where(p => p.Value is float).ToDictionary(p => p.Key, p => (float)p.Value),
                Strings = Values.Where(p => p.Value is string).ToDictionary(p => p.Key, p => (string)p.Value)
            };
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(FilePath)));
            System.IO.File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(stored));
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            Write();
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetFloat(string key, float value) => Set(key, value);
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetString(string key, string value) => Set(key, value);
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Write();
        }
        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }
        public static void Save() => Write();
    }

    /// <summary>JsonUtility: public fields to and from JSON (System.Text.Json).</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Unlike JsonUtility, System.Text.Json also writes public properties and skips private
        /// [SerializeField] fields, so a class that relies on either serializes differently here.
        /// </summary>
        private static readonly System.Text.Json.JsonSerializerOptions Options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => obj == null ? "" : System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), Options);
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, Options);
    }

    /// <summary>Assets by path, as the host registers them; Load of an unknown path gives null.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset) => Assets[path] = asset;

        /// <summary>
        /// Set by the host: the blank placeholder for an asset the build does not ship, given its path
        /// and the type the caller asks for (null: none).
        /// </summary>
        public static Func<string, Type, Object> Placeholder;

        public static Object Load(string path) => Load(path, typeof(Object));

        /// <summary>
        /// The game's resources folder (Unity's Assets/Resources), shipped beside the program: a text
        /// file there loads as a TextAsset by its path without the extension, as the engine names it.
        /// </summary>
        public static string Folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path, Type systemTypeInstance)
        {
            // A registered asset that was destroyed (a placeholder of an unloaded scene) is asked for anew.
            var a = Assets.TryGetValue(path, out var found) && found != null ? found
                : (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) ? TextFile(path) : null) ?? Placeholder?.Invoke(path, systemTypeInstance);
            return a != null && (systemTypeInstance.IsInstanceOfType(a) || (a is GameObject && typeof(Component).IsAssignableFrom(systemTypeInstance))) ? a : null;
        }

        /// <summary>The text file of the resources folder at this path, loaded once and kept; null when there is none.</summary>
        private static TextAsset TextFile(string path)
        {
            string folder = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(Folder, path));
            string file = System.IO.Directory.Exists(folder) ? System.IO.Directory.GetFiles(folder, System.IO.Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            var asset = new TextAsset(System.IO.File.ReadAllText(file)) { name = System.IO.Path.GetFileName(path) };
            Register(path, asset);
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            var a = Load(path, typeof(T));
            if (a is T t) return t;
            if (a is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return go.GetComponent<T>();
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
            => Assets.Where(p => p.Key == path || p.Key.StartsWith(path.TrimEnd('/') + "/")).Select(p => p.Value).OfType<T>().ToArray();

        /// <summary>
        /// Does nothing and returns void here; Unity frees assets that nothing references and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        /// <summary>Frees a loaded asset's memory; a later use reloads it. Registered assets stay in memory here, so nothing is freed.</summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }

    /// <summary>A loaded asset bundle: its assets by name (this build reads no bundle files).</summary>
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

        public T LoadAsset<T>(string name) where T : Object => _assets.TryGetValue(name, out var a) ? a as T : null;

        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object
            => _assets.Where(p => p.Key == name || p.Key.StartsWith(name + "/")).Select(p => p.Value).OfType<T>().ToArray();
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, KeypadEnter = 271, F1 = 282,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }

    /// <summary>Input as the host sets it: keys pressed this frame, held keys and axes.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> PressedThisFrame = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Always 0, so no touches ever occur here.
        /// </summary>
        public static int touchCount => 0;
        public static bool GetKeyDown(KeyCode key) => PressedThisFrame.Contains(key);
        public static bool GetKey(KeyCode key) => Held.Contains(key);
        /// <summary>
        /// Always false here, so code that waits for a key release never sees it; Unity reports
        /// true on the frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetMouseButtonDown(int button) => PressedThisFrame.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButton(int button) => Held.Contains(KeyCode.Mouse0 + button);
        /// <summary>
        /// Always false, as GetKeyUp is.
        /// </summary>
        public static bool GetMouseButtonUp(int button) => false;
        public static float GetAxis(string axis) => Axes.TryGetValue(axis, out var v) ? v : 0f;
        /// <summary>
        /// Only the sign of GetAxis here, so an axis set to 0.3 gives 1; Unity's raw value skips
        /// smoothing but keeps an analog stick's 0.3.
        /// </summary>
        public static float GetAxisRaw(string axis) => Math.Sign(GetAxis(axis));
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        /// <summary>
        /// Always 0 here, a mask with no layers, so a Physics2D query given it finds nothing; Unity
        /// sets one bit per named layer.
        /// </summary>
        public static int GetMask(params string[] names) => 0;
        /// <summary>
        /// Always 0, the Default layer, here; Unity gives the layer's index, or -1 for an unknown
        /// name.
        /// </summary>
        public static int NameToLayer(string name) => 0;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        private Color[] _pixels;
        /// <summary>The pixel at (x, y), clamped to the edges; clear until pixels are set.</summary>
        public Color GetPixel(int x, int y)
        {
            if (_pixels == null || width <= 0 || height <= 0) return Color.clear;
            x = Math.Clamp(x, 0, width - 1); y = Math.Clamp(y, 0, height - 1);
            return _pixels[y * width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            _pixels ??= new Color[width * height];
            _pixels[y * width + x] = color;
        }
        /// <summary>
        /// Only checks that data is non-empty: nothing is decoded, and width and height keep their
        /// values, while Unity decodes PNG or JPG data and resizes the texture.
        /// </summary>
        public bool LoadImage(byte[] data) => data != null && data.Length > 0;
        public void Apply() { }
    }

    /// <summary>A text asset (config files): its text and bytes.</summary>
    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; } = "";
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        /// <summary>
        /// Assumes 100 pixels per unit and a centred pivot; Unity uses the sprite's own
        /// pixelsPerUnit and pivot.
        /// </summary>
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
            => new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture?.name };
    }
}

namespace UnityEngine.U2D
{
    /// <summary>A sprite atlas: the sprites packed in it, found by name (null when absent).</summary>
    public class SpriteAtlas : Object
    {
        public readonly System.Collections.Generic.List<Sprite> sprites = new System.Collections.Generic.List<Sprite>();

        public Sprite GetSprite(string name) => sprites.Find(s => s.name == name);
    }
}

namespace UnityEngine
{

    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
        public Vector3 extents => size * 0.5f;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
        public bool Contains(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
    }

    /// <summary>A transform matrix kept as its translation, rotation and scale.</summary>
    public struct Matrix4x4
    {
        public Vector3 translation;
        public Quaternion rotation;
        public Vector3 scale;

        public void SetTRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            translation = pos;
            rotation = q;
            scale = s;
        }

        public Vector3 MultiplyPoint3x4(Vector3 p) => translation + rotation * Vector3.Scale(scale, p);
    }

    public class Shader : Object
    {
        /// <summary>
        /// Never null here, even for a shader that does not exist; Unity returns null when no
        /// shader has that name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> _props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; foreach (var p in source._props) _props[p.Key] = p.Value; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public void SetFloat(string name, float value) => _props[name] = value;
        public float GetFloat(string name) => _props.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetColor(string name, Color value) => _props[name] = value;
        public Color GetColor(string name) => _props.TryGetValue(name, out var v) && v is Color c ? c : Color.white;
        public bool HasColor(string name) => _props.TryGetValue(name, out var v) && v is Color;
        public void SetInt(string name, int value) => _props[name] = value;
        public void SetTexture(string name, Texture value) => _props[name] = value;
        public void SetMatrix(string name, Matrix4x4 value) => _props[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => _props[name + "_ST"] = value;
        public Vector2 GetTextureOffset(string name) => _props.TryGetValue(name + "_ST", out var v) && v is Vector2 o ? o : Vector2.zero;
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Texture mainTexture { get => _props.TryGetValue("_MainTex", out var v) ? v as Texture : null; set => SetTexture("_MainTex", value); }
    }

    /// <summary>A font asset; the material its glyphs are drawn with.</summary>
    public class Font : Object
    {
        public Material material { get; set; }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>An IMGUI event (the one OnGUI handles).</summary>
    public class Event
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        /// <summary>
        /// The same Material as material. In Unity the material getter gives the renderer its own
        /// copy, but here setting a colour through it changes every renderer that shares the
        /// material.
        /// </summary>
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] sharedMaterials => material == null ? new Material[0] : new[] { material };
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// A zero-size box at the object's position; Unity's bounds enclose the drawn geometry.
        /// Collider2D.bounds below does the same.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
        private MaterialPropertyBlock _block;
        public void SetPropertyBlock(MaterialPropertyBlock properties) => _block = properties;
        /// <summary>Copies the renderer's per-object overrides into dest (empty when none were set).</summary>
        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.Clear();
            if (_block != null) foreach (var p in _block.values) dest.values[p.Key] = p.Value;
        }
    }

    /// <summary>Per-renderer material overrides: named values.</summary>
    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public bool isEmpty => values.Count == 0;
        public void Clear() => values.Clear();
        public void SetColor(string name, Color value) => values[name] = value;
        public Color GetColor(string name) => values.TryGetValue(name, out var v) && v is Color c ? c : Color.clear;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        /// <summary>Drawn size for sliced/tiled sprites (set by the game, read back as set).</summary>
        public Vector2 size { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    /// <summary>A particle effect; Play/Stop only switch whether it is playing.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"))
                                     ?? Object.FindObjectOfType<Camera>();
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        /// <summary>
        /// These three return the point unchanged, with no projection; Unity maps the point through
        /// the camera's view and projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) => p;
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
        public Vector3 WorldToViewportPoint(Vector3 p) => p;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float spatialBlend { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// The source stays playing until Stop or Pause, as no time passes for the clip; Unity
        /// stops it when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> _params = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        /// <summary>
        /// Only records the state name; no state runs or advances.
        /// </summary>
        public void Play(string stateName) => _params["__state"] = stateName;
        public void Play(string stateName, int layer, float normalizedTime) => Play(stateName);
        public void SetTrigger(string name) => _params[name] = true;
        public void ResetTrigger(string name) => _params.Remove(name);
        public void SetBool(string name, bool value) => _params[name] = value;
        public bool GetBool(string name) => _params.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => _params[name] = value;
        public void SetInteger(string name, int value) => _params[name] = value;
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public static void ForceUpdateCanvases() { }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public enum CapsuleDirection2D { Vertical, Horizontal }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public CapsuleDirection2D direction { get; set; }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public Vector2 position { get => transform.position; set => transform.position = value; }
        public float gravityScale { get; set; } = 1f;
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic { get; set; }
        public void MovePosition(Vector2 p) => transform.position = p;
        /// <summary>
        /// ForceMode2D.Force is Unity's default, which adds force × fixedDeltaTime ÷ mass each
        /// step; this overload adds the force straight to velocity, so (10, 0) on mass 2 adds 10
        /// here against 0.1 in Unity at a 0.02 s step.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force;
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Impulse ? force / mass : force * Time.fixedDeltaTime / mass;
        public float mass { get; set; } = 1f;
    }

    public enum ForceMode2D { Force, Impulse }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public float distance { get; set; }
        public Vector2 normal { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct ContactFilter2D
    {
        public bool useTriggers;
        public LayerMask layerMask;
        public bool useLayerMask;
    }

    /// <summary>2D queries over the colliders in the scene, by distance from their object's position.</summary>
    public static class Physics2D
    {
        private static IEnumerable<Collider2D> Colliders()
            => Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled);

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = -1)
            => OverlapCircleAll(point, radius, layerMask).FirstOrDefault();

        /// <summary>
        /// Tests only the distance from the object's position, ignoring offset and collider size: a
        /// box whose edge is within radius but whose centre is not is missed here, while Unity
        /// would find it.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1)
            => Colliders().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0 && Vector2.Distance(c.transform.position, point) <= radius).ToArray();

        /// <summary>
        /// Has no effect: the casts and overlaps here still return the pair.
        /// </summary>
        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true) { }

        // Shape casts: the moving shape is taken as its bounding box (a capsule by its size) and swept
        // from origin along direction; each scene collider is the box of its own size around its position.
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
            => SweepAll(origin, size, direction, distance, layerMask).FirstOrDefault();

        /// <summary>
        /// angle and capsuleDirection are ignored, as is BoxCast's angle above, so shapes are never
        /// rotated.
        /// </summary>
        public static RaycastHit2D CapsuleCast(Vector2 origin, Vector2 size, CapsuleDirection2D capsuleDirection, float angle, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
            => SweepAll(origin, size, direction, distance, layerMask).FirstOrDefault();

        public static int CapsuleCastNonAlloc(Vector2 origin, Vector2 size, CapsuleDirection2D capsuleDirection, float angle, Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            int n = 0;
            foreach (var hit in SweepAll(origin, size, direction, distance, layerMask))
            {
                if (n >= results.Length) break;
                results[n++] = hit;
            }
            return n;
        }

        private static Vector2 ShapeSize(Collider2D c) => c is BoxCollider2D b ? b.size : c is CapsuleCollider2D k ? k.size : c is CircleCollider2D r ? Vector2.one * (2f * r.radius) : Vector2.zero;

        /// <summary>Hits nearest first: a slab test of the swept centre against each box grown by half the moving size.</summary>
        private static IEnumerable<RaycastHit2D> SweepAll(Vector2 origin, Vector2 size, Vector2 direction, float distance, int layerMask)
        {
            var hits = new List<RaycastHit2D>();
            Vector2 dir = direction.normalized;
            foreach (var c in Colliders())
            {
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                Vector2 center = (Vector2)c.transform.position + c.offset;
                Vector2 half = (size + ShapeSize(c)) * 0.5f;
                float tEnter = 0f, tExit = distance;
                Vector2 normal = Vector2.zero;
                bool miss = false;
                for (int axis = 0; axis < 2 && !miss; axis++)
                {
                    float o = origin[axis], d = dir[axis], lo = center[axis] - half[axis], hi = center[axis] + half[axis];
                    if (Mathf.Abs(d) < 1e-6f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d, side = -1f;
                    if (t1 > t2) { (t1, t2) = (t2, t1); side = 1f; }
                    if (t1 > tEnter) { tEnter = t1; normal = axis == 0 ? new Vector2(side, 0f) : new Vector2(0f, side); }
                    tExit = Mathf.Min(tExit, t2);
                    miss = tEnter > tExit;
                }
                if (miss) continue;
                if (normal == Vector2.zero)
                {
                    // Overlapping at the start: the normal points out along the axis of least overlap.
                    Vector2 delta = origin - center;
                    float px = half.x - Mathf.Abs(delta.x), py = half.y - Mathf.Abs(delta.y);
                    normal = px < py ? new Vector2(delta.x >= 0 ? 1f : -1f, 0f) : new Vector2(0f, delta.y >= 0 ? 1f : -1f);
                }
                hits.Add(new RaycastHit2D { collider = c, point = origin + dir * tEnter, distance = tEnter, normal = normal });
            }
            return hits.OrderBy(h => h.distance);
        }
    }
}

namespace UnityEngine.Serialization
{
    /// <summary>Names a field's former serialized name; it only marks the field.</summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
