// Stand-in for the engine's objects (the engine itself is not here): Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour and ScriptableObject, with only the members that src/ and
// example/ call. A destroyed object compares equal to null, as in the engine. Each position is
// kept on its own transform: a child does not move with its parent.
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

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = a is null || a.destroyed;
            bool bIsNull = b is null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies the original's whole GameObject, children and components included, as a prefab
        /// instance: the copy's references to objects inside the original point at their copies.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            source.CopyTree(copies).transform.SetParent(parent);
            foreach (Component component in copies.Values.OfType<Component>())
            {
                component.PointAt(copies);
            }
            return (T)copies[original];
        }

        public static void Destroy(Object obj)
        {
            // Marks the object destroyed at once, whereas Unity delays destruction until after the
            // current Update loop.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.components.ForEach(Destroy);
                foreach (Transform child in gameObject.transform)
                {
                    Destroy(child.gameObject);
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // One scene is all the stand-in has, so there is no load to survive.
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.components.OfType<T>().FirstOrDefault(found => found != null && ((Component)(Object)found).gameObject.activeInHierarchy);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public Transform transform { get; }

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag. Unity would also call OnEnable or OnDisable on the object's
        /// components.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component
        {
            // Awake waits for the next frame here, while Unity calls Awake during AddComponent on
            // an active object.
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            Engine.components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal GameObject CopyTree(Dictionary<Object, Object> copies)
        {
            // Keeps the original's name, whereas Unity adds "(Clone)" to the name of the
            // instantiated root.
            var copy = new GameObject(name) { active = active };
            copy.transform.SetPositionAndRotation(transform.position, transform.rotation);
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components.Where(component => component != transform))
            {
                var clone = (Component)component.MemberwiseCopy();
                clone.gameObject = copy;
                clone.stage = 0;
                copy.components.Add(clone);
                Engine.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in transform)
            {
                child.gameObject.CopyTree(copies).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        // 0 waits for Awake, 1 waits for Start, 2 has started; kept by the frame loop.
        internal int stage;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Searches inactive children too, while Unity's GetComponentInChildren skips inactive
        /// objects unless it is asked to include them.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform)
            {
                if (found != null)
                    break;
                found = child.GetComponentInChildren<T>();
            }
            return found;
        }

        internal object MemberwiseCopy() => MemberwiseClone();

        internal void PointAt(Dictionary<Object, Object> copies)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(this) is Object target && copies.TryGetValue(target, out Object copy))
                        field.SetValue(this, copy);
                }
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public int childCount => children.Count;

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }
}
