using UnityEngine;

/// <summary>
/// Log channels of the client; every channel writes to the engine log with its name in front.
/// </summary>
public static class DEBUG
{
    public static void System(string msg, LogType type = LogType.Log)
    {
        Write("System", msg, type);
    }

    public static void Gui(string msg, LogType type = LogType.Log)
    {
        Write("Gui", msg, type);
    }

    public static void GuiMessage(string msg)
    {
        Write("GuiMessage", msg, LogType.Log);
    }

    public static void Input(string msg)
    {
        Write("Input", msg, LogType.Log);
    }

    public static void Graphics(string msg)
    {
        Write("Graphics", msg, LogType.Log);
    }

    public static void Audio(string msg)
    {
        Write("Audio", msg, LogType.Log);
    }

    public static void Log(string msg)
    {
        Write("Log", msg, LogType.Log);
    }

    public static void Log_Lobby(string msg)
    {
        Write("Lobby", msg, LogType.Log);
    }

    /// <summary>
    /// A failed assertion is logged as an error; the caller goes on.
    /// </summary>
    public static void Assert(bool condition, string msg = "")
    {
        if (!condition)
        {
            Write("Assert", msg, LogType.Error);
        }
    }

    private static void Write(string channel, string msg, LogType type)
    {
        string line = "[" + channel + "] " + msg;
        if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert)
        {
            Debug.LogError(line);
        }
        else if (type == LogType.Warning)
        {
            Debug.LogWarning(line);
        }
        else
        {
            Debug.Log(line);
        }
    }
}
