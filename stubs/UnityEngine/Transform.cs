// Stand-in for the Unity engine: Transform (parent/children, local and world position, rotation and scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component, IEnumerable
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(_children).GetEnumerator();
        }

        public Vector3 position
        {
            get
            {
                if (_parent == null)
                {
                    return localPosition;
                }
                return _parent.position + _parent.rotation * Vector3.Scale(_parent.LossyScale, localPosition);
            }
            set
            {
                if (_parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 local = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
                localPosition = Vector3.Divide(local, _parent.LossyScale);
            }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 localEulerAngles
        {
            // This property is read-only in the stub. Unity's localEulerAngles can also be set.
            get { return localRotation.eulerAngles; }
        }

        internal Vector3 LossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.LossyScale, localScale); }
        }

        // Unity's SetParent(parent) keeps the world position, rotation and scale.
        public void SetParent(Transform parent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = LossyScale;
            AttachRaw(parent);
            position = worldPosition;
            rotation = worldRotation;
            localScale = parent == null ? worldScale : Vector3.Divide(worldScale, parent.LossyScale);
            if (parent != null && parent.gameObject.IsAsset)
            {
                Host.MakePrefab(gameObject);
            }
            Host.AwakeTree(gameObject);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        internal void AttachRaw(Transform parent)
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = parent;
            if (parent != null)
            {
                parent._children.Add(this);
            }
        }
    }
}
