/// <summary>
/// Texts of the lobby under the names the lobby view and the window code use; a text TextConst
/// already holds is taken from there.
/// </summary>
public static class TextConstant
{
    public const string UI_MSG_FIRST_MONEY_SHOULD_CHANGE = Game.Data.TextConst.MORE_FIRST_MONEY;
    public const string UI_MSG_GAME_DOWNLOAD_FINISHED = "游戏下载安装完成！";
    public const string UI_MSG_GAME_DOWNLOAD_FAILED = "游戏下载安装失败，请重试！";

    /// <summary>
    /// The title of a game from its name in the game list (the folder of its program); a name
    /// with no title here is shown as it is.
    /// </summary>
    public static string GetGameName(string name)
    {
        switch (name)
        {
            case "Animal":
                return "动物乐园";
            case "Shark":
                return "深海鲨鱼";
            case "Marsh":
                return "湿地探险";
            default:
                return name;
        }
    }
}
