// Stand-in for Unity's player loop, scene loading and Instantiate: what the example host drives in Unity's
// place. Each Frame(): pending Starts, FixedUpdate (not while Time.timeScale is 0), triggers, the host's UI
// event if any (Unity's EventSystem sends it first in Update) and the Starts of what it enabled, Update (and
// NavMeshAgents), then the destroys of the frame and a pending scene load. Only the host calls the public members here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static int version;
        static int listedVersion = -1;
        static List<GameObject> depthFirst, rootsFirst;
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static List<MonoBehaviour> deferredAwake;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string activeScene = "";
        internal static string sceneToLoad;
        internal static bool quitRequested;

        /// <summary>False once Application.Quit() has been handled.</summary>
        public static bool Running { get; private set; } = true;
        /// <summary>Where Debug.Log lines and script exceptions go.</summary>
        public static Action<string> Log = Console.WriteLine;
        /// <summary>Called with the scene's name after each load.</summary>
        public static Action<string> SceneLoaded;

        /// <summary>Forgets every object, scene and input, as a new start of the program would.</summary>
        public static void Reset()
        {
            roots = new List<GameObject>();
            version++;
            pendingDestroy.Clear();
            pendingStart.Clear();
            scenes.Clear();
            Resources.prefabs.Clear();
            Physics.pairs.Clear();
            Input.Clear();
            Input.held.Clear();
            activeScene = "";
            sceneToLoad = null;
            quitRequested = false;
            Running = true;
            Time.timeScale = 1;
            PlayerPrefs.loadedFrom = null;
        }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Builds an object outside the scene, as a prefab asset: it gets no messages until instantiated.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            GameObject prefab = null;
            Build(() => prefab = build());
            roots.Remove(prefab);
            version++;
            return prefab;
        }

        public static void RegisterPrefab(GameObject prefab) => Resources.prefabs[prefab.name] = prefab;

        /// <summary>Unloads the scene now and builds the named one (Awake for its objects; Start on the next frame).</summary>
        public static void LoadScene(string name)
        {
            sceneToLoad = null;
            foreach (var root in roots.ToList()) DestroyNow(root);
            roots = new List<GameObject>();
            version++;
            pendingDestroy.Clear();
            pendingStart.Clear();
            Physics.pairs.Clear();
            activeScene = name;
            Build(scenes[name]);
            SceneLoaded?.Invoke(name);
        }

        public static void Frame(Action uiEvent = null)
        {
            StartPending();
            // FixedUpdate runs exactly once per frame here whenever timeScale is above 0. Unity
            // runs it on its fixed timestep, which can be zero or several times in one frame.
            if (Time.timeScale > 0)
                foreach (var m in Ticking()) Send(m, "FixedUpdate");
            Physics.Step();
            if (uiEvent != null)
            {
                uiEvent();
                StartPending();
            }
            // Scripts get Update but never LateUpdate in this loop, whereas Unity sends LateUpdate
            // to enabled behaviours after Update every frame.
            foreach (var m in Ticking()) Send(m, "Update");
            var agents = SceneObjects(false).SelectMany(g => g.components.OfType<NavMeshAgent>()).ToList();
            foreach (var agent in agents)
                if (agent.enabled && agent.gameObject.activeInHierarchy && !agent.destroyed) agent.Step(agents);
            foreach (var o in pendingDestroy.ToList())
            {
                pendingDestroy.Remove(o);
                DestroyNow(o);
            }
            if (sceneToLoad != null) LoadScene(sceneToLoad);
            if (quitRequested)
            {
                foreach (var m in Behaviours().Where(m => m.awoken && m.gameObject.activeInHierarchy)) Send(m, "OnApplicationQuit");
                Running = false;
            }
            Input.Clear();
        }

        // Every object of the scene in hierarchy order (depth first), or roots first then their children; listed again after
        // each change of the hierarchy or of an object's components.
        public static IReadOnlyList<GameObject> SceneObjects(bool breadthFirst)
        {
            if (listedVersion != version)
            {
                depthFirst = roots.SelectMany(r => r.transform.SelfAndDescendants(true)).Select(t => t.gameObject).ToList();
                rootsFirst = new List<GameObject>(roots);
                for (int i = 0; i < rootsFirst.Count; i++) rootsFirst.AddRange(rootsFirst[i].transform.children.Select(c => c.gameObject));
                listedVersion = version;
            }
            return breadthFirst ? rootsFirst : depthFirst;
        }

        static int behavioursVersion = -1;
        static List<MonoBehaviour> behaviours;
        static List<MonoBehaviour> Behaviours()
        {
            SceneObjects(false);
            if (behavioursVersion != listedVersion) behaviours = depthFirst.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            behavioursVersion = listedVersion;
            return behaviours;
        }

        static void StartPending()
        {
            foreach (var m in pendingStart.ToList())
            {
                if (m.destroyed) pendingStart.Remove(m);
                else if (m.enabled && m.gameObject.activeInHierarchy)
                {
                    pendingStart.Remove(m);
                    m.started = true;
                    Send(m, "Start");
                }
            }
        }

        static IEnumerable<MonoBehaviour> Ticking() =>
            Behaviours().Where(m => m.started).Where(m => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy);

        internal static bool InScene(GameObject go)
        {
            var t = go.transform;
            while (t.parent is not null) t = t.parent;
            return roots.Contains(t.gameObject);
        }

        static void Build(Action build)
        {
            bool outer = deferredAwake == null;
            if (outer) deferredAwake = new List<MonoBehaviour>();
            try { build(); }
            finally
            {
                if (outer)
                {
                    var list = deferredAwake;
                    deferredAwake = null;
                    foreach (var m in list)
                        if (!m.awoken && !m.destroyed && m.gameObject.activeInHierarchy && InScene(m.gameObject)) CallAwake(m);
                }
            }
        }

        // Awake as a component first becomes active (deferred to the end of a scene build).
        internal static void Awaken(MonoBehaviour m)
        {
            if (deferredAwake != null) deferredAwake.Add(m);
            else if (m.gameObject.activeInHierarchy && InScene(m.gameObject)) CallAwake(m);
        }

        internal static void Activate(GameObject go)
        {
            foreach (var m in go.transform.SelfAndDescendants(false).SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList())
                if (!m.awoken) Awaken(m);
        }

        static void CallAwake(MonoBehaviour m)
        {
            m.awoken = true;
            pendingStart.Add(m);
            Send(m, "Awake");
        }

        // Calls a message method at any access level, the most derived one; an exception is logged, as Unity does.
        internal static void Send(MonoBehaviour m, string method, params object[] args)
        {
            var type = m.GetType();
            if (!methods.TryGetValue((type, method), out var info))
            {
                for (var t = type; info == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[(type, method)] = info;
            }
            if (info == null) return;
            try { info.Invoke(m, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        public static void LogException(Exception e)
        {
            var frames = new System.Diagnostics.StackTrace(e).GetFrames();
            var frame = frames.FirstOrDefault(f => f.GetMethod()?.DeclaringType?.Assembly.GetName().Name == "Assembly-CSharp") ?? frames.FirstOrDefault();
            var where = frame?.GetMethod() is MethodBase mb ? " (at " + mb.DeclaringType?.Name + "." + mb.Name + ")" : "";
            Log(e.GetType().Name + ": " + e.Message + where);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed || o is not GameObject go) return;
            var tree = go.transform.SelfAndDescendants(true).ToList();
            // Only OnDestroy is sent to the awoken behaviours of the destroyed tree. Unity first
            // sends OnDisable to those that were enabled and active.
            foreach (var m in tree.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).Where(m => m.awoken).ToList())
                Send(m, "OnDestroy");
            if (go.transform.parent is null) roots.Remove(go); else go.transform.parent.children.Remove(go.transform);
            version++;
            foreach (var t in tree)
            {
                t.gameObject.destroyed = true;
                foreach (var c in t.gameObject.components) c.destroyed = true;
            }
        }

        // Instantiate: copies the hierarchy with its public fields (the stand-in's own components whole);
        // references into the copied hierarchy point at the copy; lists and arrays are new copies.
        internal static GameObject Clone(GameObject source, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = null;
            Build(() =>
            {
                copy = CopyTree(source, null, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && from is not Transform) CopyFields(from, (Component)pair.Value, map);
                copy.name = source.name + "(Clone)";
                copy.transform.position = position ?? source.transform.position;
                copy.transform.rotation = rotation ?? source.transform.rotation;
            });
            return copy;
        }

        static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            var to = from.transform is RectTransform ? new GameObject(from.name, typeof(RectTransform)) : new GameObject(from.name);
            if (parent is not null) to.transform.SetParent(parent);
            to.tag = from.tag;
            to.layer = from.layer;
            to.active = from.active;
            to.transform.localPosition = from.transform.localPosition;
            to.transform.localScale = from.transform.localScale;
            to.transform.rotation = from.transform.rotation;
            if (from.transform is RectTransform r) ((RectTransform)to.transform).sizeDelta = r.sizeDelta;
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (var c in from.components.Where(c => c is not Transform))
            {
                var added = (Component)Activator.CreateInstance(c.GetType(), true);
                added.gameObject = to;
                to.components.Add(added);
                version++;
                map[c] = added;
                if (added is MonoBehaviour m) Awaken(m);
            }
            foreach (var child in from.transform.children) CopyTree(child.gameObject, to.transform, map);
            return to;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (var t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool own = t.Assembly == typeof(Engine).Assembly;
                // Outside this stub's own component types, only public fields are copied. Private
                // fields marked [SerializeField], and fields whose type is a [Serializable] class
                // or a struct outside UnityEngine, keep what the new instance's constructor gave
                // them. Unity's Instantiate copies both.
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (own || (f.IsPublic && !f.IsInitOnly && Serializable(f.FieldType)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out var copy) ? copy : o;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(Remap(a.GetValue(i), map), i);
                    return array;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(Remap(item, map));
                    return newList;
                default: return value;
            }
        }
    }
}
