// Stand-in engine core: the object registry, lifecycle messages, Invoke and coroutine queues (nothing drawn).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for the engine core, not for Unity's SceneManagement.Scene: it keeps every
    /// GameObject and Component in lists, caches script methods found by reflection, and drives
    /// Awake, OnEnable, Start, Update, Invoke and coroutines from the frames that Player.Step asks
    /// for.
    /// </summary>
    internal static class Scene
    {
        internal static GameObject s_Constructing;

        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<Component> s_Components = new List<Component>();
        private static readonly List<PendingInvoke> s_Invokes = new List<PendingInvoke>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        private static int s_Frame;

        private class PendingInvoke
        {
            public MonoBehaviour Target;
            public string Method;
            public float Due;
        }

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        internal static List<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in s_Objects)
            {
                if (!go.m_Destroyed && ReferenceEquals(go.transform.m_Parent, null))
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        // Constructs a component on go without any lifecycle call.
        internal static Component CreateComponent(GameObject go, Type type)
        {
            GameObject previous = s_Constructing;
            s_Constructing = go;
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            catch (Exception e)
            {
                Player.ReportException(e);
                return null;
            }
            finally
            {
                s_Constructing = previous;
            }
            c.m_GameObject = go;
            go.m_Components.Add(c);
            s_Components.Add(c);
            return c;
        }

        internal static Component AddComponent(GameObject go, Type type, bool fill)
        {
            Component c = CreateComponent(go, type);
            if (ReferenceEquals(c, null))
            {
                return null;
            }
            if (fill)
            {
                Placeholders.Fill(c);
            }
            Wake(c);
            return c;
        }

        // Awake, then OnEnable when the component is enabled and its object active in hierarchy.
        internal static void Wake(Component c)
        {
            c.m_Awoken = true;
            SendMessage(c, "Awake");
            if (c is Behaviour)
            {
                UpdateLive((Behaviour)c);
            }
        }

        // Brings the OnEnable/OnDisable state of b in line with its enabled flag and its object.
        internal static void UpdateLive(Behaviour b)
        {
            bool live = !b.m_Destroyed && !b.m_Dying && b.m_Awoken && b.m_Enabled
                && !ReferenceEquals(b.m_GameObject, null) && b.m_GameObject.activeInHierarchy;
            if (live == b.m_Live)
            {
                return;
            }
            b.m_Live = live;
            SendMessage(b, live ? "OnEnable" : "OnDisable");
        }

        internal static void RefreshSubtree(GameObject go)
        {
            foreach (GameObject g in Subtree(go))
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is Behaviour)
                    {
                        UpdateLive((Behaviour)c);
                    }
                }
            }
        }

        internal static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            AddSubtree(go, list);
            return list;
        }

        private static void AddSubtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                AddSubtree(child.gameObject, list);
            }
        }

        /// <summary>
        /// Disabling, OnDestroy and the destroyed flag all happen inside this one call, with no
        /// frame delay, whereas Unity's Object.Destroy waits until the end of the current frame.
        /// </summary>
        internal static void DestroyGameObject(GameObject go)
        {
            List<GameObject> all = Subtree(go);
            foreach (GameObject g in all)
            {
                g.m_Dying = true;
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is Behaviour)
                    {
                        UpdateLive((Behaviour)c);
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c.m_Awoken)
                    {
                        SendMessage(c, "OnDestroy");
                    }
                }
            }
            Transform t = go.transform;
            if (!ReferenceEquals(t.m_Parent, null))
            {
                t.m_Parent.m_Children.Remove(t);
            }
            foreach (GameObject g in all)
            {
                g.m_Destroyed = true;
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                }
            }
        }

        internal static void DestroyComponent(Component c)
        {
            c.m_Dying = true;
            if (c is Behaviour)
            {
                UpdateLive((Behaviour)c);
            }
            if (c.m_Awoken)
            {
                SendMessage(c, "OnDestroy");
            }
            c.m_GameObject.m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        // Finds a parameterless instance method of any access level, declared on the type or a base.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo found;
            if (s_Methods.TryGetValue((type, name), out found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                found = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (found != null && !found.IsGenericMethodDefinition)
                {
                    break;
                }
                found = null;
            }
            s_Methods[(type, name)] = found;
            return found;
        }

        // Script messages go to MonoBehaviours only; an exception is printed and the caller goes on.
        internal static void SendMessage(Component c, string message)
        {
            if (!(c is MonoBehaviour))
            {
                return;
            }
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m != null)
            {
                Call(c, m);
            }
        }

        internal static void Call(object target, MethodInfo m)
        {
            try
            {
                m.Invoke(target, null);
            }
            catch (Exception e)
            {
                Player.ReportException(e);
            }
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Player.ReportException(e);
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
        {
            s_Invokes.Add(new PendingInvoke { Target = target, Method = method, Due = Time.time + delay });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            if (routine == null)
            {
                co.m_Done = true;
                return co;
            }
            s_Coroutines.Add(co);
            // As in the engine, the routine runs at once up to its first yield.
            StepCoroutine(co);
            return co;
        }

        private static void StepCoroutine(Coroutine co)
        {
            co.m_LastFrame = s_Frame;
            co.m_WaitFor = null;
            co.m_ResumeAt = float.NegativeInfinity;
            bool more;
            try
            {
                more = co.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Player.ReportException(e);
                more = false;
            }
            if (!more)
            {
                co.m_Done = true;
                return;
            }
            // Only WaitForSeconds and Coroutine are waited on here; any other yielded value
            // resumes the routine in the next frame, while Unity gives other yield instructions,
            // such as WaitForEndOfFrame or WaitForFixedUpdate, their own timing.
            object yielded = co.m_Routine.Current;
            if (yielded is WaitForSeconds)
            {
                co.m_ResumeAt = Time.time + ((WaitForSeconds)yielded).m_Seconds;
            }
            else if (yielded is Coroutine)
            {
                co.m_WaitFor = (Coroutine)yielded;
            }
        }

        /// <summary>
        /// A frame here is only Start, Update, due Invokes and coroutine steps; Unity also sends
        /// FixedUpdate, LateUpdate and OnGUI, which this loop never sends.
        /// </summary>
        internal static void RunFrame()
        {
            s_Frame++;
            Component[] snapshot = s_Components.ToArray();
            foreach (Component c in snapshot)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null) && !mb.m_Started && mb.m_Live)
                {
                    mb.m_Started = true;
                    SendMessage(mb, "Start");
                }
            }
            foreach (Component c in snapshot)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null) && mb.m_Started && mb.m_Live)
                {
                    SendMessage(mb, "Update");
                }
            }
            RunInvokes();
            RunCoroutines();
            s_Components.RemoveAll(x => x.m_Destroyed);
            s_Objects.RemoveAll(x => x.m_Destroyed);
        }

        private static void RunInvokes()
        {
            foreach (PendingInvoke p in s_Invokes.ToArray())
            {
                if (p.Target.m_Destroyed)
                {
                    s_Invokes.Remove(p);
                    continue;
                }
                if (p.Due > Time.time)
                {
                    continue;
                }
                s_Invokes.Remove(p);
                MethodInfo m = FindMethod(p.Target.GetType(), p.Method);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + p.Target.GetType().Name + "." + p.Method + " couldn't be called.");
                    continue;
                }
                Call(p.Target, m);
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_Owner.m_Destroyed || !co.m_Owner.gameObject.activeInHierarchy)
                {
                    co.m_Done = true;
                    s_Coroutines.Remove(co);
                    continue;
                }
                if (co.m_LastFrame == s_Frame || Time.time < co.m_ResumeAt)
                {
                    continue;
                }
                if (co.m_WaitFor != null && !co.m_WaitFor.m_Done)
                {
                    continue;
                }
                StepCoroutine(co);
                if (co.m_Done)
                {
                    s_Coroutines.Remove(co);
                }
            }
        }

        internal static void OnQuit()
        {
            foreach (Component c in s_Components.ToArray())
            {
                if (!c.m_Destroyed && c.m_Awoken)
                {
                    SendMessage(c, "OnApplicationQuit");
                }
            }
        }

        // Forgets every object without a callback.
        internal static void Clear()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
            }
            foreach (Component c in s_Components)
            {
                c.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Components.Clear();
            s_Invokes.Clear();
            foreach (Coroutine co in s_Coroutines)
            {
                co.m_Done = true;
            }
            s_Coroutines.Clear();
            s_Constructing = null;
            s_Frame = 0;
        }
    }
}
