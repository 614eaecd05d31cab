// Stand-in for the Unity engine (namespace UnityEngine), which no package registry serves.
// Only the members that the game's scripts and the example's scene call, written from those callers.
// Every GameObject here is a UI object: its transform is a RectTransform. There is no renderer and no layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, this class does not overload ==, so an object passed to Destroy still
    /// compares unequal to null.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        // Copies the whole hierarchy; references into it point at the copies; then Awake runs on the copy
        public static GameObject Instantiate(GameObject original, Transform parent, bool instantiateInWorldSpace)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(parent, copies);
            foreach (Component component in copies.Values.OfType<Component>())
                component.Remap(copies);
            PlayerLoop.Awake(copy);
            return copy;
        }

        // Takes effect at the end of the fixed step
        public static void Destroy(GameObject obj) => PlayerLoop.destroyed.Add(obj);

        public static T FindObjectOfType<T>() where T : Object =>
            PlayerLoop.components.OfType<T>().FirstOrDefault(c => c is Component k && k.gameObject.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Clone(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        internal void Remap(Dictionary<Object, Object> copies)
        {
            for (Type type = GetType(); type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.GetValue(this) is Object target && copies.TryGetValue(target, out Object copy))
                        field.SetValue(this, copy);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Awake, Start and FixedUpdate are found by name, private ones included
        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
    }

    public sealed class GameObject : Object
    {
        private List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
        }

        public override string name { get; set; }
        public Transform transform { get; private set; }
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here: activating an object never runs Awake, unlike Unity, which
        /// runs Awake on its scripts the first time they become active.
        /// </summary>
        public void SetActive(bool value) => active = value;

        // Awake runs at once when the object is active in hierarchy
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            PlayerLoop.components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                behaviour.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        // This object, then its descendants depth first
        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = (GameObject)MemberwiseClone();
            copies[this] = copy;
            copy.components = new List<Component>();
            foreach (Component component in components)
            {
                Component clone = component.Clone(copy);
                copies[component] = clone;
                copy.components.Add(clone);
                PlayerLoop.components.Add(clone);
            }
            copy.transform = (Transform)copies[transform];
            copy.transform.SetParent(parent, false);
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform, copies);
            return copy;
        }
    }

    // The player loop's part of the host: one call runs one fixed step (Unity's 0.02 s)
    public static class PlayerLoop
    {
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();

        internal static void Awake(GameObject root)
        {
            foreach (GameObject gameObject in root.Tree().Where(g => g.activeInHierarchy))
                foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
                    behaviour.Call("Awake");
        }

        // Start where due, then FixedUpdate in creation order; objects created now join at the next step
        public static void RunFixedStep()
        {
            MonoBehaviour[] live = components.OfType<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy).ToArray();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in live)
                behaviour.Call("FixedUpdate");
            foreach (GameObject gameObject in destroyed)
            {
                var gone = gameObject.Tree().ToHashSet();
                gameObject.transform.SetParent(null, false);
                components.RemoveAll(c => gone.Contains(c.gameObject));
            }
            destroyed.Clear();
        }

        // A new scene replaces every object, as Unity's single-mode scene load does
        public static void Clear()
        {
            components.Clear();
            destroyed.Clear();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }

        /// <summary>
        /// worldPositionStays is ignored and local values never change, which matches Unity only
        /// when it is false.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();

        internal override Component Clone(GameObject owner)
        {
            var copy = (Transform)base.Clone(owner);
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 pivot;
        public Vector2 sizeDelta;

        // No layout here: the anchored position is the local position
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = value; }
        /// <summary>
        /// The width is sizeDelta.x alone, which matches Unity only when anchorMin and anchorMax
        /// are equal.
        /// </summary>
        public Rect rect => new Rect { width = sizeDelta.x };
    }

    public struct Rect
    {
        public float width;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public static class RectTransformUtility
    {
        // The screen point less the rect's position summed up its parents
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // cam, scale and pivot are ignored and the result is always true, while Unity maps the
            // point through the camera and returns false when it cannot reach the rect's plane.
            localPoint = screenPoint;
            for (Transform t = rect; t != null; t = t.parent)
                localPoint = new Vector2(localPoint.x - t.localPosition.x, localPoint.y - t.localPosition.y);
            return true;
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// A plain field that stays null until assigned, whereas Unity's property finds the enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main;
    }

    public static class Canvas
    {
        /// <summary>
        /// Does nothing in this stub, while Unity applies pending canvas layout updates at once.
        /// </summary>
        public static void ForceUpdateCanvases() { }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}
