// Stand-in for the Unity engine, which cannot run here: a plain replacement of only the members
// that src/, example/ and tests/ call (objects, components, messages, scenes, PlayerPrefs, time).
// It is not Unity: no rendering, physics or editor. Engine is the host side for example/ and tests/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        internal Object CloneFields() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Destroys at once, while Unity waits until the end of the frame. A Component passed here
        /// throws InvalidCastException, whereas Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Kill(new List<GameObject> { (GameObject)obj }); }
        /// <summary>
        /// A Component passed here throws InvalidCastException, whereas Unity keeps that
        /// component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Copies only GameObjects, and the copy keeps the original's name, where Unity adds
            // (Clone). A component passed as the original throws InvalidCastException here.
            GameObject copy = Engine.Copy((GameObject)(Object)original);
            Engine.Refresh(copy);
            return (T)(Object)copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType<Component>().FirstOrDefault(type.IsInstanceOfType); }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool prefab, kept, active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        internal bool InScene { get { return !destroyed && !transform.root.gameObject.prefab; } }
        public bool activeInHierarchy
        {
            get { return active && InScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Refresh(this);
            return component;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>
        /// Compares the whole name only, while Unity reads a name containing slashes as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, enabledSent, started;

        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.tag == tag; }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Writes to standard output, where Unity sends the message to its log as Debug.Log does.
        /// </summary>
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Collider : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            // worldPositionStays is ignored here. Unity, when it is true, adjusts the local
            // transform so the world position stays the same.
            Attach(parent);
            Engine.Refresh(gameObject);
        }

        internal void Attach(Transform parent)
        {
            if (this.parent != null) this.parent.children.Remove(this);
            this.parent = parent;
            if (parent != null) parent.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion { }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel;
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.resources.TryGetValue(path, out Object asset) ? asset : null; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Values live only in memory for one run, while Unity stores them so they remain in later
        /// runs.
        /// </summary>
        static T Get<T>(string key, T missing) { return values.TryGetValue(key, out object v) && v is T t ? t : missing; }
        public static string GetString(string key) { return Get(key, ""); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class HideInInspector : Attribute { }

    /// <summary>Host side of the stand-in, for example/ and tests/ only: not Unity API.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builds = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        internal static string pendingScene;

        public static void AddScene(string name, Action build)
        {
            if (!sceneNames.Contains(name)) sceneNames.Add(name);
            builds[name] = build;
        }

        public static void AddResource(string path, Object asset) { resources[path] = asset; }

        public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

        public static void RunFrame(float seconds)
        {
            if (pendingScene != null) LoadPendingScene();
            Time.deltaTime = seconds * Time.timeScale;
            MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.gameObject.activeInHierarchy) Send(b, "Update");
            }
        }

        static void LoadPendingScene()
        {
            string scene = pendingScene;
            pendingScene = null;
            Kill(objects.Where(o => o.InScene && o.transform.parent == null && !o.kept).ToList());
            Application.loadedLevel = sceneNames.IndexOf(scene);
            building = true;
            builds[scene]();
            building = false;
            foreach (GameObject o in objects.ToList()) Wake(o);
        }

        internal static void Refresh(GameObject go)
        {
            if (building) return;
            Wake(go);
            foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (go.activeInHierarchy && !c.enabledSent)
                {
                    if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
                    if (go.activeInHierarchy && !c.enabledSent) { c.enabledSent = true; Send(c, "OnEnable"); }
                }
                else if (!go.activeInHierarchy && c.enabledSent)
                {
                    c.enabledSent = false;
                    Send(c, "OnDisable");
                }
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        // Destroys at once: OnDisable goes to every enabled component first, while all is still found.
        internal static void Kill(List<GameObject> roots)
        {
            List<GameObject> all = roots.SelectMany(Tree).ToList();
            foreach (Component c in all.SelectMany(o => o.components).Where(c => c.enabledSent).ToList())
            {
                c.enabledSent = false;
                Send(c, "OnDisable");
            }
            foreach (GameObject o in all)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
            roots.ForEach(r => r.transform.Attach(null));
        }

        internal static GameObject Copy(GameObject original)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.active = original.activeSelf;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.CloneFields();
                clone.gameObject = copy;
                clone.awoken = clone.enabledSent = clone.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject).transform.Attach(copy.transform);
            return copy;
        }

        static void Send(Component c, string message)
        {
            if (!(c is MonoBehaviour)) return;
            (Type, string) key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = c.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            // An exception from Awake, Start, Update or another message leaves RunFrame here and
            // stops the rest of the frame. Unity logs such an exception and goes on with the other
            // scripts.
            if (method != null) method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
    }
}
