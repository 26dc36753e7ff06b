// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, ScriptableObject): a plain replacement so that the scripts under src/ run outside Unity.
// Only the members the scripts call, plus what the frame loop in Engine.cs needs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        string ownName;
        internal bool destroyed;

        public virtual string name { get => ownName; set => ownName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().Name + ")";

        // The scripts instantiate GameObjects only.
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone((GameObject)(Object)original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);

        // Unity destroys at the end of the frame; Destroy(null) does nothing.
        public static void Destroy(Object obj)
        {
            if (obj != null && !Engine.pendingDestroy.Contains(obj)) Engine.pendingDestroy.Add(obj);
        }
    }

    public class ScriptableObject : Object { }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        // new GameObject(name, typeof(RectTransform)) gives a UI object, as in Unity.
        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            // Listed types other than RectTransform are not added here, whereas Unity adds a
            // component for each type listed.
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.roots.Add(this);
            Engine.version++;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.Activate(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.version++;
            if (c is MonoBehaviour m) Engine.Awaken(m);
            return c;
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);

        // Active objects only, by name or by path ("Canvas/Panel背包"); roots are searched before their children.
        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split('/');
            foreach (var go in Engine.SceneObjects(breadthFirst: true))
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                var t = parts.Length == 1 ? go.transform : go.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// A tag that is not defined gives an empty array here, whereas Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.SceneObjects(breadthFirst: false).Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.tag == t;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            transform.SelfAndDescendants(includeInactive).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain property here, so changing it calls no OnEnable or OnDisable, whereas Unity
        /// calls them.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public Vector3 position
        {
            // Only the parent's position is added here, whereas Unity also applies the parent's
            // rotation and scale.
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        // The world position stays, as with Unity's default worldPositionStays.
        public void SetParent(Transform newParent)
        {
            var world = position;
            if (parentTransform is null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent is null) Engine.roots.Add(gameObject); else newParent.children.Add(this);
            position = world;
            Engine.version++;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        // Children by name or path, inactive ones too.
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t is null) return null;
            }
            return t;
        }

        public void SetSiblingIndex(int index)
        {
            Engine.version++;
            if (parentTransform is null)
            {
                Engine.roots.Remove(gameObject);
                Engine.roots.Insert(Math.Clamp(index, 0, Engine.roots.Count), gameObject);
                return;
            }
            var list = parentTransform.children;
            list.Remove(this);
            list.Insert(Math.Clamp(index, 0, list.Count), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);

        /// <summary>
        /// Moves along world axes here, whereas Unity's Translate(Vector3) defaults to the object's
        /// own axes (Space.Self).
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;

        // The object itself first, then its descendants in hierarchy order.
        internal IEnumerable<Transform> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeInHierarchy) yield break;
            yield return this;
            foreach (var c in children.ToList())
                foreach (var d in c.SelfAndDescendants(includeInactive)) yield return d;
        }

    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
