// Stand-in for the engine's runtime services: time, input, screen, levels, saved prefs and the log.
namespace UnityEngine
{
    /// <summary>deltaTime is scaled by timeScale.</summary>
    public static class Time
    {
        public static float deltaTime, timeSinceLevelLoad, timeScale = 1;
    }

    public enum KeyCode { Escape, Space }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>The host sets this state; what is released, clicked or scrolled lasts one frame.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition, acceleration;
        public static bool mouseDown;
        public static float scrollWheel;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
        /// <summary>
        /// Only button 0 is tracked; other buttons always read false, unlike in Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        /// <summary>
        /// Every axis but the scroll wheel reads 0, whereas Unity reads the axes set up in its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        internal static void EndFrame()
        {
            released.Clear();
            mouseDown = false;
            scrollWheel = 0;
        }
    }

    public static class Screen
    {
        public static int width, height, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
    }

    /// <summary>A load switches the scene at the start of the next frame; an async one after its progress has climbed.</summary>
    public static class Application
    {
        public static string loadedLevelName;
        internal static string pendingLevel;
        internal static AsyncOperation pendingOperation;

        public static void LoadLevel(string name)
        {
            pendingLevel = name;
            pendingOperation = null;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return pendingOperation = new AsyncOperation();
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            EngineHost.quit = true;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing, whereas Unity draws the ray in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
