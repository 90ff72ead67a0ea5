/// <summary>
/// Starts the game chosen in the lobby.
/// </summary>
public static class GameInvoker
{
    public static string s_CurrentGame = string.Empty;

    public static void StartGame(string name)
    {
        s_CurrentGame = name;
    }

    public static string GetLobbyRoot()
    {
        return string.Empty;
    }

    public static string GetCurrentGame()
    {
        return s_CurrentGame;
    }

    public static bool IsGameExist(string name)
    {
        return false;
    }
}
