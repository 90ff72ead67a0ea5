using Game.Network.Message;

/// <summary>
/// Community request codes the lobby view sends when it opens a community screen.
/// </summary>
public class ClientCmd
{
    public enum SocietyClientCmd : ushort
    {
        GET_ALL_COMPANY_LIST_REQ = SocietyMsg.GET_ALL_COMPANY_LIST_REQ,
        GET_MYCOMPANY_INFO_REQ = SocietyMsg.GET_MYCOMPANY_INFO_REQ,
        GET_BOSS_COMPANY_INFO_REQ = SocietyMsg.GET_BOSS_COMPANY_INFO_REQ,
    }
}
