namespace Game.Scene
{
    /// <summary>
    /// The program's scenes; 0 stands for no scene yet.
    /// </summary>
    public enum ESCENE
    {
        LOBBY_SCENE = 1,
        GAME_SCENE = 2,
    }
}
