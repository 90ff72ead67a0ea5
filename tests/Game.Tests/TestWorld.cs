using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A program of the project started as the example host starts it, in a fresh engine, from a
/// folder of its own: src/Resources of the checkout, its own PlayerPrefs file and a Settings.ini
/// that points at the stand-in servers this world runs on free loopback ports.
/// </summary>
public class TestWorld : IDisposable
{
    public readonly StringWriter Output = new StringWriter();
    public readonly Host Host;
    public readonly string Root = Path.Combine(Path.GetTempPath(), "world-" + Guid.NewGuid().ToString("N"));
    public LobbyServer Lobby;

    public TestWorld()
    {
        Player.Reset();
        Directory.CreateDirectory(Path.Combine(Root, "src"));
        Directory.CreateDirectory(Path.Combine(Root, "Data", "Config"));
        Directory.CreateSymbolicLink(Path.Combine(Root, "src", "Resources"), Path.Combine(Host.FindDataPath(), "Resources"));
        Application.dataPath = Path.Combine(Root, "src");
        PlayerPrefs.FilePath = Path.Combine(Root, "PlayerPrefs.json");
        PlayerProfile.s_Settings = new Settings();
        Host = new Host(Output, false);
    }

    /// <summary>
    /// Starts the stand-in lobby server on its data file and writes Settings.ini for it.
    /// </summary>
    public TestWorld WithServers()
    {
        Lobby = new LobbyServer(LobbyData.Load(LobbyData.DefaultPath));
        Lobby.Start(0);
        File.WriteAllText(Path.Combine(Root, "Data", "Config", "Settings.ini"),
            "[Lobby]\nServerIP=127.0.0.1\nServerPort=" + Lobby.Port + "\n");
        return this;
    }

    public TestWorld Start(string program)
    {
        Host.Start(program);
        return this;
    }

    /// <summary>
    /// Quits the program and starts it again on the same files.
    /// </summary>
    public void Restart(string program)
    {
        Run("quit");
        Player.Reset();
        PlayerProfile.s_Settings = new Settings();
        Host.Start(program);
    }

    public void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Execute(command);
        }
    }

    /// <summary>
    /// Runs frames until condition holds (the servers answer in real time); fails after 5 s.
    /// </summary>
    public void WaitFor(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(watch.ElapsedMilliseconds < 5000, "timed out waiting");
            Host.Wait(Host.FrameTime);
            Thread.Sleep(2);
        }
    }

    /// <summary>
    /// Logs in through the login panel and waits until the lobby shows the account.
    /// </summary>
    public void LogIn(string name, string password)
    {
        Run("set UILobbyView/LoginPanel/m_Username " + name, "set UILobbyView/LoginPanel/m_Password " + password,
            "call UILobbyView/LoginPanel BtnOnClick_Login");
        WaitFor(() => GameData.Instance.UserLoginSucess && GameData.Instance.QueryFreeMoneyRes.Year > 0);
    }

    /// <summary>
    /// Runs the commands and gives what the program printed meanwhile (e.g. "OpenURL: ..." lines).
    /// </summary>
    public string Printed(params string[] commands)
    {
        StringWriter console = new StringWriter();
        TextWriter standard = Console.Out;
        Console.SetOut(console);
        try
        {
            Run(commands);
        }
        finally
        {
            Console.SetOut(standard);
        }
        return console.ToString();
    }

    public static GameObject Find(string path)
    {
        return Host.Find(path);
    }

    public static string Text(string path)
    {
        return Host.Find(path).GetComponent<UILabel>().text;
    }

    public static bool IsShown(string path)
    {
        try
        {
            return Host.Find(path).activeInHierarchy;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    public static string Message()
    {
        UIMessageView view = UIMgr.GetInstance().GetUIMessageView();
        return view.gameObject.activeSelf ? view.LblMessage.text : null;
    }

    public void Dispose()
    {
        Player.Reset();
        if (Lobby != null)
        {
            Lobby.Stop();
        }
        Directory.Delete(Root, true);
    }
}
