// Stand-in for UnityEngine.GameObject: components, activation, Find, and the placeholder rule.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal bool m_ActiveSelf = true;
        internal bool m_Placeholder;
        internal readonly List<Component> m_Components = new List<Component>();
        private readonly Transform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = (Transform)Scene.CreateComponent(this, typeof(Transform));
            Scene.Register(this);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
                {
                    GameObject go = t.m_GameObject;
                    if (!go.m_ActiveSelf || go.m_Dying || go.m_Destroyed)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            Scene.RefreshSubtree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (m_Destroyed || type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent: cannot add " + (type == null ? "null" : type.Name) + " to " + name);
                return null;
            }
            if (type == typeof(Transform))
            {
                return m_Transform;
            }
            return Scene.AddComponent(this, type, true);
        }

        // On a placeholder, a missing concrete T is added blank, as the prefab behind it would hold one.
        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && !c.m_Dying && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            // Unity's GetComponent never adds a component and gives null when none matches; here
            // an object flagged as a placeholder gets a blank one added instead.
            if (m_Placeholder && !m_Destroyed && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
            {
                return AddComponent(type);
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T)
                {
                    found.Add((T)c);
                }
            }
            return found.ToArray();
        }

        // "Name" finds the first active object so named (depth-first from the roots in creation order);
        // "Root/Child/Leaf" is a path of names from a root, active or not.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.IndexOf('/') >= 0)
            {
                string[] parts = name.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    return null;
                }
                string rest = string.Join("/", parts, 1, parts.Length - 1);
                foreach (GameObject root in Scene.Roots())
                {
                    if (root.name == parts[0])
                    {
                        Transform t = rest.Length == 0 ? root.transform : root.transform.Find(rest);
                        if (!ReferenceEquals(t, null))
                        {
                            return t.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject root in Scene.Roots())
            {
                GameObject found = FindActive(root, name);
                if (!ReferenceEquals(found, null))
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindActive(GameObject go, string name)
        {
            if (!go.m_ActiveSelf)
            {
                return null;
            }
            if (go.name == name)
            {
                return go;
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject found = FindActive(child.gameObject, name);
                if (!ReferenceEquals(found, null))
                {
                    return found;
                }
            }
            return null;
        }
    }
}
