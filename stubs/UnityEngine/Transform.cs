// Stand-in for the Unity engine (UnityEngine): the Transform, with its parent, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => parentTransform; set => SetParent(value); }

        // Keeps the world position and rotation, as Unity does.
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            // This stub leaves localScale as it was, whereas Unity's SetParent also changes
            // localScale so the world scale stays the same.
            position = worldPosition;
            rotation = worldRotation;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        /// <summary>
        /// TransformPoint and TransformVector are private in this stub, whereas Unity makes both
        /// public.
        /// </summary>
        Vector3 TransformPoint(Vector3 point) => TransformVector(point) + position;

        Vector3 TransformVector(Vector3 vector)
        {
            Vector3 local = localRotation * new Vector3(vector.x * localScale.x, vector.y * localScale.y, vector.z * localScale.z);
            return parent == null ? local : parent.TransformVector(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point) => InverseTransformVector(point - position);

        public Vector3 InverseTransformVector(Vector3 vector)
        {
            Vector3 local = Quaternion.Inverse(localRotation) * (parent == null ? vector : parent.InverseTransformVector(vector));
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }
}
