// Stand-in for the game's servers, run as one program: reads the addresses from
// Data/Config/Settings.ini (through the client's AppInfo) and listens on 127.0.0.1 until it is
// stopped.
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

        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
