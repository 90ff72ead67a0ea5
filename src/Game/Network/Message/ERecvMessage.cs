using Game.Network.Message;

namespace Game
{
    /// <summary>
    /// The game server's round notices, as the table systems name them.
    /// </summary>
    public enum ERecvMessage
    {
        MESSAGE_PLAYERBET_NOTICE = GameMsg.PLAYER_BET_NOTICE_MSG,
        MESSAGE_BETTABLEINFO_NOTICE = GameMsg.BET_TABLE_INFO_NOTICE_MSG,
        MESSAGE_GAMERESULT_NOTICE = GameMsg.GAME_RESULT_NOTICE_MSG,
    }
}
