using Common;
using System.Diagnostics;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game chosen in the lobby. Each game is a program of its own, laid out under the
/// lobby's root folder as CustomWndProc expects it: the game G is R/G/G.bin, run in R/G/, where R
/// is the folder above the lobby's data folder (the folder that holds Data/Config). On Windows the
/// lobby's window (CustomWndProc) starts it and watches it; elsewhere it is started here.
/// </summary>
public static class GameInvoker
{
    public static string s_CurrentGame = string.Empty;

    public static void StartGame(string name)
    {
        s_CurrentGame = name;
        string folder = Path.Combine(GetLobbyRoot(), name);
        string program = Path.Combine(folder, name + ".bin");
        DEBUG.Log_Lobby("GameInvoker.StartGame: " + program);
        if (!IsGameExist(name))
        {
            DEBUG.Log_Lobby("GameInvoker.StartGame: " + program + " not found");
            return;
        }
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // The updater's "update succeeded" message to the lobby's window: CustomWndProc then
            // starts the game itself and shows the lobby again when it ends.
            WinApi.PostMessage(WinApi.GetCurrentWindowHandle(), WinApi.WM_USER + 113, 1, 0);
            return;
        }
        ProcessStartInfo startInfo = new ProcessStartInfo(program);
        startInfo.WorkingDirectory = folder;
        startInfo.UseShellExecute = false;
        Process.Start(startInfo);
    }

    public static string GetLobbyRoot()
    {
        return Path.GetDirectoryName(Application.dataPath);
    }

    public static string GetCurrentGame()
    {
        return s_CurrentGame;
    }

    public static bool IsGameExist(string name)
    {
        return File.Exists(Path.Combine(Path.Combine(GetLobbyRoot(), name), name + ".bin"));
    }
}
