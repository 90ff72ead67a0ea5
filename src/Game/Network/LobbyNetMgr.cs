namespace Game.Network.SiteMessage
{
    /// <summary>
    /// The connection to the lobby server. The panels put a request's values in GameData and
    /// call SendNetMessage with the request's code; each reply is stored in GameData, handed to
    /// the systems, then announced with the "LobbyNetMgr:..." message its listeners wait for.
    /// </summary>
    public class LobbyNetMgr : NetMgrBase
    {
        public const string MessageShowSocialBossWelcome = "LobbyNetMgr:MessageShowSocialBossWelcome";
        public const string MSG_RECEIVE_NEW_MSG = "LobbyNetMgr:MSG_RECEIVE_NEW_MSG";
        public const string MSG_RECEIVE_MSG_LIST = "LobbyNetMgr:MSG_RECEIVE_MSG_LIST";
        public const string MSG_SOCIATY_RECV_MSG_COUNT = "LobbyNetMgr:MSG_SOCIATY_RECV_MSG_COUNT";
        public const string MSG_REFRESH_MSG_DATA = "LobbyNetMgr:MSG_REFRESH_MSG_DATA";
        public const string MSG_RECEIVE_DONATE_HISTORY_MSG = "LobbyNetMgr:MSG_RECEIVE_DONATE_HISTORY_MSG";
        public const string MSG_REFRESH_HISTORY_DATA = "LobbyNetMgr:MSG_REFRESH_HISTORY_DATA";
        public const string MSG_SOCIALTY_SEARCH_MEMBER_SUCCESS = "LobbyNetMgr:MSG_SOCIALTY_SEARCH_MEMBER_SUCCESS";
        public const string MSG_SOCIATY_SUCCOUR_SUCCESS = "LobbyNetMgr:MSG_SOCIATY_SUCCOUR_SUCCESS";

        public void SendNetMessage(int type)
        {
            DEBUG.System("LobbyNetMgr.SendNetMessage " + type);
        }

        public void SendSocietyEstablishReq()
        {
            DEBUG.System("LobbyNetMgr.SendSocietyEstablishReq");
        }

        public void RefreshAll()
        {
            DEBUG.System("LobbyNetMgr.RefreshAll");
        }
    }
}
