namespace Game.Network.Message.LobbyMessage
{
    /// <summary>
    /// Community request codes as the owner's panels name them, and the two mailbox kinds they
    /// compare messages with.
    /// </summary>
    public enum EMessageID
    {
        GET_ALL_SOCIETY_MEMBERS_REQ = SocietyMsg.GET_ALL_SOCIETY_MEMBERS_REQ,
        SOCIATY_APPLY_EXIT_REQ = SocietyMsg.SOCIETY_APPLY_EXIT_REQ,
        SOCIALTY_SEARCH_MEMBER_REQ = SocietyMsg.SEARCH_MEMBER_REQ,
        SOCIETY_MEMBER_FINANCE_REALTIME = SocietyMsg.SOCIETY_SUCCOUR_REQ,
        REMOVE_MEMBER_REQ = SocietyMsg.REMOVE_MEMBER_REQ,
        GET_ALL_DONATESUCCOUR_REQ = SocietyMsg.GET_ALL_DONATESUCCOUR_REQ,
        GET_ALL_SOCIETYMSG_REQ = SocietyMsg.GET_ALL_SOCIETYMSG_REQ,
        DELETE_SOCIETYMSG_REQ = SocietyMsg.DELETE_SOCIETYMSG_REQ,
        SOCIATY_COMPLEX_NOTICE = (int)SocietyMsgType.COMPANY_MSG_RELIEF,
        SOCIATY_COMPLEX_DONATE_NOTICE = (int)SocietyMsgType.COMPANY_MSG_DONATION,
    }
}
