/*
 * Zero is success; the other values are fixed here rather than taken from GameMsg.
 */
namespace Game.Network.Message
{
    /// <summary>
    /// Values of SignupMsg.UserSignUpResDef.Error.
    /// </summary>
    public enum USER_SIGNUP_RESULT
    {
        SR_SUCCEED = 0,
        SR_ROOM_FULL = 1,
        SR_CLOSE = 2,
        SR_TIMEOUT = 3,
        SR_FAILED = 4,
        SR_WEIHU = 5,
    }
}
