// Stands in for the Unity engine (part): the player loop (frames, Start/Update, coroutines, invokes,
// end-of-frame Destroy, scene loading), pointer taps, and the copying done by Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameTime = 1f / 30f;
        public static event Action<float, float> Tick;
        public static event Action OnReset;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Timer> invokes = new List<Timer>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static bool building, inFrame;
        internal static List<GameObject> built = new List<GameObject>();
        internal static int frameCount;
        internal static double scaledTime;
        static List<Action> later = new List<Action>();
        internal static Action pendingLoad;

        internal class Timer { public MonoBehaviour owner; public string method; public double due; public float repeat; }

        public static void Later(Action action) => later.Add(action);

        public static void Step(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / frameTime - 1e-3);
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Frame()
        {
            inFrame = true;
            frameCount++;
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            scaledTime += Time.deltaTime;
            Time.time = (float)scaledTime;
            Input.BeginFrame();
            List<Action> due = later;
            later = new List<Action>();

            for (int pass = 0; pass < 10; pass++)
            {
                MonoBehaviour[] starting = behaviours.Where(b => !b.started && b.awoken && b.isActiveAndEnabled).ToArray();
                if (starting.Length == 0) break;
                foreach (MonoBehaviour b in starting)
                    if (!b.started && b.isActiveAndEnabled) { b.started = true; b.CallMessage("Start", null); }
            }
            // Only Start and Update are sent to behaviours each frame; FixedUpdate and LateUpdate
            // are never called, unlike in Unity.
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled) b.CallMessage("Update", null);

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.Ready) c.Step();
            coroutines.RemoveAll(c => c.done);

            foreach (Timer t in invokes.ToArray())
            {
                if (!invokes.Contains(t) || scaledTime < t.due - 1e-5) continue;
                if (t.repeat > 0) t.due += t.repeat; else invokes.Remove(t);
                if (t.owner.alive) t.owner.CallMessage(t.method, null); else invokes.Remove(t);
            }

            try { Tick?.Invoke(Time.deltaTime, Time.unscaledDeltaTime); } catch (Exception ex) { Debug.LogException(ex); }
            foreach (Action a in due)
            {
                try { a(); } catch (Exception ex) { Debug.LogException(ex); }
            }

            DestroyPending();
            Input.EndFrame();
            inFrame = false;
            if (pendingLoad != null) { Action load = pendingLoad; pendingLoad = null; load(); }
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object[] list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                List<GameObject> all = go.Hierarchy().ToList();
                go.transform.parent?.children.Remove(go.transform);
                foreach (GameObject g in all)
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                        if (b.on) { b.on = false; b.CallMessage("OnDisable", null); }
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray()) Remove(c);
                foreach (GameObject g in all) { g.destroyed = true; objects.Remove(g); }
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b && b.on) { b.on = false; b.CallMessage("OnDisable", null); }
                Remove(c);
                c.gameObject.components.Remove(c);
            }
            else if (!(o is Component)) o.destroyed = true;
        }

        static void Remove(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.awoken) b.CallMessage("OnDestroy", null);
                behaviours.Remove(b);
                foreach (Coroutine co in coroutines) if (co.owner == b) co.done = true;
                invokes.RemoveAll(t => t.owner == b);
            }
            c.destroyed = true;
        }

        // Destroys every object not kept with DontDestroyOnLoad, then builds the scene and wakes its objects.
        internal static void LoadScene(Action build)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keep).ToArray()) DestroyNow(go);
            building = true;
            built.Clear();
            try { build?.Invoke(); }
            finally { building = false; }
            GameObject[] made = built.ToArray();
            built.Clear();
            foreach (GameObject go in made) go.inBuild = false;
            foreach (GameObject go in made) if (!go.destroyed) go.RefreshComponents();
        }

        // A pointer click: the top-most (last in hierarchy order) active object named so or whose path ends so.
        public static bool Tap(string nameOrPath)
        {
            GameObject hit = null;
            // The target is chosen by name and hierarchy order, not by a raycast at a screen
            // position as Unity's event system does, so overlapping or off-screen objects still
            // count.
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray().SelectMany(g => g.Hierarchy()))
            {
                if (!go.activeInHierarchy) continue;
                string path = go.transform.path;
                if (path != nameOrPath && !path.EndsWith("/" + nameOrPath)) continue;
                if (go.GetComponent<Image>() is Image img && !img.raycastTarget) continue;
                hit = go;
            }
            if (hit == null) return false;
            for (Transform t = hit.transform; t != null; t = t.parent)
            {
                IPointerClickHandler[] handlers = t.gameObject.components.OfType<IPointerClickHandler>()
                    .Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();
                if (handlers.Length == 0) continue;
                PointerEventData data = new PointerEventData(null);
                foreach (IPointerClickHandler h in handlers)
                {
                    try { h.OnPointerClick(data); } catch (Exception ex) { Debug.LogException(ex); }
                }
                break;
            }
            return true;
        }

        // The player going to the background (true) or coming back (false): OnApplicationPause on every active behaviour.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.isActiveAndEnabled) b.CallMessage("OnApplicationPause", paused);
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear(); later.Clear();
            pendingLoad = null;
            Time.timeScale = 1f;
            Application.quitRequested = false;
            Input.Clear();
            PlayerPrefs.Reload();
            OnReset?.Invoke();
        }
    }

    // Instantiate: copies an object and its children with every component; references into the copied
    // hierarchy point at the copies, lists and serializable values are copied, other references shared.
    static class Cloner
    {
        internal static Object Clone(Object original, Action<Transform> place)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = Engine.building;
            var made = new List<GameObject>();
            GameObject copy = CopyTree(root, null, map, made);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, c.GetType(), map);
            if (place != null) place(copy.transform);
            if (!wasBuilding) foreach (GameObject go in made) go.RefreshComponents();
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<GameObject> made)
        {
            GameObject go = new GameObject(src.name + (parent == null ? "(Clone)" : ""));
            made.Add(go);
            go.SetActiveSilently(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            Transform t = go.transform;
            t.SetParentSilently(parent);
            t.localPosition = src.transform.localPosition;
            t.localScale = src.transform.localScale;
            t.localEulerAngles = src.transform.localEulerAngles;
            if (parent == null) { t.position = src.transform.position; t.eulerAngles = src.transform.eulerAngles; }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, t, map, made);
            return go;
        }

        static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(MonoBehaviour) };

        static readonly object Skip = new object();

        static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (engineBases.Contains(t)) continue;
                // Every instance field is copied, including private fields without
                // [SerializeField] and [NonSerialized] fields; Unity's Instantiate copies only
                // serialized fields, so the others keep their field initializer values there.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = CopyValue(f.GetValue(src), map);
                    if (v != Skip) f.SetValue(dst, v);
                }
            }
        }

        // Values of types the engine does not serialize (coroutines, delegates, dictionaries...) are not
        // copied: the copy keeps the value its own field initializer gave it.
        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (map.TryGetValue(v, out object mapped)) return mapped;
            if (v is Object) return v;
            Type type = v.GetType();
            if (v is Array a)
            {
                Array na = Array.CreateInstance(type.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map); na.SetValue(e == Skip ? null : e, i); }
                return na;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(type);
                map[v] = nl;
                foreach (object o in (IList)v) { object e = CopyValue(o, map); nl.Add(e == Skip ? null : e); }
                return nl;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && !(v is IEnumerable))
            {
                object nv = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                map[v] = nv;
                CopyFields(v, nv, type, map);
                return nv;
            }
            return Skip;
        }
    }
}
