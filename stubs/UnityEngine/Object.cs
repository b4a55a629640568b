// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform and
// MonoBehaviour, kept in the world of the Engine stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Clones the object with its components and children; the clone's behaviours wake at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone();
            clone.transform.position = position;
            Engine.Wake();
            return clone;
        }

        /// <summary>
        /// Destroys at once, children first, so the object equals null right away. Unity waits
        /// until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                go.components.ForEach(c => c.destroyed = true);
                Engine.objects.Remove(go);
            }
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).persistent = true;
        }

        /// <summary>
        /// The components of type T on the active objects of the world.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Checks only each object's own activeSelf, so a child of an inactive parent is still
            // found. Unity leaves out objects that are inactive in the hierarchy.
            return Engine.objects.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(require.type.IsInstanceOfType))
                {
                    AddComponent(require.type);
                }
            }
            return Add((Component)Activator.CreateInstance(type));
        }

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                // A clone wakes and starts on its own.
                behaviour.awake = behaviour.started = false;
                Engine.behaviours.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Looks on this object first, then down its children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            // Ignores whether the child objects are active, while Unity's default search skips
            // inactive ones.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null)
                {
                    break;
                }
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        internal GameObject Clone()
        {
            GameObject clone = new GameObject(name + "(Clone)");
            clone.activeSelf = activeSelf;
            clone.transform.localScale = transform.localScale;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                clone.Add(component.Copy());
            }
            foreach (Transform child in transform.children)
            {
                Transform copy = child.gameObject.Clone().transform;
                copy.SetParent(clone.transform);
                copy.localPosition = child.localPosition;
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal Component Copy()
        {
            // This is a shallow copy: a reference field still points where the original's did,
            // even into the original's own children. Unity remaps such references to the clone's
            // objects.
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;

        public Transform parent { get; private set; }
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            // Adds positions only and ignores the parent's rotation and scale, which Unity
            // applies.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Keeps the world position, as Unity does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent.children.Add(this);
            position = worldPosition;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }
}
