/*
 * Stand-in for the Unity engine's value types, statics and plain components: just the members
 * that the game's scripts call. What a device would do (vibration, sound, the Android side,
 * quitting) is printed, a line each.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
        public static Vector3 operator /(Vector3 a, float k) { return new Vector3(a.x / k, a.y / k, a.z / k); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    /// <summary>
    /// Only None and Escape exist here, out of the many keys that Unity defines.
    /// </summary>
    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static bool mouseDown, mouseUp, mouseHeld;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>
        /// Always the origin here, where Unity reports the pointer's screen position.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
    }

    public static class Mathf
    {
        public static float Max(float a, float b) { return Math.Max(a, b); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        /// <summary>
        /// Only stored; frames here always advance by Engine.FrameTime whatever it holds.
        /// </summary>
        public static int targetFrameRate { get; set; }

        public static bool isLoadingLevel { get { return Engine.pendingScene != null; } }

        // The host quits after the frame: OnDisable everywhere, then exit.
        public static void Quit()
        {
            if (Engine.quitRequested) return;
            Console.WriteLine("Application.Quit");
            Engine.quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so each run draws the same numbers, unlike Unity, whose generator is
        /// seeded differently each run.
        /// </summary>
        internal static readonly System.Random generator = new System.Random(0);

        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Handheld.Vibrate"); }
    }

    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        /// <summary>
        /// Builds an object named after the field instead of reading the Java field.
        /// </summary>
        public T GetStatic<T>(string field) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(className + "." + field);
        }

        /// <summary>
        /// Prints the call instead of calling the Java method.
        /// </summary>
        public void CallStatic(string method, params object[] args)
        {
            Console.WriteLine(("AndroidJavaObject.CallStatic " + method + " " + string.Join(" ", args)).TrimEnd());
        }

        // No Java reference is held here.
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>
    /// Stored in PlayerPrefs.txt in the working directory, one key=value per line, read on first
    /// use; only Save writes it, while Unity also saves when the application quits.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FileName))
                    foreach (var line in File.ReadAllLines(FileName))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0f;
        }

        public static string GetString(string key) { return Values.TryGetValue(key, out var v) ? v : ""; }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

        public static void SetFloat(string key, float value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

        public static void SetString(string key, string value) { Values[key] = value ?? ""; }

        public static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) { return LitJson.JsonMapper.ToJson(obj); }

        public static T FromJson<T>(string json) { return LitJson.JsonMapper.ToObject<T>(json); }
    }

    // A blocking HTTP GET at construction; when the request fails, text is empty and error says why.
    public class WWW : IDisposable
    {
        readonly string url;
        readonly byte[] bytes = new byte[0];

        public string error { get; }

        /// <summary>
        /// Unity's WWW downloads in the background instead, to be yielded on or polled.
        /// </summary>
        public WWW(string url)
        {
            this.url = url;
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                {
                    var response = client.GetAsync(url).GetAwaiter().GetResult();
                    if (response.IsSuccessStatusCode) bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    else error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.Message; }
        }

        // Nothing native is held here.
        public void Dispose() { }

        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        // The size comes from the PNG header; anything else gives an 8 x 8 texture.
        public Texture2D texture
        {
            get
            {
                bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                var tex = png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
                tex.name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath);
                return tex;
            }
        }

        int BigEndian(int at) { return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3]; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { if (clip) Console.WriteLine("AudioSource.Play " + clip.name); }

        public void Stop() { if (clip) Console.WriteLine("AudioSource.Stop " + clip.name); }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.Walk().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }

        /// <summary>
        /// A plain offset by the camera's position, with none of the projection that Unity applies;
        /// ScreenToWorldPoint undoes it.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position + transform.position; }
    }

    // MovePosition takes effect at the physics step, the last call winning.
    public class Rigidbody : Component
    {
        internal Vector3? pending;

        public void MovePosition(Vector3 position) { pending = position; }
    }

    // A sphere of radius 0.5 x its object's localScale.x.
    public class Collider : Behaviour
    {
        internal float radius { get { return 0.5f * transform.localScale.x; } }
    }

    // Hits like the sphere above.
    public class BoxCollider : Collider { }

    public class Material
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Behaviour
    {
        public Material material = new Material();

        internal override void OnCopied() { material = new Material { color = material.color }; }
    }

    public class ParticleSystem : Component { }
}
