// Stand-in for the engine's Transform (not the real engine): hierarchy, and a position that is the parent's plus the local one (rotation and scale do not move children).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Vector3 m_LocalEulerAngles;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 position
        {
            get { return parentTransform is null ? m_LocalPosition : parentTransform.position + m_LocalPosition; }
            set { m_LocalPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalEulerAngles; }
            set { m_LocalEulerAngles = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        // The product of the local scales up to the root.
        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentTransform is null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(s.x * m_LocalScale.x, s.y * m_LocalScale.y, s.z * m_LocalScale.z);
            }
        }

        // Keeps the world place and the world scale. Moving under an inactive parent (or out of one)
        // enables or disables the object's scripts, as in the engine.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                bool was = gameObject.activeInHierarchy;
                Vector3 worldPosition = position;
                Vector3 worldScale = lossyScale;
                Link(value);
                position = worldPosition;
                Vector3 s = value is null ? Vector3.one : value.lossyScale;
                m_LocalScale = new Vector3(worldScale.x / s.x, worldScale.y / s.y, worldScale.z / s.z);
                if (was != gameObject.activeInHierarchy)
                {
                    Engine.ActivationChanged(gameObject, !was);
                }
            }
        }

        public Transform root
        {
            get { return parentTransform is null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // A direct child by name, or a path of names separated by '/'.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t?.children.FirstOrDefault(c => c.name == part);
            }
            return t;
        }

        // Moves this transform to the end of parent's children, with no other effect.
        internal void Link(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        // Used when a RectTransform replaces a plain Transform.
        internal void TakePlaceOf(Transform old)
        {
            m_LocalPosition = old.m_LocalPosition;
            m_LocalEulerAngles = old.m_LocalEulerAngles;
            m_LocalScale = old.m_LocalScale;
            parentTransform = old.parentTransform;
            if (parentTransform is not null)
            {
                parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            }
            children = old.children;
            foreach (Transform child in children)
            {
                child.parentTransform = this;
            }
        }
    }
}
