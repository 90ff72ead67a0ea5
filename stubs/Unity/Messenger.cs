// Stand-in for the messenger plug-in the game scripts use: named events with 0 to 3 arguments.
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

// Accepted for the callers' sake; a broadcast nobody listens to does nothing in either mode.
public enum MessengerMode
{
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER,
}

// One table for every arity. Listeners run in the order added, on a snapshot taken at broadcast;
// a listener whose argument types differ from the broadcast's is skipped; exceptions propagate.
internal static class MessengerTable
{
    private static readonly Dictionary<string, List<Delegate>> s_Listeners = new Dictionary<string, List<Delegate>>();

    internal static void Add(string eventType, Delegate handler)
    {
        if (eventType == null || handler == null)
        {
            return;
        }
        List<Delegate> list;
        if (!s_Listeners.TryGetValue(eventType, out list))
        {
            list = new List<Delegate>();
            s_Listeners[eventType] = list;
        }
        // A handler of any delegate type joins the same list; the messenger plug-in instead throws
        // when a listener's signature differs from the one already held for the event.
        list.Add(handler);
    }

    internal static void Remove(string eventType, Delegate handler)
    {
        List<Delegate> list;
        // Removing from an event with no listeners returns quietly here, whereas the plug-in
        // throws for an event type it doesn't know.
        if (eventType == null || handler == null || !s_Listeners.TryGetValue(eventType, out list))
        {
            return;
        }
        int index = list.LastIndexOf(handler);
        if (index >= 0)
        {
            list.RemoveAt(index);
        }
        if (list.Count == 0)
        {
            s_Listeners.Remove(eventType);
        }
    }

    internal static T[] Get<T>(string eventType) where T : Delegate
    {
        List<Delegate> list;
        if (eventType == null || !s_Listeners.TryGetValue(eventType, out list))
        {
            return new T[0];
        }
        List<T> found = new List<T>();
        foreach (Delegate d in list)
        {
            if (d is T)
            {
                found.Add((T)d);
            }
        }
        return found.ToArray();
    }

    internal static void Clear()
    {
        s_Listeners.Clear();
    }
}

public static class Messenger
{
    public static void AddListener(string eventType, Callback handler)
    {
        MessengerTable.Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback handler)
    {
        MessengerTable.Remove(eventType, handler);
    }

    public static void Broadcast(string eventType)
    {
        foreach (Callback c in MessengerTable.Get<Callback>(eventType))
        {
            c();
        }
    }

    /// <summary>
    /// The mode is dropped; in the plug-in, REQUIRE_LISTENER makes a broadcast throw when no
    /// listener is registered.
    /// </summary>
    public static void Broadcast(string eventType, MessengerMode mode)
    {
        Broadcast(eventType);
    }

    public static void Cleanup()
    {
        MessengerTable.Clear();
    }
}

public static class Messenger<T>
{
    public static void AddListener(string eventType, Callback<T> handler)
    {
        MessengerTable.Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback<T> handler)
    {
        MessengerTable.Remove(eventType, handler);
    }

    public static void Broadcast(string eventType, T arg1)
    {
        foreach (Callback<T> c in MessengerTable.Get<Callback<T>>(eventType))
        {
            c(arg1);
        }
    }
}

public static class Messenger<T, U>
{
    public static void AddListener(string eventType, Callback<T, U> handler)
    {
        MessengerTable.Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback<T, U> handler)
    {
        MessengerTable.Remove(eventType, handler);
    }

    public static void Broadcast(string eventType, T arg1, U arg2)
    {
        foreach (Callback<T, U> c in MessengerTable.Get<Callback<T, U>>(eventType))
        {
            c(arg1, arg2);
        }
    }
}

public static class Messenger<T, U, V>
{
    public static void AddListener(string eventType, Callback<T, U, V> handler)
    {
        MessengerTable.Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback<T, U, V> handler)
    {
        MessengerTable.Remove(eventType, handler);
    }

    public static void Broadcast(string eventType, T arg1, U arg2, V arg3)
    {
        foreach (Callback<T, U, V> c in MessengerTable.Get<Callback<T, U, V>>(eventType))
        {
            c(arg1, arg2, arg3);
        }
    }
}
