// Stand-in for the Unity engine (old API): the UnityEngine members that the game's scripts call, and
// Engine, through which a host loads a scene, steps frames and reports a trigger contact. It renders
// nothing and simulates no physics beyond moving a CharacterController by what it is asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type)
        {
            return Engine.objects.SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject is removed, and at once; a Component passed here stays in place,
            // whereas Unity destroys components too and does so at the end of the frame.
            Engine.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is taken as a tag here, whereas Unity throws when the tag is not defined.
        /// </summary>
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)GetComponent(typeof(Transform)); } }
        public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

        public static GameObject Find(string name) { return Engine.objects.Find(go => go.name == name); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = new Quaternion { w = 1 };
    }

    public class Collider : Component { }

    public class CharacterController : Collider
    {
        public Vector3 velocity;

        public void Move(Vector3 motion)
        {
            transform.position += motion;
            // Moves by the full motion with no collision check and returns nothing, unlike Unity's
            // Move, which stops at colliders and returns collision flags; velocity is motion
            // divided by deltaTime.
            velocity = motion * (1 / Time.deltaTime);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Material
    {
        public Texture mainTexture;
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public Vector2 GetTextureOffset(string property) { Vector2 v; return offsets.TryGetValue(property, out v) ? v : new Vector2(0, 0); }
        public Vector2 GetTextureScale(string property) { Vector2 v; return scales.TryGetValue(property, out v) ? v : new Vector2(1, 1); }
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
        public void SetTextureScale(string property, Vector2 scale) { scales[property] = scale; }
    }

    public class Texture : Object { }

    /// <summary>A blank placeholder: the art is not part of the scripts.</summary>
    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class GUITexture : Component
    {
        public Texture texture;
        public Color color = Color.white;
        public Rect pixelInset;
    }

    public struct Rect { public float x, y, width, height; }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public void Normalize()
        {
            float length = (float)Math.Sqrt(x * x + y * y + z * z);
            // A zero vector stays zero, but a very small one is still scaled up here, while Unity
            // sets a vector too small to normalize to zero.
            if (length > 0)
                this = this * (1 / length);
        }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion { public float x, y, z, w; }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    public static class Time { public static float time, deltaTime; }
    public static class Input { public static Vector3 acceleration; }
    public static class Physics { public static Vector3 gravity = new Vector3(0, -9.81f, 0); }
    /// <summary>
    /// A fixed 480 by 800, where Unity reports the actual screen.
    /// </summary>
    public static class Screen { public static int width = 480, height = 800; }
    public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

    /// <summary>What LoadLevelAsync gives back; a coroutine waiting on it ends with its scene.</summary>
    public class AsyncOperation { }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public static class Application
    {
        /// <summary>The level a script asked for, for the host to load after the frame.</summary>
        public static string levelToLoad;
        public static string loadedLevelName;
        public static string openedURL;
        public static bool quitAsked;

        public static void LoadLevel(string name) { levelToLoad = name; }
        public static AsyncOperation LoadLevelAsync(string name) { levelToLoad = name; return new AsyncOperation(); }
        public static void OpenURL(string url) { openedURL = url; Debug.Log("open " + url); }
        public static void Quit() { quitAsked = true; Debug.Log("quit"); }
    }

    /// <summary>Kept in memory; Save() writes them to the file at path, which Load reads on the next run.</summary>
    public static class PlayerPrefs
    {
        public static string path;
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static string GetString(string key) { object v; values.TryGetValue(key, out v); return v as string ?? ""; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }

        public static void Save()
        {
            if (path != null)
                File.WriteAllLines(path, values.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
        }

        public static void Load(string file)
        {
            path = file;
            values.Clear();
            if (file == null || !File.Exists(file))
                return;
            foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                values[p[1]] = p[0] == "int" ? (object)int.Parse(p[2]) : p[2];
        }
    }

    public enum TouchScreenKeyboardType { NamePhonePad }

    /// <summary>The on-screen keyboard: the host sets text as a player types, and done when it closes.</summary>
    public class TouchScreenKeyboard
    {
        public string text;
        public bool done;
        public static TouchScreenKeyboard current;
        public static bool visible { get { return current != null; } }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type)
        {
            return current = new TouchScreenKeyboard { text = text };
        }
    }

    /// <summary>The engine's player loop, as a host drives it.</summary>
    public static class Engine
    {
        private class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }

        public static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static double clock;

        /// <summary>A new run: no scene, the clock at 0, the device level, prefs read from prefsPath.</summary>
        public static void Reset(string prefsPath)
        {
            LoadScene(null);
            clock = Time.time = 0;
            Input.acceleration = Vector3.zero;
            TouchScreenKeyboard.current = null;
            Application.openedURL = null;
            Application.quitAsked = false;
            PlayerPrefs.Load(prefsPath);
        }

        /// <summary>Drops the old scene's objects and coroutines; the host then builds the new one.</summary>
        public static void LoadScene(string name)
        {
            objects.Clear();
            started.Clear();
            routines.Clear();
            Application.loadedLevelName = name;
            Application.levelToLoad = null;
        }

        public static void Frame(float dt)
        {
            clock += dt;
            Time.time = (float)clock;
            Time.deltaTime = dt;
            Routine[] waiting = routines.ToArray();
            List<MonoBehaviour> fresh = Behaviours().Where(started.Add).ToList();
            foreach (MonoBehaviour b in fresh)
                Call(b, "Main");
            foreach (MonoBehaviour b in fresh)
            {
                IEnumerator routine = Call(b, "Start") as IEnumerator;
                if (routine != null)
                    StartCoroutine(b, routine);
            }
            foreach (MonoBehaviour b in Behaviours())
                Call(b, "Update");
            foreach (MonoBehaviour b in Behaviours())
                Call(b, "LateUpdate");
            // Coroutines resume here after LateUpdate, while in Unity a yielding coroutine resumes
            // after Update and before LateUpdate.
            foreach (Routine r in waiting)
                if (routines.Contains(r) && objects.Contains(r.owner.gameObject) && Time.time >= r.until && !Step(r))
                    routines.Remove(r);
        }

        /// <summary>The object touched meets a trigger: OnTriggerEnter reaches each of its scripts.</summary>
        public static void Trigger(GameObject touched, Collider other)
        {
            foreach (MonoBehaviour b in touched.components.OfType<MonoBehaviour>().ToList())
                Call(b, "OnTriggerEnter", other);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (objects.Contains(owner.gameObject) && Step(r))
                routines.Add(r);
        }

        // Runs a coroutine to its next yield; false once it has ended.
        private static bool Step(Routine r)
        {
            if (!r.body.MoveNext())
                return false;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.until = r.body.Current is AsyncOperation ? float.MaxValue : Time.time + (wait == null ? 0 : wait.seconds);
            return true;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        }

        private static object Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, Type.GetTypeArray(args));
            if (m == null || !objects.Contains(b.gameObject))
                return null;
            // GetMethod with types finds only public methods, so a private Update or Start is
            // never called here, while Unity calls such messages whatever their access.
            return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
