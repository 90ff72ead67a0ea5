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
    public TableData Table;
    public GameServer Game;
    public SignupServer Signup;
    public GroupServer Group;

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

    /// <summary>
    /// Starts the table's stand-in servers for one room, beside the lobby server whose accounts
    /// they serve, with quick rounds (a second lasts 0.1 s; no bonus, one result), writes the
    /// [Game] section of Settings.ini, and saves the profile the lobby saves when user chooses the
    /// room: the user's id and the token the lobby server issued, the room's signup port.
    /// lockServerId is Settings.ini's LockServerID.
    /// </summary>
    public TestWorld WithTableServers(string user, int room = 4201, int lockServerId = 0)
    {
        WithServers();
        Table = TableData.Load(TableData.DefaultPath);
        Table.TickMilliseconds = 100;
        Table.BetSeconds = 12;
        Table.BonusChance = 0;
        Table.MultiChance = 0;
        string rooms = File.ReadAllText(Path.Combine(Host.FindDataPath(), "Resources", "Data", "roomconfig.txt"));
        Game = new GameServer(Table, Lobby.Data, JsonBase.DeserializeFromJson<RoomConfigInfo>(rooms).room.Find(r => r.id == room));
        Game.Start(0);
        Signup = new SignupServer(Table, Game);
        Signup.Start(0);
        Group = new GroupServer();
        Group.Start(0);
        File.AppendAllText(Path.Combine(Root, "Data", "Config", "Settings.ini"),
            "[Game]\nServerIP=127.0.0.1\nServerPort=" + (Group.Port - 1) + "\nLockServerID=" + lockServerId + "\n");
        LobbyData.Account account = Lobby.Data.Accounts.Find(a => a.Name == user);
        account.Token = "token-" + user;
        PlayerProfile.s_Settings.UserID = account.UserId;
        PlayerProfile.s_Settings.UserToken = account.Token;
        PlayerProfile.s_Settings.SignupPort = Signup.Port;
        PlayerProfile.Save(account.UserId);
        PlayerProfile.s_Settings = new Settings();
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
    /// Runs frames until condition holds (the servers answer in real time); fails after 5 s. A
    /// condition that reads the servers' lists while they change them is asked again.
    /// </summary>
    public void WaitFor(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!Holds(condition))
        {
            Assert.True(watch.ElapsedMilliseconds < 5000, "timed out waiting");
            Host.Wait(Host.FrameTime);
            Thread.Sleep(2);
        }
    }

    private static bool Holds(Func<bool> condition)
    {
        try
        {
            return condition();
        }
        catch (InvalidOperationException)
        {
            return false;
        }
    }

    /// <summary>
    /// Runs frames until the table's next round has begun with the player in it.
    /// </summary>
    public void WaitForRound()
    {
        string round = GameData.Instance.StartGameInfo.GameNum;
        WaitFor(() => GameData.Instance.StartGameInfo.GameNum != round && !GameData.Instance.WaitBegin);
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
        if (Game != null)
        {
            Game.Stop();
            Signup.Stop();
            Group.Stop();
        }
        Directory.Delete(Root, true);
    }
}
