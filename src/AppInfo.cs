/// <summary>
/// Where the servers are, from Data/Config/Settings.ini.
/// </summary>
public static class AppInfo
{
    public static string szServerIP = string.Empty;
    public static int iServerPort;
    public static int iLockServerID;
}
