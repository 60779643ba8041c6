// Stand-in for the Unity engine's (UnityEngine) components and services: colliders and raycasts,
// cameras, audio, sprites, navigation, input, time, the GUI, levels, PlayerPrefs, Resources and the
// log, written from what the game's scripts call. Not the real engine: nothing is drawn or heard.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box around the object's position; rotation and scale are ignored.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal Vector3 Min => transform.position + center - size / 2f;
        internal Vector3 Max => transform.position + center + size / 2f;
        internal bool Overlaps(BoxCollider o) =>
            Min.x <= o.Max.x && o.Min.x <= Max.x && Min.y <= o.Max.y && o.Min.y <= Max.y && Min.z <= o.Max.z && o.Min.z <= Max.z;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box collider that the ray enters from outside.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (BoxCollider box in Engine.Boxes())
            {
                float near = float.MinValue, far = float.MaxValue;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { box.Min.x, box.Min.y, box.Min.z }, hi = { box.Max.x, box.Max.y, box.Max.z };
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0f) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1f; continue; }
                    float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                    near = System.Math.Max(near, System.Math.Min(a, b));
                    far = System.Math.Min(far, System.Math.Max(a, b));
                }
                if (near >= 0f && near <= far && near < best)
                {
                    best = near;
                    hit = new RaycastHit { collider = box, distance = near, point = ray.origin + ray.direction * near };
                }
            }
            return hit.collider != null;
        }
    }

    /// <summary>Orthographic: a pixel maps to the plane through the camera's position.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = orthographicSize * 2f / Screen.height;
            return transform.position + transform.right * ((p.x - Screen.width / 2f) * k) + transform.up * ((p.y - Screen.height / 2f) * k) + transform.forward * p.z;
        }
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), transform.forward);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class GUISkin : Object { }
    public class Sprite : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class TextMesh : Component { public string text; }
    public class TextAsset : Object { public string text; }

    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    /// <summary>Walks straight to its destination at its speed; every path is complete.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public Vector3 destination;
        public bool pathPending => false;
        public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;
        public float remainingDistance => Vector3.Distance(transform.position, destination);
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }

    public enum TouchScreenKeyboardType { Default }
    public class TouchScreenKeyboard
    {
        /// <summary>
        /// Shows nothing, and the returned object has no text to read, whereas Unity opens the
        /// device's on-screen keyboard.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert) => new TouchScreenKeyboard();
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, UpArrow }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public Touch(float x, float y, TouchPhase phase) { position = new Vector2(x, y); this.phase = phase; }
    }

    /// <summary>The host feeds touches, keys and the mouse for one frame at a time.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        /// <summary>Mouse button 0 held, and released this frame (a click).</summary>
        public static bool mouseHeld, mouseUp;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        internal static void Clear() { touches = new Touch[0]; keysDown.Clear(); mouseHeld = mouseUp = false; }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 768 in this stub, while Unity reports the size of the actual display or
        /// window; touch and GUI positions are worked out from these numbers.
        /// </summary>
        public static int width = 1280, height = 768;
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        /// <summary>Host control: the text of the boxes and labels drawn this frame.</summary>
        public static readonly List<string> shown = new List<string>();
        public static void Box(Rect position, string text) => shown.Add(text);
        public static void Label(Rect position, string text) => shown.Add(text);
        /// <summary>True when this frame's click falls inside the scaled rect; GUI y runs down.</summary>
        public static bool Button(Rect position, Texture image) =>
            Input.mouseUp && position.Contains(new Vector2(Input.mousePosition.x / matrix.scale.x, (Screen.height - Input.mousePosition.y) / matrix.scale.y));
    }

    public static class Application
    {
        public static int loadedLevel = -1;
        public static string loadedLevelName = "";
        static string dataPath = Path.Combine(System.AppContext.BaseDirectory, "persistent");
        public static string persistentDataPath { get { Directory.CreateDirectory(dataPath); return dataPath; } set => dataPath = value; }
        /// <summary>Loads at the end of the frame; the last call in a frame wins.</summary>
        public static void LoadLevel(int index) => Engine.nextLevel = index;
        public static void LoadLevel(string name) => Engine.nextLevel = name;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
    }

    /// <summary>Text files in the Resources folder beside the program.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            // Only a .txt file is found, and it always comes back as a TextAsset; Unity's
            // Resources.Load also loads other asset types, such as textures and prefabs.
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void LogError(object message) => System.Console.WriteLine("Error: " + message);
        /// <summary>
        /// Both draw nothing in this stub, while Unity draws these lines in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }
}
