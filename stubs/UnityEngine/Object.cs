// Stand-in for the Unity engine (UnityEngine.dll), which cannot run here: objects, components and
// behaviours, with the lifecycle methods that the engine calls by name. No rendering or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            // Destruction happens at once here and calls no OnDestroy, unlike Unity, which
            // destroys the object after the current frame's Update loop and calls OnDestroy.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            else if (obj != null) obj.destroyed = true;
        }

        /// <summary>Keeps the object's root, and so the object, through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((target as GameObject)?.transform ?? ((Component)target).transform).root.gameObject.keep = true;
        }

        /// <summary>Copies a GameObject and its components to a new root object.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Only the root object's own components are copied in this stub; Unity also copies the
            // object's children.
            foreach (var c in source.components.Where(c => !(c is Transform)).ToArray())
                copy.Attach((Component)c.MemberwiseClone());
            return copy;
        }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Component =>
            GameObject.all.Where(go => includeInactive || go.activeInHierarchy)
                .Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            // Turning an object off calls no OnDisable in this stub, unlike Unity.
            if (!was && activeInHierarchy) Enable(this);
        }

        static void Enable(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                if (b.enabled) b.Call("OnEnable");
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Enable(child.gameObject);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                b.started = false;
                // Awake runs here even on an inactive object, unlike Unity, which calls it only
                // once the object first becomes active.
                b.Call("Awake");
                if (b.enabled && activeInHierarchy && !b.destroyed) b.Call("OnEnable");
            }
            return c;
        }

        /// <summary>Calls the named method on this object's behaviours, starting it as a coroutine
        /// where it returns IEnumerator.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = b.GetType().GetMethod(methodName, MonoBehaviour.AnyInstance);
                if (m == null) continue;
                received = true;
                object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            // A message with no receiver throws here, unlike Unity, which logs an error.
            if (!received) throw new MissingMethodException($"SendMessage {methodName} has no receiver on {name}");
        }

        public static GameObject Find(string name) => all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            transform.parent = null;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>World position; a parent's move does not carry its children here.</summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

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

        public Transform root => parent == null ? this : parent.root;

        /// <summary>Moves in the object's own space, as Translate does by default.</summary>
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                bool was = on;
                on = value;
                if (value && !was && this is MonoBehaviour b && gameObject.activeInHierarchy) b.Call("OnEnable");
            }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool isInvoke, done, realtime;
        internal double wait;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool started;

        internal object Call(string method) =>
            GetType().GetMethod(method, AnyInstance, null, Type.EmptyTypes, null)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, false);

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in Engine.routines.Where(c => c.routine == routine)) c.done = true;
        }

        /// <summary>Stops every coroutine running on this behaviour, however it was started.</summary>
        public void StopAllCoroutines()
        {
            foreach (var c in Engine.routines.Where(c => c.owner == this && !c.isInvoke)) c.done = true;
        }

        /// <summary>Calls the named method after the given seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => Engine.StartRoutine(this, Delayed(methodName, time), true);

        IEnumerator Delayed(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        public void CancelInvoke()
        {
            foreach (var c in Engine.routines.Where(c => c.owner == this && c.isInvoke)) c.done = true;
        }
    }
}
