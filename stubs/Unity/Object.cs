/*
 * Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
 * Transform, with only the members that the game's scripts call. A destroyed object tests false
 * and compares equal to null, as in Unity.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        internal virtual bool Alive { get { return !destroyed; } }

        public static implicit operator bool(Object o) { return o is not null && o.Alive; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original); }

        public static void DontDestroyOnLoad(Object target) { Engine.KeepOnLoad(target); }

        /// <summary>
        /// Returns only the name. Unity's ToString appends the type in parentheses, as in "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        readonly Transform _transform;

        public string tag { get; set; } = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            _transform = new Transform();
            _transform.gameObject = this;
            components.Add(_transform);
            if (inScene) Engine.roots.Add(this);
        }

        public Transform transform { get { return _transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfField; } }

        public bool activeInHierarchy
        {
            get { return activeSelfField && (_transform.parent is null || _transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes. Unity also runs OnEnable or OnDisable on the object's scripts
        /// when this flips.
        /// </summary>
        public void SetActive(bool value) { activeSelfField = value; }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(System.Type type)
        {
            var c = Engine.Attach(this, type);
            Engine.Awake(c);
            return c;
        }

        public T GetComponent<T>() { return components.Where(c => c.Alive).OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return _transform.GetComponentsInChildren<T>(); }

        public static GameObject Find(string name) { return Engine.Walk().FirstOrDefault(g => g.name == name); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Walk().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool Alive { get { return !destroyed && (gameObject is null || !gameObject.destroyed); } }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(transform, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, List<T> list)
        {
            if (!t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.components.Where(c => c.Alive).OfType<T>());
            foreach (var child in t.children) Collect(child, list);
        }

        internal Component Copy()
        {
            var c = (Component)MemberwiseClone();
            c.destroyed = false;
            c.OnCopied();
            return c;
        }

        internal virtual void OnCopied() { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void OnCopied() { started = false; }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; internal set; }

        public Vector3 position
        {
            // The world position is the sum of the parents' local positions, ignoring their scale
            // and rotation. Unity scales and rotates the local offset by each parent.
            get { return parent is null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent is null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            if (parent is null) Engine.roots.Remove(gameObject); else parent.children.Remove(this);
            parent = p;
            if (p is null) Engine.roots.Add(gameObject); else p.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.Alive && c.name == part);
                if (t is null) return null;
            }
            return t;
        }

        // Rotation is not modelled.
        public void Rotate(Vector3 axis, float angle) { }
    }
}
