// Stand-in for UnityEngine.Object: names, Destroy, Instantiate and the engine's "fake null".
using System;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        internal bool m_Dying;
        private string m_Name = "";

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return m_Name;
        }

        internal virtual void SetName(string value)
        {
            m_Name = value ?? "";
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        public static void Destroy(Object o)
        {
            if (IsNull(o) || o.m_Dying)
            {
                return;
            }
            if (o is GameObject)
            {
                Scene.DestroyGameObject((GameObject)o);
            }
            else if (o is Transform)
            {
                Debug.LogError("Destroying a Transform is not allowed; destroy its GameObject.");
            }
            else if (o is Component)
            {
                Scene.DestroyComponent((Component)o);
            }
            else
            {
                o.m_Destroyed = true;
            }
        }

        /// <summary>
        /// Empty body: in Unity this marks the object to survive a scene load, but here nothing is
        /// marked.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
        }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return Cloner.Clone(original);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            // Compares references only, so a destroyed object never Equals null here, while
            // Unity's Equals uses the same fake-null comparison as ==.
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }
    }
}
