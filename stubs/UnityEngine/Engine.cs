// Stand-in for the Unity engine's services and built-in components (UnityEngine): time, input,
// screen, application settings, logging, random numbers, Resources, the camera, textures, sprites,
// materials, audio, the animator, physics bodies and joints without a physics engine, the line
// renderer, the editor attributes, and AndroidJavaClass, which throws as it does off Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 with no setter here; Unity's default is also 0.02, but scripts can set it.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static int frameCount { get; internal set; }
    }

    /// <summary>The pointer, set by the host or a test.</summary>
    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>();
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int button) { return held.Contains(button); }
        public static void SetMouseButton(int button, bool down) { if (down) held.Add(button); else held.Remove(button); }
        internal static void Reset() { held.Clear(); mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height can be set by any caller here and keep their values until Host.Reset;
        /// Unity's are read-only and reflect the real screen.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    /// <summary>Settings that the host or a test sets; Quit only records that it was asked.</summary>
    public static class Application
    {
        public static SystemLanguage systemLanguage { get; set; }
        public static string persistentDataPath { get; set; }
        public static string streamingAssetsPath { get; set; }
        public static bool quitRequested { get; private set; }
        public static void Quit() { quitRequested = true; }
        internal static void Reset()
        {
            systemLanguage = SystemLanguage.English;
            persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in");
            streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            quitRequested = false;
        }
        static Application() { Reset(); }
    }

    public static class Debug
    {
        internal static readonly List<string> messages = new List<string>();
        /// <summary>Everything logged since the last reset, errors prefixed "Error: ".</summary>
        public static IReadOnlyList<string> Messages { get { return messages; } }
        public static bool echo;
        public static void Log(object message) { Write(Convert.ToString(message)); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogException(Exception e) { Write("Error: " + e); }
        static void Write(string line)
        {
            messages.Add(line);
            if (echo) Console.Error.WriteLine(line);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random(0);
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        /// <summary>
        /// The maximum is never returned here, since NextDouble stays below 1; Unity's float Range
        /// includes both ends.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    /// <summary>Loads files from Resources/ beside the build (.png as a Texture2D or Sprite, .mat as a
    /// Material, .wav as an AudioClip) and the prefabs that the host registered.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> files = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            if (assets.TryGetValue(path, out Object asset)) return type.IsInstanceOfType(asset) ? asset : null;
            string key = path + "|" + type.Name;
            if (files.TryGetValue(key, out Object loaded)) return loaded;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
            if (file == null) return null;
            string name = Path.GetFileNameWithoutExtension(file);
            Object result = null;
            switch (Path.GetExtension(file))
            {
                case ".png":
                    Texture2D texture = Texture2D.FromFile(file, name);
                    result = type == typeof(Sprite) ? Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)) : texture;
                    break;
                // The contents of .mat and .wav files are not read, so the asset gets only the
                // file's name; Unity loads the material's settings or the audio data.
                case ".mat": result = new Material { name = name }; break;
                case ".wav": result = new AudioClip { name = name }; break;
            }
            if (result != null && !type.IsInstanceOfType(result)) result = null;
            return files[key] = result;
        }
    }

    public enum CursorMode { Auto, ForceSoftware }
    public static class Cursor
    {
        /// <summary>The cursor image last set; null for the system cursor.</summary>
        public static Texture2D texture { get; internal set; }
        public static void SetCursor(Texture2D tex, Vector2 hotspot, CursorMode mode) { texture = tex; }
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width; this.height = height;
            pixels = new Color[width * height];
        }
        internal static Texture2D FromFile(string file, string name)
        {
            byte[] b = File.ReadAllBytes(file);
            int w = 1, h = 1;
            // Only the width and height from the PNG header are read. The pixels are not decoded
            // and keep the default color, while a texture Unity loads holds the image. A file
            // without the PNG signature gives a 1 by 1 texture.
            if (b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
                h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
            }
            return new Texture2D(w, h) { name = name };
        }

        /// <summary>Copies from the active RenderTexture, which the stand-in never draws into.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                    pixels[(destY + y) * width + destX + x] = new Color(0, 0, 0, 1);
        }
        /// <summary>
        /// Apply does nothing here, because the pixels live only in the array that EncodeToPNG
        /// reads; Unity uploads the changes to the GPU.
        /// </summary>
        public void Apply() { }

        /// <summary>A real PNG of the pixels, 8-bit RGBA.</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color c = pixels[y * width + x];
                    foreach (float v in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Math.Round(Mathf.Clamp01(v) * 255));
                }
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new MemoryStream();
            WriteInt(header, width); WriteInt(header, height);
            header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
            Chunk(png, "IHDR", header.ToArray());
            var zipped = new MemoryStream();
            using (var z = new ZLibStream(zipped, CompressionLevel.Optimal, true)) raw.WriteTo(z);
            Chunk(png, "IDAT", zipped.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void WriteInt(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
        static void Chunk(Stream s, string type, byte[] data)
        {
            WriteInt(s, data.Length);
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(body, 0, body.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            WriteInt(s, (int)~crc);
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name };
        }
    }

    public class Material : Object { }
    public class AudioClip : Object { }

    /// <summary>Keeps what it is told: the clip, volume, whether it plays, and each one-shot clip.</summary>
    public class AudioSource : Behaviour
    {
        [NonSerialized] readonly List<AudioClip> oneShots = new List<AudioClip>();
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public IReadOnlyList<AudioClip> OneShots { get { return oneShots; } }
        /// <summary>
        /// isPlaying stays true after Play until Pause or Stop, even with no clip, since nothing
        /// plays the clip out; in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { oneShots.Add(c); }
    }

    /// <summary>Keeps its bools, speed and current state; runs no animation.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;
        public string state { get; private set; }
        public void Play(string stateName) { state = stateName; }
        public void SetBool(string parameter, bool value) { bools[parameter] = value; }
        public bool GetBool(string parameter) { return bools.TryGetValue(parameter, out bool v) && v; }
    }

    /// <summary>An orthographic camera: maps world and screen points; Render draws nothing.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public RenderTexture targetTexture;
        public int renders { get; private set; }
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.roots.ToList())
                {
                    if (go.isAsset) continue;
                    Camera c = go.GetComponentInChildren<Camera>();
                    if (c != null && c.CompareTag("MainCamera") && c.isActiveAndEnabled) return c;
                }
                return null;
            }
        }
        float UnitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3((s.x - Screen.width / 2f) * UnitsPerPixel + c.x, (s.y - Screen.height / 2f) * UnitsPerPixel + c.y, s.z + c.z);
        }
        public void Render() { renders++; }
    }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

    /// <summary>Holds its values; AddForce adds to velocity over one physics step, with no engine to move it.</summary>
    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
        public float drag;
        public float mass = 1;
        public Vector2 velocity;
        public bool freezeRotation
        {
            get { return (constraints & RigidbodyConstraints2D.FreezeRotation) != 0; }
            set { constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation; }
        }
        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        public void AddForce(Vector2 force) { velocity += force * (Time.fixedDeltaTime / mass); }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }

    /// <summary>A contact as the host reports it: the other object.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Joint2D : Behaviour { }
    public class HingeJoint2D : Joint2D { }
    public class SpringJoint2D : Joint2D { public float distance = 1; }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
        public Material material
        {
            // Returns the shared first material itself; Unity's material getter makes and returns
            // an instance unique to this renderer.
            get { return materials.Length > 0 ? materials[0] : null; }
            set { materials = new[] { value }; }
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public int positionCount { get { return points.Length; } set { Array.Resize(ref points, value); } }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
        public void SetPositions(Vector3[] positions) { points = (Vector3[])positions.Clone(); }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class AndroidJavaException : Exception { public AndroidJavaException(string message) : base(message) { } }

    /// <summary>Off Android there is no Java VM: every call throws, as Unity's does in the editor.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw new AndroidJavaException("Java classes are only available on Android: " + className); }
        public void Call(string methodName, params object[] args) { throw new AndroidJavaException("No Java VM"); }
        public T Call<T>(string methodName, params object[] args) { throw new AndroidJavaException("No Java VM"); }
        public T GetStatic<T>(string fieldName) { throw new AndroidJavaException("No Java VM"); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
