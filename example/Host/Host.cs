// Example host: does the Unity player's part for one program of the project. It adds the first
// scene's root objects, runs frames, and plays the user's mouse and keyboard from typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

public class Host
{
    public const float FrameTime = 1.0f / 30;

    private readonly TextWriter output;
    private readonly bool realTime;

    /// <summary>
    /// realTime makes each frame last its time on the clock, as a player does; tests step faster.
    /// </summary>
    public Host(TextWriter output, bool realTime)
    {
        this.output = output;
        this.realTime = realTime;
    }

    /// <summary>
    /// The folder the program's data is read from: src/ of the checkout this host runs from.
    /// </summary>
    public static string FindDataPath()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "src", "Game.csproj")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir == null ? Directory.GetCurrentDirectory() : Path.Combine(dir, "src");
    }

    /// <summary>
    /// Adds the roots of the program's first scene, then runs its first second of frames.
    /// </summary>
    public void Start(string program)
    {
        switch (program)
        {
            case "lobby":
                new GameObject("LobbyMain").AddComponent<LobbyMain>();
                new GameObject("GameConfig").AddComponent<GameConfig>();
                new GameObject("UILobbyView").AddComponent<UILobbyView>();
                new GameObject("MainViewMiscPanel").AddComponent<MainViewMiscPanel>();
                GameObject launcher = new GameObject("__GameLauncher");
                launcher.AddComponent<CustomWndProc>();
                launcher.AddComponent<KeyHook>();
                break;
            case "table":
                new GameObject("TableMain").AddComponent<TableMain>();
                new GameObject("UIMainView").AddComponent<UIMainView>();
                new GameObject("BgmMgr").AddComponent<BgmMgr>();
                new GameObject("AudioMgr").AddComponent<AudioMgr>();
                break;
            default:
                throw new ArgumentException("unknown program: " + program);
        }
        Wait(1);
    }

    public void Wait(float seconds)
    {
        int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
        for (int i = 0; i < frames && !Player.IsQuitting; i++)
        {
            Frame();
        }
    }

    private void Frame()
    {
        Player.Step(FrameTime);
        if (realTime)
        {
            Thread.Sleep((int)(FrameTime * 1000));
        }
    }

    /// <summary>
    /// Runs one typed command; false once the program has quit.
    /// </summary>
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return !Player.IsQuitting;
        }
        try
        {
            switch (words[0])
            {
                case "set":
                    Set(Find(words[1]), string.Join(" ", words, 2, words.Length - 2));
                    Wait(0.2f);
                    break;
                case "call":
                    // A trailing "right" makes the click a right click.
                    bool right = words.Length > 3 && words[^1] == "right";
                    Call(Find(words[1]), words[2], right ? words[3..^1] : words[3..], right ? -2 : -1);
                    Wait(0.2f);
                    break;
                case "key":
                    Player.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    Frame();
                    Wait(0.2f);
                    break;
                case "wait":
                    Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show(words.Length > 1 ? words[1] : null);
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    output.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            output.WriteLine("cannot run '" + line.Trim() + "': " + e.Message);
        }
        return !Player.IsQuitting;
    }

    /// <summary>
    /// The active object at a path of names from a root, e.g. "UILobbyView/LoginPanel/m_Username".
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        foreach (GameObject root in Player.Roots)
        {
            if (root.name != names[0] || !root.activeSelf)
            {
                continue;
            }
            Transform node = root.transform;
            for (int i = 1; i < names.Length && node != null; i++)
            {
                Transform next = null;
                for (int c = 0; c < node.childCount; c++)
                {
                    Transform child = node.GetChild(c);
                    if (child.gameObject.name == names[i] && child.gameObject.activeSelf)
                    {
                        next = child;
                        break;
                    }
                }
                node = next;
            }
            if (node != null)
            {
                return node.gameObject;
            }
        }
        throw new ArgumentException("no active object at " + path);
    }

    /// <summary>
    /// The T the object holds, or null; unlike GetComponent it adds no blank T to a placeholder.
    /// </summary>
    private static T Held<T>(GameObject node) where T : Component
    {
        T[] held = node.GetComponents<T>();
        return held.Length > 0 ? held[0] : null;
    }

    private static void Set(GameObject target, string text)
    {
        UIInput input = Held<UIInput>(target);
        UIToggle toggle = Held<UIToggle>(target);
        UIProgressBar bar = Held<UIProgressBar>(target);
        if (input != null)
        {
            input.Type(text);
        }
        else if (toggle != null)
        {
            toggle.value = bool.Parse(text);
        }
        else if (bar != null)
        {
            bar.value = float.Parse(text, CultureInfo.InvariantCulture);
        }
        else
        {
            throw new ArgumentException(target.name + " holds no input, toggle or slider");
        }
    }

    /// <summary>
    /// A click: the public method a button would call, on the first component at the path that
    /// has it. An argument naming an active object is passed as that object. touchID is the mouse
    /// button as NGUI numbers it (-1 left, -2 right).
    /// </summary>
    private static void Call(GameObject target, string method, string[] args, int touchID)
    {
        foreach (Component component in target.GetComponents<Component>())
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (info == null || info.GetParameters().Length != args.Length)
            {
                continue;
            }
            ParameterInfo[] parameters = info.GetParameters();
            object[] values = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                values[i] = type == typeof(GameObject) ? Find(args[i])
                    : type.IsEnum ? Enum.Parse(type, args[i])
                    : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
            }
            UICamera.currentTouchID = touchID;
            try
            {
                info.Invoke(component, values);
            }
            catch (TargetInvocationException e)
            {
                Player.ReportException(e.InnerException);
            }
            return;
        }
        throw new ArgumentException(target.name + " has no public method " + method + " taking " + args.Length + " arguments");
    }

    /// <summary>
    /// Prints the active objects under path (all roots without one) with their texts, then the
    /// message box when it is up.
    /// </summary>
    public void Show(string path)
    {
        if (path == null)
        {
            foreach (GameObject root in Player.Roots)
            {
                if (root.activeSelf)
                {
                    Print(root, 0);
                }
            }
        }
        else
        {
            Print(Find(path), 0);
        }
        GameObject box = GameObject.Find("UIMessageView");
        if (box != null)
        {
            UIMessageView view = Held<UIMessageView>(box);
            output.WriteLine("message: " + view.LblTitle.text + " " + view.LblMessage.text);
        }
    }

    private void Print(GameObject node, int depth)
    {
        string text = string.Empty;
        UILabel label = Held<UILabel>(node);
        UIInput input = Held<UIInput>(node);
        UIToggle toggle = Held<UIToggle>(node);
        UIProgressBar bar = Held<UIProgressBar>(node);
        if (label != null && !string.IsNullOrEmpty(label.text))
        {
            text = " \"" + label.text.Replace("\n", "\\n") + "\"";
        }
        else if (input != null)
        {
            text = " [" + input.value + "]";
        }
        else if (toggle != null)
        {
            text = " (" + toggle.value + ")";
        }
        else if (bar != null)
        {
            text = " (" + bar.value.ToString(CultureInfo.InvariantCulture) + ")";
        }
        output.WriteLine(new string(' ', depth * 2) + node.name + text);
        for (int i = 0; i < node.transform.childCount; i++)
        {
            GameObject child = node.transform.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                Print(child, depth + 1);
            }
        }
    }
}
