// Stand-in for Object.Instantiate: copies a GameObject hierarchy, its components and their fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original)
        {
            if (original is GameObject)
            {
                return CloneHierarchy((GameObject)original, null);
            }
            if (original is Component)
            {
                Component c = (Component)original;
                Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                CloneHierarchy(c.gameObject, map);
                return (Object)map[c];
            }
            Object copy = original.ShallowCopy();
            copy.m_Dying = false;
            return copy;
        }

        // The copy keeps the original's name and is a root; references inside the hierarchy are re-pointed.
        private static GameObject CloneHierarchy(GameObject original, Dictionary<object, object> map)
        {
            if (map == null)
            {
                map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            }
            List<Component> originals = new List<Component>();
            GameObject root = CopyObject(original, null, map, originals);
            foreach (Component c in originals)
            {
                CopyFields(c, (Component)map[c], map);
            }
            foreach (Component c in originals)
            {
                Component copy = (Component)map[c];
                Placeholders.Fill(copy);
                Scene.Wake(copy);
            }
            return root;
        }

        private static GameObject CopyObject(GameObject original, GameObject parent, Dictionary<object, object> map, List<Component> originals)
        {
            // Every copy keeps its name, whereas Unity's Instantiate adds "(Clone)" to the name of
            // the top copy.
            GameObject copy = new GameObject(original.name);
            copy.m_ActiveSelf = original.m_ActiveSelf;
            copy.m_Placeholder = original.m_Placeholder;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            if (!ReferenceEquals(parent, null))
            {
                copy.transform.SetParent(parent.transform);
            }
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component cc = Scene.CreateComponent(copy, c.GetType());
                if (ReferenceEquals(cc, null))
                {
                    continue;
                }
                if (c is Behaviour)
                {
                    ((Behaviour)cc).m_Enabled = ((Behaviour)c).m_Enabled;
                }
                map[c] = cc;
                originals.Add(c);
            }
            foreach (Transform child in original.transform.m_Children.ToArray())
            {
                CopyObject(child.gameObject, copy, map, originals);
            }
            return copy;
        }

        // Every instance field of the script and stand-in classes; events are not carried over.
        private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    // Private fields that are not serialized are copied too, whereas Unity's
                    // Instantiate copies only serialized fields and leaves the rest at their
                    // defaults.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null)
            {
                return null;
            }
            object mapped;
            if (map.TryGetValue(value, out mapped))
            {
                return mapped;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1 && !array.GetType().GetElementType().IsValueType)
                {
                    for (int i = 0; i < copy.Length; i++)
                    {
                        copy.SetValue(Remap(array.GetValue(i), map), i);
                    }
                }
                return copy;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(Remap(item, map));
                }
                return list;
            }
            return value;
        }
    }
}
