// Stand-in for the UnityEngine enums and attributes the game scripts name (values are this stand-in's own).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Holds only a subset of Unity's keys, so scripts naming others, such as keypad digits or the
    /// right-hand modifiers, won't compile here.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1,
        Alpha2,
        Alpha3,
        Alpha4,
        Alpha5,
        Alpha6,
        Alpha7,
        Alpha8,
        Alpha9,
        A = 97,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        I,
        J,
        K,
        L,
        M,
        N,
        O,
        P,
        Q,
        R,
        S,
        T,
        U,
        V,
        W,
        X,
        Y,
        Z,
        KeypadEnter = 300,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        F1 = 320,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8,
        F9,
        F10,
        F11,
        F12,
        LeftShift = 340,
        LeftControl,
        LeftAlt,
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception,
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        LinuxPlayer,
    }

    public enum WrapMode
    {
        Once,
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
