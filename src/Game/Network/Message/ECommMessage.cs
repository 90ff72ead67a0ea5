/*
 * Names the game server's single-player-info message code as an enum value.
 */
using Game.Network.Message;

namespace Game
{
    public enum ECommMessage
    {
        MESSAGE_PLAYER_SINGLEINFO = GameMsg.PLAYER_SINGLE_INFO_MSG,
    }
}
