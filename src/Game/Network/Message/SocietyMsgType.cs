namespace Game.Network.Message
{
    /// <summary>
    /// Kinds of the messages in a company's mailbox (SocietyMsgItemDef.MsgType).
    /// </summary>
    public enum SocietyMsgType
    {
        COMPANY_MSG_APPLY = 1,
        COMPANY_MSG_RELIEF = 2,
        COMPANY_MSG_DONATION = 3,
    }
}
