using System.Collections.Generic;
using System.IO;

/// <summary>
/// Where the servers are, and the table's settings, as Data/Config/Settings.ini says: a file of
/// [Section] lines and Key=Value lines, where ';' starts a comment. Load reads it; a missing file
/// or key leaves the value as it was. Save writes the keys of one section.
/// </summary>
public static class AppInfo
{
    public static string szLobbyServerIP = string.Empty;
    public static int iLobbyServerPort;
    public static string szServerIP = string.Empty;
    public static int iServerPort;
    public static int iLockServerID;

    /// <summary>
    /// The values Load read, by "Section.Key".
    /// </summary>
    private static Dictionary<string, string> values = new Dictionary<string, string>();

    public static void Load(string fileName)
    {
        if (!File.Exists(fileName))
        {
            DEBUG.System("AppInfo.Load: no " + fileName);
            return;
        }
        values = new Dictionary<string, string>();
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

    /// <summary>
    /// The number Load read under "Section.Key", or fallback when the file has none.
    /// </summary>
    public static int Get(string key, int fallback)
    {
        return int.Parse(Get(values, key, fallback.ToString()));
    }

    /// <summary>
    /// Sets the keys of one section, keeping the file's other lines; a key or a section the file
    /// lacks is added.
    /// </summary>
    public static void Save(string fileName, string section, Dictionary<string, string> entries)
    {
        List<string> lines = new List<string>(File.Exists(fileName) ? File.ReadAllLines(fileName) : new string[0]);
        Dictionary<string, string> left = new Dictionary<string, string>(entries);
        string current = string.Empty;
        int end = -1;
        for (int i = 0; i < lines.Count; i++)
        {
            string line = lines[i].Trim();
            int equals = line.IndexOf('=');
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                current = line.Substring(1, line.Length - 2).Trim();
                end = current == section ? i + 1 : end;
            }
            else if (current == section && equals > 0 && !line.StartsWith(";"))
            {
                string key = line.Substring(0, equals).Trim();
                end = i + 1;
                if (left.ContainsKey(key))
                {
                    lines[i] = key + "=" + left[key];
                    left.Remove(key);
                }
            }
        }
        if (end < 0)
        {
            lines.Add("[" + section + "]");
            end = lines.Count;
        }
        foreach (KeyValuePair<string, string> entry in left)
        {
            lines.Insert(end++, entry.Key + "=" + entry.Value);
        }
        File.WriteAllLines(fileName, lines);
    }
}
