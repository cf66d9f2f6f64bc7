// Stands in for Unity's player loop, input, physics and services; Engine is the host's side of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string loading;
        static bool heldBefore;

        public static string Scene { get; private set; }
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void Register(string scene, Action build) { builders[scene] = build; }

        // takes an object out of the scene, to be instantiated later
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            return gameObject;
        }

        // sets the mouse for the next frame
        public static void Mouse(Vector3 position, bool held)
        {
            Input.mousePosition = position;
            Input.held = held;
        }

        public static void Frame(float deltaTime)
        {
            if (loading != null)
            {
                objects.ForEach(o => o.live = false);
                objects.Clear();
                Scene = loading;
                loading = null;
                builders[Scene]();
            }
            Time.deltaTime = deltaTime;
            Input.down = Input.held && !heldBefore;
            heldBefore = Input.held;
            // Only Start and Update are called here, while Unity's player loop also calls Awake,
            // OnEnable, FixedUpdate, LateUpdate and others.
            List<MonoBehaviour> scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                if (Runs(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started))
            {
                if (Runs(script))
                {
                    Call(script, "Update");
                }
            }
        }

        // sends a pointer event to the object's event triggers and handlers
        public static void Send(GameObject target, EventTriggerType type, PointerEventData data)
        {
            foreach (Component component in target.components.ToArray())
            {
                if (component is EventTrigger trigger)
                {
                    trigger.triggers.Where(e => e.eventID == type).ToList().ForEach(e => e.callback.Invoke(data));
                }
                if (type == EventTriggerType.PointerDown && component is IPointerDownHandler down)
                {
                    down.OnPointerDown(data);
                }
                if (type == EventTriggerType.PointerUp && component is IPointerUpHandler up)
                {
                    up.OnPointerUp(data);
                }
            }
        }

        static bool Runs(MonoBehaviour script) { return script.gameObject.live && script.gameObject.activeSelf; }

        // the engine calls the scripts' methods, private ones too, by name
        internal static void Call(Component component, string method)
        {
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static bool held, down;

        public static Vector3 mousePosition { get; internal set; }
        // a mouse, no touch screen
        public static Touch[] touches { get { return new Touch[0]; } }

        /// <summary>
        /// Only the left button (0) is tracked, so any other button reads as not held, unlike
        /// Unity, which also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Physics
    {
        // boxes are taken as unturned: the only caller passes Quaternion.identity
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation)
        {
            return Engine.objects.Where(o => o.activeSelf && Meets(o.transform, center, halfExtents))
                .SelectMany(o => o.components.OfType<Collider>()).ToArray();
        }

        /// <summary>
        /// Each object's box comes from its transform's position and localScale, while Unity tests
        /// each collider's own shape and size.
        /// </summary>
        static bool Meets(Transform box, Vector3 center, Vector3 halfExtents)
        {
            return Math.Abs(box.position.x - center.x) <= box.localScale.x / 2 + halfExtents.x
                && Math.Abs(box.position.y - center.y) <= box.localScale.y / 2 + halfExtents.y
                && Math.Abs(box.position.z - center.z) <= box.localScale.z / 2 + halfExtents.z;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // kept in a plain file in the working folder, so that what one run sets the next one reads
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        public static bool HasKey(string key) { return Read().ContainsKey(key); }
        public static string GetString(string key) { return Read().GetValueOrDefault(key, ""); }

        public static int GetInt(string key)
        {
            int.TryParse(GetString(key), out int value);
            return value;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        /// <summary>
        /// The file is rewritten on every set, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        // a plain stand-in for the browser: says which address would open
        public static void OpenURL(string url) { Console.WriteLine("(browser) " + url); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // takes effect at the start of the next frame
        public static void LoadScene(string sceneName)
        {
            if (Engine.builders.ContainsKey(sceneName))
            {
                Engine.loading = sceneName;
            }
            else
            {
                Console.WriteLine("Error: scene '" + sceneName + "' is not in the build");
            }
        }
    }
}
