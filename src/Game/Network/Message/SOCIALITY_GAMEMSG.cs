/*
 * Exposes the game server's single-player-info code as a byte constant.
 */
namespace Game.Network.Message
{
    public class SOCIALITY_GAMEMSG
    {
        public const byte SC_PLAYER_SINGLE_INFO = GameMsg.PLAYER_SINGLE_INFO_MSG;
    }
}
