// Stand-in for scene content: fills a new component's empty public object fields with blank placeholders
// (child objects for components and GameObjects, inline objects for serializable classes, blank sounds).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        internal const int ArrayLength = 32;
        private const int MaxDepth = 12;

        // Component types being filled, outermost first, to stop cycles and runaway depth.
        private static readonly List<Type> s_Chain = new List<Type>();
        private static int s_Group;

        internal static void Fill(Component c)
        {
            if (!(c is MonoBehaviour) || s_Chain.Count >= MaxDepth)
            {
                return;
            }
            s_Chain.Add(c.GetType());
            try
            {
                Fill(c, c.gameObject);
            }
            finally
            {
                s_Chain.RemoveAt(s_Chain.Count - 1);
            }
        }

        private static void Fill(object target, GameObject parent)
        {
            foreach (FieldInfo f in PublicFields(target.GetType()))
            {
                if (!ReferenceEquals(f.GetValue(target), null))
                {
                    continue;
                }
                Type t = f.FieldType;
                if (t.IsArray && t.GetArrayRank() == 1 && (Fillable(t.GetElementType()) || t.GetElementType() == typeof(AudioClip)))
                {
                    Type element = t.GetElementType();
                    string baseName = f.Name.EndsWith("s") ? f.Name.Substring(0, f.Name.Length - 1) : f.Name;
                    // Unity gives an array the length saved in the scene; here every such empty
                    // array gets ArrayLength blanks whatever length the scripts expect.
                    Array array = Array.CreateInstance(element, ArrayLength);
                    for (int i = 0; i < ArrayLength; i++)
                    {
                        array.SetValue(Make(parent, baseName + "_" + i, element), i);
                    }
                    if (element == typeof(UIToggle))
                    {
                        // The toggles of one array are taken for one radio set, as scenes group them.
                        s_Group++;
                        foreach (UIToggle toggle in array)
                        {
                            toggle.group = s_Group;
                        }
                    }
                    f.SetValue(target, array);
                }
                else if (Fillable(t) || t == typeof(AudioClip))
                {
                    f.SetValue(target, Make(parent, f.Name, t));
                }
                else if (Inline(t))
                {
                    // A serializable class is held inline by its owner; its own fields are filled
                    // under a child named after the field.
                    object value = Activator.CreateInstance(t);
                    f.SetValue(target, value);
                    GameObject group = new GameObject(f.Name);
                    group.m_Placeholder = true;
                    group.transform.SetParent(parent.transform);
                    Fill(value, group);
                }
            }
        }

        private static bool Inline(Type t)
        {
            return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly && t.GetConstructor(Type.EmptyTypes) != null;
        }

        // Public instance fields of the script classes (the stand-in's own classes are left alone).
        private static IEnumerable<FieldInfo> PublicFields(Type type)
        {
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // Private fields marked SerializeField, which Unity also fills from the scene,
                    // are never reached, since only public fields are listed.
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        yield return f;
                    }
                }
            }
        }

        private static bool Fillable(Type t)
        {
            if (t == typeof(GameObject))
            {
                return true;
            }
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !s_Chain.Contains(t);
        }

        private static object Make(GameObject parent, string name, Type type)
        {
            if (type == typeof(AudioClip))
            {
                AudioClip clip = new AudioClip();
                clip.name = name;
                return clip;
            }
            GameObject child = new GameObject(name);
            child.m_Placeholder = true;
            child.transform.SetParent(parent.transform);
            if (type == typeof(GameObject))
            {
                return child;
            }
            if (type == typeof(Transform))
            {
                return child.transform;
            }
            return Scene.AddComponent(child, type, true);
        }
    }
}
