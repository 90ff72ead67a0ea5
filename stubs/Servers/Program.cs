// Stand-in for the game's servers, run as one program: reads the addresses from
// Data/Config/Settings.ini (through the client's AppInfo) and the table game's rooms from the
// client's gameconfig and roomconfig, and listens on 127.0.0.1 until it is stopped.
using System;
using System.IO;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        string root = AppContext.BaseDirectory;
        while (root != null && !File.Exists(Path.Combine(root, "Data", "Config", "Settings.ini")))
        {
            root = Path.GetDirectoryName(root);
        }
        if (root == null)
        {
            Console.WriteLine("Data/Config/Settings.ini not found");
            return 2;
        }
        AppInfo.Load(Path.Combine(root, "Data", "Config", "Settings.ini"));

        LobbyServer lobby = new LobbyServer(LobbyData.Load(LobbyData.DefaultPath));
        lobby.Start(AppInfo.iLobbyServerPort);

        // The table game: each of its rooms has a signup server on the room's port and a game
        // server on a free port, which the signup server names; the group server is on the
        // [Game] port + 1.
        string config = Path.Combine(root, "src", "Resources", "Data");
        GameConfigInfo games = JsonBase.DeserializeFromJson<GameConfigInfo>(File.ReadAllText(Path.Combine(config, "gameconfig.txt")));
        RoomConfigInfo rooms = JsonBase.DeserializeFromJson<RoomConfigInfo>(File.ReadAllText(Path.Combine(config, "roomconfig.txt")));
        TableData table = TableData.Load(TableData.DefaultPath);
        foreach (RoomSummaryInfo room in games.game.Find(g => g.id == GameServer.GameId).room)
        {
            GameServer game = new GameServer(table, lobby.Data, rooms.room.Find(r => r.id == room.id));
            game.Start(0);
            new SignupServer(table, game).Start(int.Parse(room.port));
        }
        new GroupServer().Start(AppInfo.iServerPort + 1);
        Console.WriteLine("all servers listening");

        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
