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
            string key = KeyOf(line);
            section = SectionOf(line) ?? section;
            if (key != null)
            {
                values[section + "." + key] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
        }
        szLobbyServerIP = Get("Lobby.ServerIP", szLobbyServerIP);
        iLobbyServerPort = Get("Lobby.ServerPort", iLobbyServerPort);
        szServerIP = Get("Game.ServerIP", szServerIP);
        iServerPort = Get("Game.ServerPort", iServerPort);
        iLockServerID = Get("Game.LockServerID", iLockServerID);
    }

    private static string Get(string key, string fallback)
    {
        string value;
        return values.TryGetValue(key, out value) ? value : fallback;
    }

    /// <summary>
    /// The number Load read under "Section.Key", or fallback when the file has none.
    /// </summary>
    public static int Get(string key, int fallback)
    {
        return int.Parse(Get(key, fallback.ToString()));
    }

    /// <summary>
    /// The name a trimmed "[Section]" line opens, or null for any other line.
    /// </summary>
    private static string SectionOf(string line)
    {
        return line.StartsWith("[") && line.EndsWith("]") ? line.Substring(1, line.Length - 2).Trim() : null;
    }

    /// <summary>
    /// The key of a trimmed "Key=Value" line, or null for any other line (a ';' comment or a
    /// section too).
    /// </summary>
    private static string KeyOf(string line)
    {
        int equals = line.IndexOf('=');
        return equals > 0 && !line.StartsWith(";") && SectionOf(line) == null ? line.Substring(0, equals).Trim() : null;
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
            string key = KeyOf(line);
            string opened = SectionOf(line);
            current = opened ?? current;
            if (opened == section || (current == section && key != null))
            {
                end = i + 1;
            }
            if (current == section && key != null && left.ContainsKey(key))
            {
                lines[i] = key + "=" + left[key];
                left.Remove(key);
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
