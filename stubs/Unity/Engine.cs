/*
 * Stand-in for the Unity player loop, driven by a host program: Frame runs one 0.02 s frame
 * (input, Start, FixedUpdate, physics, Update, coroutines, due Destroys, a pending scene load),
 * and Click/Press/Release/Key/Send queue a player's input for the next frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly HashSet<(Rigidbody, Collider)> overlaps = new HashSet<(Rigidbody, Collider)>();
        static readonly List<Action> input = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static bool quitRequested;
        static int frameCount;

        public static bool QuitRequested { get { return quitRequested; } }

        // Every active object in the scene, depth first; inactive objects and their children are
        // left out.
        internal static IEnumerable<GameObject> Walk()
        {
            var stack = new Stack<Transform>(roots.Select(r => r.transform).Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (!t.Alive || !t.gameObject.activeSelf) continue;
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        static List<T> Live<T>() where T : Component
        {
            return Walk().SelectMany(g => g.components).OfType<T>().Where(c => c.Alive).ToList();
        }

        static List<MonoBehaviour> Enabled() { return Live<MonoBehaviour>().Where(m => m.enabled).ToList(); }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            var queued = input.ToArray();
            input.Clear();
            foreach (var action in queued) Guard(action);

            foreach (var m in Enabled().Where(m => !m.started))
            {
                m.started = true;
                Send(m, "Start");
            }
            if (Time.timeScale > 0)
            {
                // One FixedUpdate per frame; Unity runs as many as whole fixed steps fit in the
                // frame's time, which can be none or several.
                foreach (var m in Enabled().Where(m => m.started)) Send(m, "FixedUpdate");
                Physics();
            }
            foreach (var m in Enabled().Where(m => m.started)) Send(m, "Update");
            RunCoroutines();
            foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.Key);
            }
            if (pendingScene != null) LoadPending();
            Input.mouseDown = Input.mouseUp = false;
            Input.keys.Clear();
        }

        // What quitting does: OnDisable on every enabled behaviour.
        public static void Shutdown()
        {
            // Unity also sends OnApplicationQuit and OnDestroy on quitting, which this does not.
            foreach (var m in Enabled()) Send(m, "OnDisable");
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.WriteLine(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            var key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = c.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                messages[key] = method;
            }
            if (method != null) Guard(() => method.Invoke(c, args));
        }

        static void Physics()
        {
            var bodies = Live<Rigidbody>();
            foreach (var rb in bodies)
            {
                if (rb.pending.HasValue) rb.transform.position = rb.pending.Value;
                rb.pending = null;
            }
            var colliders = Live<Collider>().Where(c => c.enabled).ToList();
            foreach (var rb in bodies)
            {
                var own = colliders.Where(c => c.gameObject == rb.gameObject).ToList();
                foreach (var other in colliders)
                {
                    if (IsUnder(other.transform, rb.transform)) continue;
                    bool touching = own.Any(c => Vector3.Distance(c.transform.position, other.transform.position) < c.radius + other.radius);
                    if (!touching) { overlaps.Remove((rb, other)); continue; }
                    if (!overlaps.Add((rb, other))) continue;
                    // Only the body's own behaviours receive OnTriggerEnter, and no OnTriggerExit
                    // is ever sent; Unity sends both messages to the scripts of both objects and
                    // needs a trigger collider.
                    foreach (var m in rb.gameObject.components.OfType<MonoBehaviour>().Where(m => m.Alive).ToList())
                        Send(m, "OnTriggerEnter", other);
                }
            }
            overlaps.RemoveWhere(p => !p.Item1 || !p.Item2);
        }

        static bool IsUnder(Transform t, Transform root)
        {
            for (; t is not null; t = t.parent) if (t == root) return true;
            return false;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (Step(co)) coroutines.Add(co);
            return co;
        }

        // Runs a coroutine to its next yield; false once it has ended.
        static bool Step(Coroutine co)
        {
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            if (!more) return false;
            var wait = co.routine.Current as WaitForSeconds;
            co.resumeAt = wait == null ? Time.time : Time.time + wait.seconds;
            co.frame = frameCount;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                if (!co.owner.Alive) { coroutines.Remove(co); continue; }
                if (co.frame == frameCount || co.resumeAt > Time.time) continue;
                if (!Step(co)) coroutines.Remove(co);
            }
        }

        internal static Component Attach(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = go;
            go.components.Add(c);
            return c;
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour) Send(c, "Awake");
        }

        internal static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null) throw new ArgumentException("Instantiate: not a GameObject or Component");
            var copy = Copy(source);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            roots.Add(copy);
            foreach (var c in copy.GetComponentsInChildren<Component>()) Awake(c);
            if (original is GameObject) return copy as T;
            return (T)(object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        static GameObject Copy(GameObject source)
        {
            var go = new GameObject(source.name, false) { tag = source.tag };
            go.activeSelfField = source.activeSelfField;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var copy = c.Copy();
                copy.gameObject = go;
                go.components.Add(copy);
            }
            foreach (var child in source.transform.children)
            {
                var cc = Copy(child.gameObject).transform;
                cc.parent = go.transform;
                go.transform.children.Add(cc);
            }
            return go;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent here, where Unity sends both to a destroyed behaviour.
        /// </summary>
        static void Remove(Object obj)
        {
            if (!obj) return;
            if (obj is Component c && !(obj is Transform))
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            var parent = go.transform.parent;
            if (parent is null) roots.Remove(go); else parent.children.Remove(go.transform);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void KeepOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null) return;
            while (go.transform.parent is not null) go = go.transform.parent.gameObject;
            kept.Add(go);
        }

        static void LoadPending()
        {
            // The old scene's objects are dropped without the OnDisable and OnDestroy calls that
            // Unity makes when it unloads them.
            foreach (var root in roots.ToList().Where(r => !kept.Contains(r)))
            {
                roots.Remove(root);
                MarkDestroyed(root);
            }
            overlaps.Clear();
            activeScene = pendingScene;
            pendingScene = null;
            SceneManager.OnLoaded(new Scene { name = activeScene });
        }

        // Input for the next frame: pointer events on the first active object at path.
        public static void Click(GameObject go)
        {
            input.Add(() =>
            {
                Input.mouseDown = Input.mouseUp = true;
                Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData()));
                Pointer<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData()));
                Pointer<IPointerClickHandler>(go, h => h.OnPointerClick(new PointerEventData()));
            });
        }

        public static void Press(GameObject go)
        {
            input.Add(() =>
            {
                Input.mouseDown = Input.mouseHeld = true;
                Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData()));
            });
        }

        public static void Release(GameObject go)
        {
            input.Add(() =>
            {
                Input.mouseUp = true;
                Input.mouseHeld = false;
                Pointer<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData()));
            });
        }

        public static void Key(KeyCode key) { input.Add(() => Input.keys.Add(key)); }

        // What Android's UnitySendMessage does: the named method, with one string, on the
        // components of the first active object of that name.
        public static void SendMessage(string objectName, string method, string arg)
        {
            input.Add(() =>
            {
                var go = GameObject.Find(objectName);
                if (go is null) { Debug.Log("SendMessage: no object " + objectName); return; }
                foreach (var m in go.components.OfType<MonoBehaviour>().ToList()) Send(m, method, arg);
            });
        }

        static void Pointer<T>(GameObject go, Action<T> call)
        {
            // Goes straight to the given object's components, with no hit test and no bubbling to
            // parents as Unity's event system does.
            foreach (var h in go.components.Where(c => c.Alive && (!(c is Behaviour b) || b.enabled)).OfType<T>().ToList())
                Guard(() => call(h));
        }

        // The first active object at a path from a root object, such as UI/Canvas/MainWnd.
        public static GameObject Find(string path)
        {
            var parts = path.Split(new[] { '/' }, 2);
            foreach (var root in roots.Where(r => r.Alive && r.activeSelf && r.name == parts[0]).ToList())
            {
                if (parts.Length == 1) return root;
                var t = FindActive(root.transform, parts[1].Split('/'), 0);
                if (t is not null) return t.gameObject;
            }
            return null;
        }

        static Transform FindActive(Transform t, string[] parts, int i)
        {
            if (i == parts.Length) return t;
            foreach (var c in t.children.Where(c => c.Alive && c.gameObject.activeSelf && c.name == parts[i]))
            {
                var found = FindActive(c, parts, i + 1);
                if (found is not null) return found;
            }
            return null;
        }
    }
}
