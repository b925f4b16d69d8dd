// Stands in for the Unity engine (part): Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }
        // A Component made with `new` has no engine counterpart: like the engine, it reads as null.
        internal virtual bool alive => !destroyed;
        static bool IsNull(Object o) => o is null || !o.alive;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => alive ? name + " (" + GetType().Name + ")" : "null";

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            (GameObject)Cloner.Clone(original, t => { t.position = position; t.eulerAngles = rotation.euler; });

        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            Engine.toDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(go => !go.destroyed && go.activeInHierarchy)
                .SelectMany(go => go.components.Cast<Object>().Prepend(go)).OfType<T>().ToArray();
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) return go;
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep; // DontDestroyOnLoad
        internal bool inBuild; // made while its scene is built: woken once the whole scene is made
        bool _active = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
            if (Engine.building) { Engine.built.Add(this); inBuild = true; }
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
        }

        internal void SetActiveSilently(bool value) => _active = value;
        public bool activeSelf => _active;
        public bool activeInHierarchy => !destroyed && _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_active == value || destroyed) return;
            _active = value;
            foreach (GameObject go in Hierarchy()) go.RefreshComponents();
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.Hierarchy()) yield return go;
        }

        internal void RefreshComponents()
        {
            if (inBuild) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Refresh();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (!inBuild && c is MonoBehaviour mb) mb.Refresh();
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(typeof(T)) is Component c) return (T)(object)c;
            return default;
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(go => !go.destroyed && go.activeInHierarchy && go.name == name);

        // Sent to every behaviour of an active object (the engine sends nothing to inactive ones).
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            if (!components.Any(c => c is MonoBehaviour && MonoBehaviour.FindMethod(c.GetType(), methodName) != null))
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) mb.CallMessage(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool alive => !destroyed && gameObject is not null;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition, localScale = Vector3.one, localEulerAngles;

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // World position here is the parent's world position plus localPosition, ignoring the
            // parent's rotation and scale, unlike Unity, which transforms localPosition through
            // them. With a parent at (1, 0, 0) that is rotated or scaled, a child with
            // localPosition (0, 2, 0) still reads (1, 2, 0) here. The setter undoes the same sum,
            // so the two stay consistent with each other.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }
        public Vector3 eulerAngles
        {
            // Angles here are added per axis, so a parent at (0, 90, 0) and a local (0, 45, 0)
            // give (0, 135, 0), unlike Unity, which composes the parent and local rotations as
            // quaternions.
            get => _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles;
            set => localEulerAngles = _parent == null ? value : value - _parent.eulerAngles;
        }

        internal void SetParentSilently(Transform p) { _parent = p; p?.children.Add(this); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, rot = eulerAngles;
            bool wasActive = gameObject.activeInHierarchy;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) { position = pos; eulerAngles = rot; }
            if (wasActive != gameObject.activeInHierarchy)
                foreach (GameObject go in gameObject.Hierarchy()) go.RefreshComponents();
        }

        public void SetSiblingIndex(int index)
        {
            // A transform with no parent is left where it is here, unlike Unity, which reorders
            // root objects within their scene. Out-of-range indexes are clamped, so -1 puts the
            // child first and a large index puts it last.
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(Math.Clamp(index, 0, _parent.children.Count), this);
        }

        internal string path => _parent == null ? name : _parent.path + "/" + name;
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; (this as MonoBehaviour)?.Refresh(); }
        }
        public bool isActiveAndEnabled => alive && _enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, on;

        internal void Refresh()
        {
            if (destroyed || gameObject is null) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !awoken) { awoken = true; CallMessage("Awake", null); }
            if (destroyed) return;
            bool shouldBeOn = active && enabled;
            if (shouldBeOn && !on) { on = true; CallMessage("OnEnable", null); }
            else if (!shouldBeOn && on) { on = false; CallMessage("OnDisable", null); }
            if (!active) StopAllCoroutines();
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        // Calls a message (Awake, Update, an Invoke or SendMessage target) as the engine does; errors are logged, not thrown.
        internal object CallMessage(string name, object arg)
        {
            MethodInfo m = FindMethod(GetType(), name);
            if (m == null) return null;
            try
            {
                object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e && name != "Awake") return StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            catch (ArgumentException ex) { Debug.LogException(ex); }
            return null;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!alive || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (gameObject is null ? "" : name) + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this && c.Root == routine) c.done = true;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this) c.done = true;
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.scaledTime + time, repeat = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.scaledTime + time, repeat = repeatRate });
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(t => t.owner == this && t.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int resumeFrame; double resumeScaled = double.MinValue;
        Coroutine waitFor; AsyncOperation waitOp;
        internal IEnumerator Root { get; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; Root = routine; stack.Push(routine); }

        internal bool Ready => Engine.frameCount >= resumeFrame && Engine.scaledTime >= resumeScaled - 1e-5
            && (waitFor == null || waitFor.done) && (waitOp == null || waitOp.isDone);

        internal void Step()
        {
            waitFor = null; waitOp = null; resumeScaled = double.MinValue;
            while (!done)
            {
                if (!owner.alive) { done = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                resumeFrame = Engine.frameCount + 1;
                switch (top.Current)
                {
                    case IEnumerator inner: stack.Push(inner); continue;
                    case WaitForSeconds w: resumeScaled = Engine.scaledTime + w.seconds; break;
                    case Coroutine c: waitFor = c; break;
                    case AsyncOperation op: waitOp = op; break;
                }
                return;
            }
        }
    }
}
