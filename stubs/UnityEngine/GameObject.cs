// Stand-in for the Unity engine: GameObject, Component and Behaviour (hierarchy, active state, tags, components).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool ActiveSelfRaw = true;
        internal bool IsAsset;
        private readonly Transform _transform;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool detached)
        {
            this.name = name;
            _transform = new Transform();
            _transform.Owner = this;
            Components.Add(_transform);
            if (!detached)
            {
                Host.Register(this);
            }
        }

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return ActiveSelfRaw; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (Destroyed || !ActiveSelfRaw)
                {
                    return false;
                }
                Transform parent = _transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Unlike Unity, this sends no OnEnable or OnDisable message when the active state changes.
        /// Turning an object on only runs Awake for behaviours that have not had it yet.
        /// </summary>
        public void SetActive(bool value)
        {
            if (ActiveSelfRaw == value)
            {
                return;
            }
            ActiveSelfRaw = value;
            if (value)
            {
                Host.AwakeTree(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            Component component = AddComponentRaw(typeof(T));
            Host.AwakeTree(this);
            return (T)component;
        }

        internal Component AddComponentRaw(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.Owner = this;
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in Components)
            {
                if (component is T && component.IsAlive)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in go.Components)
            {
                if (component is T && component.IsAlive)
                {
                    found.Add((T)(object)component);
                }
            }
            foreach (Transform child in go.transform)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        /// <summary>
        /// Only the whole name is matched here. Unity also accepts a path, with parent and child
        /// names joined by a slash.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.SceneObjects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// This stub accepts any tag string, and an undefined tag gives null. Unity throws for a
        /// tag that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.SceneObjects)
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject Owner;

        public GameObject gameObject
        {
            get { return Owner; }
        }

        public Transform transform
        {
            get { return Owner.transform; }
        }

        public override string name
        {
            get { return Owner.name; }
            set { Owner.name = value; }
        }

        internal override bool IsAlive
        {
            get { return !Destroyed && !Owner.Destroyed; }
        }

        public T GetComponent<T>()
        {
            return Owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            // Unity sends OnEnable or OnDisable when this flag changes. This stub only stores the
            // flag.
            set { _enabled = value; }
        }
    }
}
