/*
 * Maps authentication outcomes to the GameMsg codes the game server sends, so a reply's error can
 * be compared against these names.
 */
namespace Game.Network.Message
{
    /// <summary>
    /// Values of GameMsg.AuthenResDef.Error, named after the game server's error codes.
    /// </summary>
    public enum GAME_AUTHEN_RESULT
    {
        /// <summary>
        /// Zero is success, and every other member takes its value from a GameMsg constant, so
        /// those constants set these values.
        /// </summary>
        SR_SUCCEED = 0,
        SR_NO_NAME = GameMsg.RUAR_CAN_NOT_FIND_USER_NAME,
        SR_BAD_PWD = GameMsg.RUAR_PASSWORD_ERROR,
        SR_NO_USERID = GameMsg.RUAR_ACCOUNT_DISABLE,
        SR_NO_PLAYER = GameMsg.RUAR_CAN_NOT_FIND_USER_ID,
        SR_BAD_TOKEN = GameMsg.RUAR_TOKEN_ERROR,
        SR_ALREADY_IN_GAME = GameMsg.RUAR_ALREADY_IN_GAME,
        SR_DBOPERATE_ERR = GameMsg.RUAR_DB_ERROR1,
        SR_WEIHU = GameMsg.RUAR_MAINTAIN_STATUS,
        SR_ROOM_CLOSE = GameMsg.ARD_SERVER_CLOSE_ERROR,
        SR_ROOM_FULL = GameMsg.ARD_SERVER_FULL_ERROR,
        SR_ROOM_WEIHU = GameMsg.ARD_SERVER_MAINTAIN_ERROR,
    }
}
