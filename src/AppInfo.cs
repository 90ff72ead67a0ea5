using System.Collections.Generic;
using System.IO;

/// <summary>
/// Where the servers are, as Data/Config/Settings.ini says: a file of [Section] lines and
/// Key=Value lines, where ';' starts a comment. Load reads it; a missing file or key leaves the
/// value as it was.
/// </summary>
public static class AppInfo
{
    public static string szLobbyServerIP = string.Empty;
    public static int iLobbyServerPort;
    public static string szServerIP = string.Empty;
    public static int iServerPort;
    public static int iLockServerID;

    public static void Load(string fileName)
    {
        if (!File.Exists(fileName))
        {
            DEBUG.System("AppInfo.Load: no " + fileName);
            return;
        }
        Dictionary<string, string> values = new Dictionary<string, string>();
        string section = string.Empty;
        foreach (string raw in File.ReadAllLines(fileName))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith(";"))
            {
                continue;
            }
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                section = line.Substring(1, line.Length - 2).Trim();
                continue;
            }
            int equals = line.IndexOf('=');
            if (equals > 0)
            {
                values[section + "." + line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
        }
        szLobbyServerIP = Get(values, "Lobby.ServerIP", szLobbyServerIP);
        iLobbyServerPort = int.Parse(Get(values, "Lobby.ServerPort", iLobbyServerPort.ToString()));
        szServerIP = Get(values, "Game.ServerIP", szServerIP);
        iServerPort = int.Parse(Get(values, "Game.ServerPort", iServerPort.ToString()));
        iLockServerID = int.Parse(Get(values, "Game.LockServerID", iLockServerID.ToString()));
    }

    private static string Get(Dictionary<string, string> values, string key, string fallback)
    {
        string value;
        return values.TryGetValue(key, out value) ? value : fallback;
    }
}
