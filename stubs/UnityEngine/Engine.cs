// Stand-in for Unity's engine services the scripts call: Debug, Time, Input, Screen, PlayerPrefs,
// Application, SceneManager, Resources, WWW and the inspector attributes. Hosts set input and the
// screen; quitting and opening a URL are recorded, not acted on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Stand-in only: every message logged, errors prefixed "Error: ".</summary>
        public static readonly List<string> Messages = new List<string>();
        static void Write(string text) { Messages.Add(text); Console.WriteLine(text); }
        public static void Log(object message) { Write("" + message); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogException(Exception exception) { Write("Error: " + exception); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public enum KeyCode { R = 114, F1 = 282 }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        /// <summary>Stand-in only: the host presses a key; GetKeyDown is true during the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }
        /// <summary>Stand-in only: the host releases a key; GetKeyUp is true during the next frame.</summary>
        public static void ReleaseKey(KeyCode key) { up.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition { get; set; }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Clear() { EndFrame(); mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>Set by the host.</summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    // Kept in memory and written to a file by Save, as Unity keeps them; Reload (stand-in only) reads the
    // file back, as a new launch would.
    public static class PlayerPrefs
    {
        /// <summary>Stand-in only: the file the prefs are kept in.</summary>
        public static string FilePath = Path.Combine(Path.GetTempPath(), "unity-standin-playerprefs.txt");
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values { get { if (values == null) Reload(); return values; } }

        /// <summary>Stand-in only: drops what is in memory and reads the file.</summary>
        public static void Reload()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Uri.UnescapeDataString(p[0]), text = Uri.UnescapeDataString(p[2]);
                values[key] = p[1] == "i" ? int.Parse(text, CultureInfo.InvariantCulture)
                    : p[1] == "f" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
            }
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t"
                + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
                + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
    }

    public static class Application
    {
        /// <summary>Stand-in only: how many times the game asked to quit (nothing exits).</summary>
        public static int quitRequests { get; private set; }
        /// <summary>Stand-in only: the URLs the game asked to open (no browser starts).</summary>
        public static readonly List<string> openedURLs = new List<string>();
        public static void Quit() { quitRequests++; }
        public static void OpenURL(string url) { openedURLs.Add(url); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
        internal static void Clear() { quitRequests = 0; openedURLs.Clear(); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>Stand-in only: the host puts an asset (a prefab, say) under a Resources path.</summary>
        public static void Add(string path, Object asset) { assets[path] = asset; }
        public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        internal static void Clear() { assets.Clear(); }
    }

    // A real HTTP GET, run in the background.
    public class WWW
    {
        readonly Task task;
        public bool isDone { get { return task.IsCompleted; } }
        public string error { get; private set; }
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public WWW(string url) { task = Task.Run(() => Fetch(url)); }

        async Task Fetch(string url)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    foreach (var h in response.Headers.Concat(response.Content.Headers)) responseHeaders[h.Key] = string.Join(", ", h.Value);
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.Message; }
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public abstract class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    // Loading destroys the current objects and makes the scene active; scenes are not written, so a
    // host builds the new scene's objects after the load.
    public static class SceneManager
    {
        /// <summary>Stand-in only: the build's scene list; a name loaded for the first time is added.</summary>
        public static readonly List<string> buildScenes = new List<string> { "Main" };
        static Scene active = new Scene { name = "Main", buildIndex = 0 };
        public static Scene GetActiveScene() { return active; }
        public static Scene GetSceneAt(int index)
        {
            if (index != 0) throw new ArgumentException("Index " + index + " is out of range");
            return active;
        }
        public static void LoadScene(string sceneName)
        {
            if (!buildScenes.Contains(sceneName)) buildScenes.Add(sceneName);
            LoadScene(buildScenes.IndexOf(sceneName));
        }
        public static void LoadScene(int sceneBuildIndex)
        {
            while (buildScenes.Count <= sceneBuildIndex) buildScenes.Add("Scene" + buildScenes.Count);
            Host.Unload();
            active = new Scene { name = buildScenes[sceneBuildIndex], buildIndex = sceneBuildIndex };
        }
        internal static void Clear()
        {
            buildScenes.Clear(); buildScenes.Add("Main");
            active = new Scene { name = "Main", buildIndex = 0 };
        }
    }
}
