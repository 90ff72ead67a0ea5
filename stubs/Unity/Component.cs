// Stand-in for UnityEngine.Component, Behaviour and Transform (a plain tree; world = local).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;

        public Component()
        {
            // Set before the script's constructor body runs, so field initialisers may use it.
            m_GameObject = Scene.s_Constructing;
        }

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.transform; }
        }

        public AudioSource audio
        {
            get
            {
                // When no AudioSource is attached this adds one, whereas Unity's property gives
                // null.
                AudioSource source = m_GameObject.GetComponent<AudioSource>();
                if (ReferenceEquals(source, null))
                {
                    source = m_GameObject.AddComponent<AudioSource>();
                }
                return source;
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return m_GameObject.GetComponent<T>();
        }

        internal override string GetName()
        {
            return ReferenceEquals(m_GameObject, null) ? base.GetName() : m_GameObject.name;
        }

        internal override void SetName(string value)
        {
            if (ReferenceEquals(m_GameObject, null))
            {
                base.SetName(value);
            }
            else
            {
                m_GameObject.name = value;
            }
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_Live;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                Scene.UpdateLive(this);
            }
        }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (!ReferenceEquals(t.m_Parent, null))
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        // A plain name looks among the direct children; "a/b/c" walks down child by child.
        public Transform Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                t = t.FindChild(part);
                if (ReferenceEquals(t, null))
                {
                    return null;
                }
            }
            return t;
        }

        internal Transform FindChild(string childName)
        {
            foreach (Transform child in m_Children)
            {
                if (child.gameObject.name == childName)
                {
                    return child;
                }
            }
            return null;
        }

        public void SetParent(Transform newParent)
        {
            if (ReferenceEquals(newParent, m_Parent) || m_Destroyed)
            {
                return;
            }
            for (Transform t = newParent; !ReferenceEquals(t, null); t = t.m_Parent)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("SetParent: a transform cannot become a child of its own descendant.");
                    return;
                }
            }
            if (!ReferenceEquals(m_Parent, null))
            {
                m_Parent.m_Children.Remove(this);
            }
            // Local position, rotation and scale stay as they were, whereas Unity's SetParent by
            // default changes them so the world pose stays the same.
            m_Parent = newParent;
            if (!ReferenceEquals(newParent, null))
            {
                newParent.m_Children.Add(this);
            }
            Scene.RefreshSubtree(gameObject);
        }
    }
}
