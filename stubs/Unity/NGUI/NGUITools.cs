// Stand-in for the NGUI helpers the game scripts use: NGUITools, UICamera and EventDelegate.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume = 1f;

    // go itself or its nearest ancestor that already holds a T (nothing is added), else null.
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (ReferenceEquals(go, null))
        {
            return null;
        }
        for (Transform t = go.transform; !ReferenceEquals(t, null); t = t.parent)
        {
            foreach (Component c in t.gameObject.GetComponents<T>())
            {
                return (T)c;
            }
        }
        return null;
    }
}

public class UICamera : MonoBehaviour
{
    private static Camera s_CurrentCamera;

    public static int currentTouchID = -1;

    public static Camera currentCamera
    {
        // Falls back to Camera.main while nothing is set; in NGUI currentCamera is a plain static
        // field that stays null until an event sets it.
        get { return s_CurrentCamera ? s_CurrentCamera : Camera.main; }
        set { s_CurrentCamera = value; }
    }

    internal static void ResetStatics()
    {
        s_CurrentCamera = null;
        currentTouchID = -1;
    }
}

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback m_Callback;

    public EventDelegate(Callback callback)
    {
        m_Callback = callback;
    }

    public Callback callback
    {
        get { return m_Callback; }
    }

    public bool Execute()
    {
        if (m_Callback == null)
        {
            return false;
        }
        m_Callback();
        return true;
    }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null)
        {
            return;
        }
        foreach (EventDelegate d in list)
        {
            if (d.m_Callback == callback)
            {
                return;
            }
        }
        list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].m_Callback == callback)
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    // Runs each on a snapshot; an exception is printed and the next one runs.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate d in list.ToArray())
        {
            if (d != null)
            {
                UnityEngine.Scene.Guard(() => d.Execute());
            }
        }
    }
}
