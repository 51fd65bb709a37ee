// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour, Camera, Collider): only the members the game and the start call, written here
// from those calls. Unity itself cannot run on this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object reads as null, as in Unity.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == o as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>The first component of that type on an active object.</summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject g in Engine.objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public static void Destroy(Object o)
        {
            GameObject g = o as GameObject;
            if (!o) return;
            if (ReferenceEquals(g, null))
            {
                o.destroyed = true;
                ((Component)o).gameObject.components.Remove((Component)o);
                return;
            }
            foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
            g.transform.parent = null;
            g.destroyed = true;
            Engine.objects.Remove(g);
        }

        /// <summary>Keeps the object's root through scene loads.</summary>
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? ((Component)o).gameObject;
            g.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>The names from the root down, joined by '/'.</summary>
        public string path
        {
            get { return ReferenceEquals(transform.parent, null) ? name : transform.parent.gameObject.path + "/" + name; }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Enable(this);
        }

        static void Enable(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).Call("OnEnable");
            foreach (Transform child in g.transform.children.ToArray())
                if (child.gameObject.activeSelf) Enable(child.gameObject);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            // A graphic brings the renderer it draws through.
            if (c is UI.Graphic && GetComponent<CanvasRenderer>() == null) AddComponent<CanvasRenderer>();
            if (activeInHierarchy && c is MonoBehaviour) ((MonoBehaviour)(object)c).Call("OnEnable");
            return c;
        }

        /// <summary>Calls the method on every MonoBehaviour of this object that has one.</summary>
        public void SendMessage(string method, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).Call(method, value);
        }

        /// <summary>An active object whose path ends with the given path.</summary>
        public static GameObject Find(string path)
        {
            foreach (GameObject g in Engine.objects)
                if (g.activeInHierarchy && ("/" + g.path).EndsWith("/" + path)) return g;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (!ReferenceEquals(_parent, null)) _parent.children.Remove(this);
                _parent = value;
                if (!ReferenceEquals(value, null)) value.children.Add(this);
            }
        }
    }

    public class Camera : Component { }

    public class Collider : Component { }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the named method of this script, if it has one, as the engine does.</summary>
        internal void Call(string method, object value = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        public void Invoke(string method, float seconds) { Engine.Schedule(this, method, null, seconds); }

        /// <summary>Runs the routine to its first yield now, then on in scaled time.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }
}
