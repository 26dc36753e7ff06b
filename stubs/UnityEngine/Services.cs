// Stand-in for Unity's services the scripts call: Input, Application, PlayerPrefs, Resources (TextAsset,
// Sprite, prefabs), WWW, SceneManager, NavMeshAgent and the renderers. Only the members the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum KeyCode { Space, Q, W, E, R }

    // The host sets the input of one frame: keys down by Unity's name ("q", "1", "space"), a left click.
    public static class Input
    {
        internal static readonly HashSet<string> down = new HashSet<string>(), held = new HashSet<string>();
        internal static bool mouseDown;
        public static Vector3 mousePosition { get; internal set; }

        static string Name(KeyCode key) => key.ToString().ToLowerInvariant();
        /// <summary>
        /// Only keys set with HoldKey count here, so a key given by PressKey is down but not held;
        /// in Unity, GetKey is also true in the frame GetKeyDown is.
        /// </summary>
        public static bool GetKey(KeyCode key) => held.Contains(Name(key));
        public static bool GetKeyDown(KeyCode key) => down.Contains(Name(key));
        public static bool GetKeyDown(string name) => down.Contains(name);
        /// <summary>
        /// Only the left button can be down here; any other button always gives false, whereas
        /// Unity reports each button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        internal static void Clear()
        {
            down.Clear();
            mouseDown = false;
        }

        // The host's side.
        public static void PressKey(string name) => down.Add(name.ToLowerInvariant());
        public static void HoldKey(string name, bool hold) { if (hold) held.Add(name.ToLowerInvariant()); else held.Remove(name.ToLowerInvariant()); }
        public static void Pointer(Vector3 position, bool leftButtonDown) { mouseDown = leftButtonDown; mousePosition = position; }
    }

    public static class Application
    {
        static string dataPath_;
        // src/Assets, found above the running program.
        public static string dataPath
        {
            get
            {
                for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dataPath_ == null && dir != null; dir = dir.Parent)
                    if (Directory.Exists(Path.Combine(dir.FullName, "src", "Assets"))) dataPath_ = Path.Combine(dir.FullName, "src", "Assets");
                return dataPath_;
            }
        }
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        static string persistent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "卡牌");
        // Always there, as in Unity; the host or a test may point it elsewhere.
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(persistent).FullName;
            set => persistent = value;
        }
        public static void Quit() => Engine.quitRequested = true;
    }

    // Kept in PlayerPrefs.json under persistentDataPath, so that they last between runs.
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Int = new Dictionary<string, int>();
            public Dictionary<string, float> Float = new Dictionary<string, float>();
            public Dictionary<string, string> String = new Dictionary<string, string>();
        }
        internal static string loadedFrom;
        static Store store;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Store Data
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        static void Set<T>(Dictionary<string, T> values, string key, T value)
        {
            // Writes the file on every changed value here, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save or quit.
            if (values.TryGetValue(key, out var old) && Equals(old, value)) return;
            values[key] = value;
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(store));
        }

        public static int GetInt(string key) => Data.Int.TryGetValue(key, out var v) ? v : 0;
        public static float GetFloat(string key) => Data.Float.TryGetValue(key, out var v) ? v : 0;
        public static string GetString(string key) => Data.String.TryGetValue(key, out var v) ? v : "";
        public static void SetInt(string key, int value) => Set(Data.Int, key, value);
        public static void SetFloat(string key, float value) => Set(Data.Float, key, value);
        public static void SetString(string key, string value) => Set(Data.String, key, value);
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object { }

    // Resources/<name>.json or .txt as a TextAsset, Resources/<name>.png as a Sprite, prefabs the host registered.
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path);
            if (type.IsAssignableFrom(typeof(GameObject)) && prefabs.TryGetValue(path, out var prefab)) return prefab;
            if (type.IsAssignableFrom(typeof(TextAsset)))
                foreach (var ext in new[] { ".json", ".txt" })
                    if (File.Exists(file + ext)) return new TextAsset { name = path, text = File.ReadAllText(file + ext) };
            if (type.IsAssignableFrom(typeof(Sprite)) && File.Exists(file + ".png"))
            {
                if (!sprites.TryGetValue(path, out var sprite)) sprites[path] = sprite = new Sprite { name = path };
                return sprite;
            }
            return null;
        }
    }

    // Reads a file URL.
    public class WWW
    {
        public WWW(string url)
        {
            // Only local files are read here, and during construction, so isDone is true at once;
            // Unity's WWW also fetches over HTTP and completes asynchronously.
            var path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path)) bytes = File.ReadAllBytes(path); else error = "cannot read " + url;
        }
        public bool isDone => true;
        public string error { get; }
        public byte[] bytes { get; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Returns a new shader for any name here, whereas Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) => name = shader?.name;
    }

    public class LineRenderer : Behaviour
    {
        readonly Vector3[] positions = new Vector3[2];
        public Material material { get; set; }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.AI
{
    // Moves its object straight toward the destination at speed units a second while enabled; like Unity's
    // agents it does not walk into another agent (their radii keep them apart).
    public class NavMeshAgent : Behaviour
    {
        Vector3? destination;
        public float speed { get; set; } = 3.5f;
        public float radius { get; set; } = 0.5f;
        public bool updateUpAxis { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; return true; }

        internal void Step(List<NavMeshAgent> agents)
        {
            if (destination is not Vector3 d) return;
            var next = Vector3.MoveTowards(transform.position, d, speed * Time.deltaTime);
            foreach (var other in agents)
            {
                if (other == this || !other.enabled || !other.gameObject.activeInHierarchy) continue;
                var at = other.transform.position;
                float gap = Vector3.Distance(next, at);
                if (gap < radius + other.radius && gap < Vector3.Distance(transform.position, at)) return;
            }
            transform.position = next;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
        // At the end of the frame.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

// These two exist only because scripts import them.
namespace UnityEngine.SocialPlatforms { internal static class Imported { } }
namespace UnityEngine.Networking { internal static class Imported { } }
