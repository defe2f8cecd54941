// Stand-in for the Unity engine's player loop: lifecycle messages, coroutines, Invoke, Destroy,
// Instantiate, scene loads, SendMessage and input. Unity can't be had here; the host in example/
// registers the scenes and prefabs and calls Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal interface ICloneWith
    {
        object CloneWith(Func<object, object> map);
    }

    public static class Engine
    {
        /// <summary>
        /// Run counts frames as this fixed 1/30 second, unlike Unity, where Time.deltaTime changes
        /// from frame to frame with the real time each frame took.
        /// </summary>
        public const float deltaTime = 1f / 30f;
        internal const float Epsilon = 0.0001f;

        internal static int frame;
        internal static bool buildingAsset;
        internal static int deferLifecycle;
        internal static string guiPressed;
        internal static List<string> guiDrawing = new List<string>();

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<GameObject> taps = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingLevel;

        public static bool QuitRequested { get; private set; }
        public static string LoadedLevel { get; private set; }
        public static List<string> GuiDrawn { get; private set; } = new List<string>();

        /// <summary>Destroys every object and forgets every scene, prefab and setting.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) go.destroyed = true;
            foreach (GameObject go in prefabs.Values) go.destroyed = true;
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); taps.Clear();
            scenes.Clear(); prefabBuilders.Clear(); prefabs.Clear();
            frame = 0; deferLifecycle = 0; buildingAsset = false; guiPressed = null; pendingLevel = null;
            QuitRequested = false; LoadedLevel = null; GuiDrawn = new List<string>();
            Application.ResetSettings();
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }

        internal static bool HasScene(string name) { return scenes.ContainsKey(name); }

        internal static GameObject Prefab(string path)
        {
            GameObject prefab;
            if (prefabs.TryGetValue(path, out prefab)) return prefab;
            Func<GameObject> build;
            if (!prefabBuilders.TryGetValue(path, out build)) return null;
            buildingAsset = true;
            try { prefab = build(); } finally { buildingAsset = false; }
            prefabs[path] = prefab;
            return prefab;
        }

        internal static void Register(GameObject go) { if (!go.isAsset) objects.Add(go); }

        /// <summary>Every object in the scene, in creation order.</summary>
        public static List<GameObject> SceneObjects() { return new List<GameObject>(objects); }

        public static void Tap(GameObject go) { taps.Add(go); }

        public static void PressGui(string text) { guiPressed = text; }

        internal static void RequestLoad(string name) { pendingLevel = name; }

        internal static void RequestQuit() { QuitRequested = true; }

        public static void Run(float seconds)
        {
            int steps = (int)Math.Round(seconds / deltaTime);
            for (int i = 0; i < steps && !QuitRequested; i++) Step();
        }

        /// <summary>One frame: Start, input, Update, coroutines, Invoke, OnGUI, destroys, a level load.</summary>
        public static void Step()
        {
            if (QuitRequested) return;
            foreach (MonoBehaviour mb in Running())
                if (!mb.started) { mb.started = true; Call(mb, "Start", null, false); }

            foreach (GameObject go in taps.ToArray())
            {
                if (!go) continue;
                Send(go, "OnPress", true, true, false);
                Send(go, "OnPress", false, true, false);
                Send(go, "OnClick", null, false, false);
            }
            taps.Clear();

            foreach (MonoBehaviour mb in Running()) if (mb.started) Call(mb, "Update", null, false);

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!Alive(co.owner)) { co.done = true; continue; }
                if (co.Ready()) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);

            foreach (Invocation call in invokes.ToArray())
            {
                if (call.time > Time.time + Epsilon) continue;
                invokes.Remove(call);
                if (!call.owner.destroyed) Call(call.owner, call.method, null, false);
            }

            guiDrawing = new List<string>();
            // OnGUI runs once per frame here, unlike Unity, which calls it once for each GUI
            // event, so at least a layout pass and a repaint pass in a frame.
            foreach (MonoBehaviour mb in Running()) if (mb.started) Call(mb, "OnGUI", null, false);
            GuiDrawn = guiDrawing;
            guiPressed = null;

            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
                if (d.Value <= Time.time + Epsilon) { destroys.Remove(d); DestroyNow(d.Key); }

            if (pendingLevel != null) LoadLevel();
            frame++;

            if (QuitRequested)
            {
                foreach (MonoBehaviour mb in Running()) Call(mb, "OnApplicationQuit", null, false);
                Console.WriteLine("[quit]");
            }
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabled && mb.awoken && !mb.destroyed) list.Add(mb);
            return list;
        }

        static void LoadLevel()
        {
            string name = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            Console.WriteLine("[scene] " + name);
            LoadedLevel = name;
            int start = objects.Count;
            deferLifecycle++;
            try { scenes[name](); } finally { deferLifecycle--; }
            ActivateFrom(start);
        }

        static void ActivateFrom(int start)
        {
            foreach (GameObject go in objects.GetRange(start, objects.Count - start))
                foreach (Component c in go.components.ToArray())
                    if (go.activeInHierarchy) Activate(c);
        }

        // ---- lifecycle ----

        internal static void Activate(Component c)
        {
            if (c.destroyed || c.go == null) return;
            if (!c.awoken) { c.awoken = true; Call(c, "Awake", null, false); }
            if (c is Behaviour b && !b.enabled) return;
            if (!c.live && c.go.activeInHierarchy) { c.live = true; Call(c, "OnEnable", null, false); }
        }

        internal static void Deactivate(Component c)
        {
            if (!c.live) return;
            c.live = false;
            Call(c, "OnDisable", null, false);
        }

        internal static void ChangeActive(GameObject go, Action change)
        {
            List<GameObject> tree = new List<GameObject>();
            Subtree(go, tree);
            bool[] before = tree.ConvertAll(g => g.activeInHierarchy).ToArray();
            change();
            if (go.isAsset || deferLifecycle > 0) return;
            for (int i = 0; i < tree.Count; i++)
            {
                bool after = tree[i].activeInHierarchy;
                if (after == before[i]) continue;
                foreach (Component c in tree[i].components.ToArray())
                {
                    if (after) Activate(c);
                    else { Deactivate(c); coroutines.ForEach(co => { if (co.owner == c) co.done = true; }); }
                }
            }
        }

        static void Subtree(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children) Subtree(child.gameObject, tree);
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj != null) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            // Only a GameObject can be destroyed here: a component passed to Destroy fails this
            // cast with InvalidCastException, unlike Unity, which removes just that component and
            // leaves its GameObject in place.
            GameObject go = (GameObject)obj;
            List<GameObject> tree = new List<GameObject>();
            Subtree(go, tree);
            foreach (GameObject g in tree)
                foreach (Component c in g.components.ToArray()) Deactivate(c);
            foreach (GameObject g in tree)
                foreach (Component c in g.components.ToArray()) if (c.awoken) Call(c, "OnDestroy", null, false);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            Transform parent = go.transform.parent;
            if (parent != null) parent.children.Remove(go.transform);
        }

        static bool Alive(MonoBehaviour owner)
        {
            return !owner.destroyed && (owner.go == null || owner.go.activeInHierarchy);
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e)
            {
                co.done = true;
                LogException(e);
                return;
            }
            co.Wait(co.routine.Current, frame, Time.time);
        }

        internal static void QueueInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + delay });
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls the method on the component; one that returns IEnumerator runs as a coroutine.</summary>
        static bool Call(Component c, string name, object value, bool hasValue)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return false;
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type p = m.GetParameters()[0].ParameterType;
                args = new[] { hasValue && value != null ? value : (p.IsValueType ? Activator.CreateInstance(p) : null) };
            }
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        internal static void Send(GameObject go, string name, object value, bool hasValue, bool requireReceiver)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray()) received |= Call(c, name, value, hasValue);
            if (!received && requireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver on " + go.name + "!");
        }

        static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            bool wasAsset = buildingAsset;
            int start = objects.Count;
            buildingAsset = false;
            deferLifecycle++;
            GameObject clone;
            try
            {
                clone = CloneTree(source, null, map, pairs);
                Func<object, object> mapper = null;
                mapper = v => MapValue(v, map, mapper);
                foreach (KeyValuePair<Component, Component> pair in pairs) CopyFields(pair.Key, pair.Value, mapper);
            }
            finally
            {
                deferLifecycle--;
                buildingAsset = wasAsset;
            }
            clone.name = source.name + "(Clone)";
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.localRotation = rotation.Value;
            ActivateFrom(start);
            return original is GameObject ? clone : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name);
            dst.layer = src.layer;
            if (!src.activeSelf) dst.SetActive(false);
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            if (parent != null) dst.transform.parent = parent;
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component copy = dst.AddComponent(c.GetType());
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, dst.transform, map, pairs);
            return dst;
        }

        static void CopyFields(Component src, Component dst, Func<object, object> mapper)
        {
            if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) f.SetValue(dst, mapper(f.GetValue(src)));
        }

        static object MapValue(object value, Dictionary<object, object> map, Func<object, object> mapper)
        {
            if (value == null) return null;
            object mapped;
            if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
            if (value is ICloneWith cloneable) return cloneable.CloneWith(mapper);
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(mapper(array.GetValue(i)), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(mapper(item));
                return copy;
            }
            return value;
        }
    }

    sealed class Invocation
    {
        public MonoBehaviour owner;
        public string method;
        public float time;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        object waitFor;
        int yieldFrame;
        float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal void Wait(object value, int frame, float time)
        {
            waitFor = value;
            yieldFrame = frame;
            if (value is WaitForSeconds w) resumeTime = time + w.seconds;
        }

        internal bool Ready()
        {
            if (waitFor is Coroutine other) return other.done;
            if (waitFor is WaitForSeconds) return Time.time + Engine.Epsilon >= resumeTime;
            return Engine.frame > yieldFrame;
        }
    }
}
