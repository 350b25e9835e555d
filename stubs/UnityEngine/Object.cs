// Stand-in for the Unity engine: the base of every engine object, Instantiate/Destroy and Unity's "destroyed equals null".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        internal readonly int Id = ++_nextId;
        internal bool Destroyed;
        private string _name = "";

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        internal virtual bool IsAlive
        {
            get { return !Destroyed; }
        }

        /// <summary>
        /// Only a GameObject or a component can be copied here: for any other object, or for null,
        /// source is null and CopyObject throws NullReferenceException, while Unity clones any
        /// Object and throws ArgumentException on null.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component component ? component.gameObject : original as GameObject;
            Dictionary<Object, Object> map = Cloner.CloneTree(source);
            GameObject clone = (GameObject)map[source];
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Host.Introduce(clone);
            return (T)map[original];
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null))
            {
                Host.ScheduleDestroy(obj, t);
            }
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x);
            bool yNull = IsNull(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other is Object ? this == (Object)other : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return Id;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || !o.IsAlive;
        }
    }

    // Deep copy of an object tree for Instantiate: references inside the tree are remapped to the copies.
    internal static class Cloner
    {
        private static readonly MethodInfo MemberwiseCloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public static Dictionary<Object, Object> CloneTree(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyObject(source, null, map, pairs);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            }
            return map;
        }

        private static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map,
            List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(source.name, true);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.ActiveSelfRaw = source.activeSelf;
            map[source] = copy;
            Transform from = source.transform;
            Transform to = copy.transform;
            map[from] = to;
            to.AttachRaw(parent);
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            foreach (Component component in source.Components)
            {
                if (component is Transform || !component.IsAlive)
                {
                    continue;
                }
                Component made = copy.AddComponentRaw(component.GetType());
                map[component] = made;
                pairs.Add(new KeyValuePair<Component, Component>(component, made));
            }
            for (int i = 0; i < from.childCount; i++)
            {
                CopyObject(from.GetChild(i).gameObject, to, map, pairs);
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour))
                {
                    continue;
                }
                FieldInfo[] fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                    | BindingFlags.DeclaredOnly);
                foreach (FieldInfo field in fields)
                {
                    // Every instance field is copied, private or not and serialized or not,
                    // whereas Unity's Instantiate copies only serialized fields and leaves the
                    // others at their initial values.
                    field.SetValue(to, CopyValue(field.GetValue(from), map, 0));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || value is string || value is Delegate || value.GetType().IsValueType)
            {
                return value;
            }
            Object unityObject = value as Object;
            if (!ReferenceEquals(unityObject, null))
            {
                Object mapped;
                return map.TryGetValue(unityObject, out mapped) ? mapped : value;
            }
            if (depth > 8)
            {
                return value;
            }
            Type type = value.GetType();
            if (value is Array)
            {
                Array array = (Array)value;
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            // Dictionaries are copied here, though Unity does not serialize them and so gives the
            // clone the field's initial value.
            if (value is IDictionary)
            {
                IDictionary dictionary = (IDictionary)value;
                IDictionary copy = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry entry in dictionary)
                {
                    copy[entry.Key] = CopyValue(entry.Value, map, depth + 1);
                }
                return copy;
            }
            if (value is IList && type.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(CopyValue(item, map, depth + 1));
                }
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !type.FullName.StartsWith("System."))
            {
                object copy = MemberwiseCloneMethod.Invoke(value, null);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(copy, CopyValue(field.GetValue(value), map, depth + 1));
                    }
                }
                return copy;
            }
            // A class without [Serializable], or one from a System namespace, ends up shared
            // between the original and the copy; Unity would not copy such a field at all.
            return value;
        }
    }
}
