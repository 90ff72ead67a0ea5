/*
 * Aliases community request codes: each member's value is a SocietyMsg constant, so converting a
 * member to its number gives that request code.
 */
using Game.Network.Message;

namespace GlobalProto
{
    /// <summary>
    /// Community request codes as the member's panels name them.
    /// </summary>
    public enum CS_Lobby_GSMessage
    {
        CS_GetSociatyList = SocietyMsg.GET_ALL_COMPANY_LIST_REQ,
        /// <summary>
        /// Its value is the request for all society messages.
        /// </summary>
        CS_GetUserSecondAuthen = SocietyMsg.GET_ALL_SOCIETYMSG_REQ,
        CS_AskZoneInfo = SocietyMsg.GET_MYCOMPANY_INFO_REQ,
        CS_SetSociatyMemberIntro = SocietyMsg.SOCIETY_MODIFY_MEMBER_REQ,
        CS_SendNormalSociatyMsg = SocietyMsg.DELETE_SOCIETYMSG_REQ,
        CS_GetWetherAllSociatyDelMessage = SocietyMsg.SOCIETY_DONATE_REQ,
    }
}
