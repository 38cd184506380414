// Stand-in for the Unity engine's Transform (not Unity itself): a hierarchy in which parents carry
// their children along by translation only; rotation and scale are kept per object.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => parentTransform ? parentTransform.position + localPosition : localPosition;
            // Stores only the offset from the parent's world position, while Unity also undoes the
            // parent's rotation and scale.
            set => localPosition = parentTransform ? value - parentTransform.position : value;
        }

        public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }
        public Quaternion rotation { get => new Quaternion { eulerAngles = localEulerAngles }; set => localEulerAngles = value.eulerAngles; }

        public Vector3 forward
        {
            get
            {
                float x = localEulerAngles.x * Mathf.Deg2Rad, y = localEulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(Mathf.Sin(y) * Mathf.Cos(x), -Mathf.Sin(x), Mathf.Cos(y) * Mathf.Cos(x));
            }
            set
            {
                Vector3 f = value.normalized;
                localEulerAngles = new Vector3(-Mathf.Asin(f.y) * Mathf.Rad2Deg, Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
            }
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform root => parentTransform ? parentTransform.root : this;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void LookAt(Transform target) => forward = target.position - position;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
