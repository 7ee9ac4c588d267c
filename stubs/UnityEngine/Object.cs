// A plain stand-in for the Unity engine (see README.md): objects, the hierarchy and messages, with only the members
// that the game's scripts call. No registry serves Unity; ../shared/ENGINE.md gives the design.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the engine's objects, hierarchy and messages in memory: each GameObject registers with
    /// Host and owns its components, Destroy only queues objects on Host, and a destroyed or null
    /// Object compares equal to null. Awake and OnEnable reach behaviours through Wake when a
    /// component is added, an object is cloned or activated, and messages find methods by name
    /// through reflection.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool Gone(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame (asked while a scene loads, before its first frame); until then the object is still seen.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Host.pendingDestroys.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Here the root of the target's hierarchy is marked kept, so calling this on a child
            // keeps its whole tree; Unity keeps only root GameObjects and just warns when given a
            // child.
            go.transform.root.gameObject.kept = true;
        }

        /// <summary>Clones the GameObject with its children and components, names it "(Clone)" and wakes the clone.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Component, Component>();
            GameObject clone = Clone(source, null, position - source.transform.position, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.WakeAll();
            return original is GameObject ? (T)(object)clone : (T)(object)map[(Component)(object)original];
        }

        static GameObject Clone(GameObject source, Transform parent, Vector3 offset, Dictionary<Component, Component> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active, inScene = parent == null };
            map[source.transform] = go.transform;
            go.transform.position = source.transform.position + offset;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.parent = parent;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                go.components.Add(map[c] = c.CloneFor(go));
            foreach (Transform child in source.transform.children.ToArray())
                Clone(child.gameObject, go.transform, offset, map);
            return go;
        }

        public static Object[] FindObjectsOfType(Type type) =>
            GameObject.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene = true, kept;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            components.Add(transform = new Transform { gameObject = this });
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool InScene => !destroyed && transform.root.gameObject.inScene;
        internal bool activeInHierarchy => InScene && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal static IEnumerable<GameObject> Live() => Host.objects.Where(g => g.InScene).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy) c.Wake();
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        /// <summary>
        /// Turning an object off sends no OnDisable here, unlike Unity; turning it back on wakes
        /// only behaviours not yet awake, so OnEnable is not sent again as Unity would send it.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) WakeAll();
        }

        internal void WakeAll()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray()) c.Wake();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.WakeAll();
        }

        /// <summary>
        /// Only a whole name matches here, while Unity also reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Live().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        /// <summary>Calls the method on every MonoBehaviour of the object that has it; an IEnumerator runs as a coroutine.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                received |= b.Call(methodName, value, true);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>This object and its active descendants.</summary>
        public Component[] GetComponentsInChildren(Type type) => Descend(transform).Where(type.IsInstanceOfType).ToArray();
        public T[] GetComponentsInChildren<T>() => Descend(transform).OfType<T>().ToArray();

        static IEnumerable<Component> Descend(Transform t) =>
            t.gameObject.activeInHierarchy
                ? t.gameObject.components.Concat(t.children.ToArray().SelectMany(Descend))
                : Enumerable.Empty<Component>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        internal virtual void Wake() { }

        internal virtual Component CloneFor(GameObject go)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = go;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                // Setting enabled to false calls no OnDisable in this stub, unlike Unity.
                if (!was && value && this is MonoBehaviour b && b.awake && gameObject.activeInHierarchy) b.Call("OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal override void Wake()
        {
            if (awake) return;
            awake = true;
            Call("Awake");
            if (enabled && !destroyed) Call("OnEnable");
        }

        internal override Component CloneFor(GameObject go)
        {
            var copy = (MonoBehaviour)base.CloneFor(go);
            copy.awake = copy.started = false;
            return copy;
        }

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        /// <summary>Calls a method of any visibility by name, with the value when it takes one parameter.</summary>
        internal bool Call(string methodName, object value = null, bool withValue = false)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= (withValue ? 1 : 0));
                if (m == null) continue;
                object result;
                try { result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
                if (result is IEnumerator routine) StartCoroutine(routine);
                return true;
            }
            return false;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        /// <summary>
        /// A plain field: moving or rotating a parent leaves its children where they are, while in
        /// Unity they follow it.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        public Quaternion localRotation => parentTransform == null ? rotation : Quaternion.Inverse(parentTransform.rotation) * rotation;

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
