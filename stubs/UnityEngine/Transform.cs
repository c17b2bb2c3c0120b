// Stand-in for Unity's Transform: the hierarchy, and positions by translation through the parents
// (their rotation and scale are not applied). Changing the parent keeps the world position.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.roots.Add(gameObject);
            position = world;
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// This stub writes the direction's angles into localRotation, unlike Unity, which sets the
        /// world rotation, so the two differ under a rotated parent.
        /// </summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float yaw = (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI);
            float pitch = (float)(-System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / System.Math.PI);
            localRotation = Quaternion.Euler(pitch, yaw, 0);
        }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
    }
}
