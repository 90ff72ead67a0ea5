/*
 * Nests the LOBBY enum, so callers write ProtoCfg.LOBBY members. Each value is a request code
 * taken from SocietyMsg, except the authentication one, which comes from RadiusMsg.
 */
using Game.Network.Message;

/// <summary>
/// Lobby request codes as the community dialogs name them.
/// </summary>
public class ProtoCfg
{
    public enum LOBBY
    {
        CsGetUserAuthenInfo = RadiusMsg.RADIUS_USER_AUTHEN,
        CsSocietyJoinReq = SocietyMsg.SOCIETY_JOIN_REQ,
        CsSocietyApplyResult = SocietyMsg.SOCIETY_APPLY_RESULT_REQ,
        CsSocietyApplyResultClear = SocietyMsg.SOCIETY_APPLY_RESULT_CLEAR_REQ,
        CsSendSocietyMsgReq = SocietyMsg.GET_ALL_SOCIETYMSG_REQ,
        CsSocietyModifyMemberReq = SocietyMsg.SOCIETY_MODIFY_MEMBER_REQ,
        CsModifySocietyIntroReq = SocietyMsg.MODIFY_SOCIETY_INTRO_REQ,
    }
}
