// Stand-in for the engine's player loop: the host registers scene builders and runs frames; this
// calls the scripts' messages, invokes and level loads in the engine's order.
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        public static bool quit;
        static float clock;
        static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

        /// <summary>Empties the scene and every piece of engine state, as a new start of the program.</summary>
        public static void Reset(int seed)
        {
            objects.Clear();
            scenes.Clear();
            invokes.Clear();
            PlayerPrefs.values.Clear();
            Input.held.Clear();
            Input.touches.Clear();
            Input.EndFrame();
            Input.mousePosition = Input.acceleration = default;
            Physics.Reset();
            Random.InitState(seed);
            Application.pendingLevel = null;
            Application.pendingOperation = null;
            AudioListener.volume = Time.timeScale = 1;
            clock = Time.timeSinceLevelLoad = 0;
            quit = false;
        }

        /// <summary>A GameObject kept out of the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>One frame: a pending load, starts, the fixed step with physics, updates, then due invokes.</summary>
        public static void Frame(float seconds)
        {
            LoadPending();
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Each("Awake", b => !b.awoken && (b.awoken = true));
            Each("Start", b => !b.started && (b.started = true));
            Each("FixedUpdate", b => true);
            Physics.Step(Time.deltaTime);
            Each("Update", b => true);
            foreach (var invoke in invokes.Where(i => i.due <= clock).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.target) Call(invoke.target, invoke.method);
            }
            Input.EndFrame();
        }

        static void LoadPending()
        {
            var operation = Application.pendingOperation;
            if (Application.pendingLevel == null || operation != null && (operation.progress += 0.25f) < 1) return;
            string name = Application.pendingLevel;
            Application.pendingLevel = null;
            if (!scenes.TryGetValue(name, out var build))
            {
                Console.WriteLine("error: Level '" + name + "' couldn't be loaded");
                return;
            }
            foreach (var gameObject in objects.ToList()) gameObject.DestroyTree();
            Console.WriteLine("load " + name);
            Application.loadedLevelName = name;
            Time.timeSinceLevelLoad = 0;
            build();
            if (operation != null) operation.isDone = true;
        }

        static void Each(string message, Func<MonoBehaviour, bool> due)
        {
            foreach (var behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy && due(behaviour)) Call(behaviour, message);
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            if (Method(target.GetType(), method) == null)
                Console.WriteLine("error: Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
            else
                invokes.Add((target, method, clock + delay));
        }

        /// <summary>Calls the message on each enabled script of the object that has it, whatever its access.</summary>
        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                if (behaviour && behaviour.enabled) Call(behaviour, message, args);
        }

        static MethodInfo Method(Type type, string name) => type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        /// <summary>A script's exception is logged and the frame goes on, as in the engine.</summary>
        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            try
            {
                Method(behaviour.GetType(), message)?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + behaviour.GetType().Name + "." + message);
            }
        }
    }
}
