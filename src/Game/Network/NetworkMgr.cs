using Game.Network.SiteMessage;

/// <summary>
/// Holds the client's three connections: the lobby server (in the table program, the signup
/// server), the game server and the group server. Created by the program's start, which calls
/// Update every frame.
/// </summary>
public class NetworkMgr
{
    private static NetworkMgr instance;

    public static NetworkMgr Instance
    {
        get { return instance; }
    }

    public LobbyNetMgr LobbyNetMgr = new LobbyNetMgr();
    public GameNetMgr GameNetMgr = new GameNetMgr();
    public GroupNetMgr GroupNetMgr = new GroupNetMgr();

    public NetworkMgr()
    {
        instance = this;
    }

    /// <summary>
    /// Hands what each connection received to the systems.
    /// </summary>
    public void Update()
    {
        LobbyNetMgr.Update();
        GameNetMgr.Update();
        GroupNetMgr.Update();
    }

    public void Close()
    {
        LobbyNetMgr.Close();
        GameNetMgr.Close();
        GroupNetMgr.Close();
    }
}
