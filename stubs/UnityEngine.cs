// A plain stand-in for the Unity engine, not Unity itself: only the members that the scripts, the
// start and the tests call, so that the scripts build and run here. The Engine class at the end is
// the engine's own part, which the host drives; it is not Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // As in Unity, `if (obj)` is false for a missing object.
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        /// <summary>Creates the object in the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name, private ones too, on each MonoBehaviour of the object.</summary>
        public void SendMessage(string method, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                b.Call(method, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>No parents in the stand-in, so local and world positions are the same.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        // Degrees, applied about Z, then X, then Y, as in Unity.
        public Vector3 eulerAngles;

        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 right => Turn(Vector3.right);
        public Vector3 forward => Turn(new Vector3(0, 0, 1));

        Vector3 Turn(Vector3 v)
        {
            var r = eulerAngles * (float)(Math.PI / 180);
            float cx = MathF.Cos(r.x), sx = MathF.Sin(r.x), cy = MathF.Cos(r.y), sy = MathF.Sin(r.y), cz = MathF.Cos(r.z), sz = MathF.Sin(r.z);
            v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
            v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
            return new Vector3(v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 v) => position += Turn(v);

        public void LookAt(Transform target)
        {
            var f = (target.position - position).normalized;
            eulerAngles = new Vector3(-MathF.Asin(f.y), MathF.Atan2(f.x, f.z), 0) * (float)(180 / Math.PI);
        }

        // Adding to the angles turns about the object's own X while it has no Z angle, as the pedal.
        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => this * (1 / magnitude);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    /// <summary>Kept in memory only.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => key == Engine.heldKey;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        internal int level;
    }

    public static class Application
    {
        /// <summary>Clears the old scene's objects and builds the scene of that build index.</summary>
        public static void LoadLevel(int index)
        {
            Engine.objects.Clear();
            Engine.loading = null;
            Engine.scenes[index]();
        }

        public static AsyncOperation LoadLevelAsync(int index) => Engine.loading = new AsyncOperation { level = index };

        public static void Quit() => Engine.quit = true;
    }

    /// <summary>
    /// The engine's own part, driven by the host (not Unity's API): the loaded scene's objects, the
    /// scene-building code by build index, the held key, the quit request and the frame step.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static KeyCode heldKey;
        public static bool quit;
        internal static AsyncOperation loading;

        /// <summary>
        /// Advances time, lets a pending async load rise over a second and load at 1, then calls Start
        /// once and Update on each enabled MonoBehaviour of each active object.
        /// </summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var load = loading;
            if (load != null && (load.progress = Math.Min(1, load.progress + seconds)) >= 1)
            {
                load.isDone = true;
                Application.LoadLevel(load.level);
            }
            var live = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in live)
            {
                b.Call("Update");
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        /// <summary>What the scene wires the button to.</summary>
        public Action onClick;
    }
}
