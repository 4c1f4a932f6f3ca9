// Stand-in for Unity's runtime services the scripts call: Time, Input, Screen, Application, Debug,
// PlayerPrefs (a plain text file in the data folder), Resources (files copied from src/Resources),
// Random, SceneManager, the yield instructions and the attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int yieldFrame, yieldTick;
        internal bool done;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Time
    {
        public static float time { get { return Engine.time; } }
        public static float deltaTime { get { return Engine.deltaTime; } }
        public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
    }

    public enum KeyCode { None, Escape, LeftArrow, RightArrow, Q, W }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.KeyDown(key); }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index), "no touches here"); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 x 720, unlike Unity, which reports the actual window or screen size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public static class Application
    {
        /// <summary>The data folder: GAME_DATA_DIR, else ~/.local/share/cricket-batting.</summary>
        public static string DataFolder;
        /// <summary>Every address OpenURL was asked to open, in order; the host prints them.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        public static event Action<string> UrlOpened;

        public static string persistentDataPath
        {
            get
            {
                if (DataFolder == null)
                    DataFolder = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ??
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "cricket-batting");
                Directory.CreateDirectory(DataFolder);
                return DataFolder;
            }
        }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        /// <summary>
        /// Always LinuxPlayer, unlike Unity, which reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Debug.Log("OpenURL " + url);
            UrlOpened?.Invoke(url);
        }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        internal static void Write(string level, object message)
        {
            // Messages are appended to game.log in the data folder with a time stamp, instead of
            // going to Unity's console and player log.
            File.AppendAllText(Path.Combine(Application.persistentDataPath, "game.log"),
                DateTime.Now.ToString("HH:mm:ss ") + level + " " + message + Environment.NewLine);
        }
        public static void Log(object message) { Write("LOG", message); }
    }

    /// <summary>Key/value store kept in PlayerPrefs.txt in the data folder, one "key&lt;TAB&gt;type&lt;TAB&gt;value" a line.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Reload() { values = null; }
        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!System.IO.File.Exists(File)) return values;
                foreach (string line in System.IO.File.ReadAllLines(File))
                {
                    string[] p = line.Split('\t');
                    if (p.Length < 3) continue;
                    string v = string.Join("\t", p.Skip(2));
                    if (p[1] == "int") values[p[0]] = int.Parse(v, CultureInfo.InvariantCulture);
                    else if (p[1] == "float") values[p[0]] = float.Parse(v, CultureInfo.InvariantCulture);
                    else values[p[0]] = v.Replace("\\n", "\n");
                }
                return values;
            }
        }
        static void Set(string key, object value)
        {
            if (Values.TryGetValue(key, out object old) && Equals(old, value)) return;
            values[key] = value;
            // Each change is written to the file at once, unlike Unity, which keeps changes in
            // memory until PlayerPrefs.Save or quitting.
            Save();
        }
        static void Save()
        {
            System.IO.File.WriteAllLines(File, Values.Select(kv =>
                kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" +
                (kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : kv.Value.ToString().Replace("\n", "\\n"))));
        }
        public static int GetInt(string key) { return GetInt(key, 0); }
        static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Reads the files of src/Resources, copied beside the program as Resources/.</summary>
    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load<TextAsset>(path); }
        public static T Load<T>(string path) where T : Object
        {
            // Only an .xml file is read, and it comes back as a TextAsset, so asking for a type
            // TextAsset does not derive from gives null, unlike Unity, which loads any asset kind.
            string file = Path.Combine(Root, path + ".xml");
            if (!System.IO.File.Exists(file)) return null;
            return new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(file) } as T;
        }
        public static Object[] LoadAll(string path, Type type)
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new Object[0];
            // The type argument is ignored, and every file in the folder becomes an empty Sprite
            // named after the file.
            return Directory.GetFiles(dir).OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .Select(f => (Object)new Sprite { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static float value { get { return (float)random.NextDouble(); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        internal Scene(string name) { this.name = name; }
        public GameObject[] GetRootGameObjects()
        {
            string n = name;
            return Engine.Live().Where(g => g.transform.parent == null && g.sceneName == n).ToArray();
        }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene(Engine.ActiveScene); }
    }
}
