/*
 * The client's shared state: what the panels type in before a request is sent, what the network
 * layer stores from each reply before the systems and panels are told, and the per-panel data of
 * the lobby and the table. Every member is created up front, so no reader meets null; only
 * MyPlayerNode stays null until the player's own info arrives from the game server.
 */
using System.Collections.Generic;
using Game.Data;
using Game.Network.Message;

public class GameData
{
    public enum LobbyStatus
    {
        LS_SELECT_GAME,
        LS_SELECT_ROOM,
    }

    public enum LeaveGameReason
    {
        LGR_NO_ENOUGH_MONEY = 1,
        LGR_ROOM_CLOSED,
        LGR_GAME_MAINTAIN,
        LGR_TOO_MUCH_FIRSTMONEY,
    }

    /// <summary>
    /// The round's phase as the game server sends it in its notices.
    /// </summary>
    public enum GameStatus
    {
        GS_BET = 1,
        GS_WAIT_RESULT = 2,
    }

    /// <summary>
    /// Requests the lobby panels send by name; each value is the request's code.
    /// </summary>
    public enum NetMessageType
    {
        CREATE_PLAYER_CMD = RadiusMsg.RADIUS_CREATE_ROLE,
        FREE_GET_COIN_USE_GIFTBAG = RadiusMsg.RADIUS_USE_GIFT_BAG_REQ,
        FREE_GET_COIN_ADD_1ST_MONEY = RadiusMsg.RADIUS_ADD_FIRST_MONEY_REQ,
        CHANGE_FIRST_COIN_TO_SECOND_COIN = RadiusMsg.RADIUS_FIRST_TO_SECOND_MONEY_REQ,
    }

    public class LobbyInfoData
    {
        public LobbyStatus m_LobbyStatus = LobbyStatus.LS_SELECT_GAME;
        public int gameID;
        public int roomID;
    }

    private static GameData instance = new GameData();

    public static GameData Instance
    {
        get { return instance; }
    }

    // Lobby: game and room choice, configured at start and kept across accounts.
    public LobbyInfoData Lobby = new LobbyInfoData();
    public GameAreaPanelData GameAreaPanelData = new GameAreaPanelData();
    public string s_MiscPanel_TitleString = string.Empty;

    // Settings of the table.
    public SetPanelData SetPanelData = new SetPanelData();
    public SysButtonPanelData SysButtonPanelData = new SysButtonPanelData();
    public HelpPanelData HelpPanelData = new HelpPanelData();

    // Account: what the login and account panels type in, and the lobby server's replies.
    public string s_LoginPanel_Username;
    public string s_LoginPanel_Password;
    public bool RefreshAuthen;
    public bool UserLoginSucess;
    public RadiusMsg.RadiusUserAuthenResDef UserAuthenRes;
    public string s_CreatePlayerPanel_NickName;
    public bool s_CreatePlayerPanel_IsBoy;
    public string s_ResetPanel_OldPassword;
    public string s_ResetPanel_NewPassword;
    public RadiusMsg.RadiusQueryFreeMoneyResDef QueryFreeMoneyRes;
    public RadiusMsg.RadiusAddFirstMoneyResDef AddFirstMoneyRes;
    public RadiusMsg.RadiusFirstToSecondMoneyResDef FirstMoneyToSecondMoneyRes;
    public RadiusMsg.RadiusUseGiftBagResDef UseGiftbagRes;
    public LobbyBullData LobbyBullData;
    public GrandAwardData GrandAwardData;

    // Community.
    public string s_BossLoginPanel_Password;
    public bool s_BossLoginSuccess;
    public int s_SocialListPanel_CurrentPageIndex;
    public int s_SocialListPanel_MaxPageIndex;
    public int s_SocialListPanel_CurrentCompanyIndex;
    public int s_SendSocietyMsgReqType;
    public int s_DelMsgIndex;
    public int s_BossHomeApplyListPanel_MsgIndex;
    public int s_BossHomeApplyListPanel_Agree;
    public string s_BossHomeComInfoPanel_Intro;
    public string s_SelfIntro;
    public string s_SearchMemNick;
    public int s_DonatePanel_MoneyNum;
    public string s_DonatePanel_SecondPassword;
    public bool s_GetMemberListFromNeibourPanel;
    public bool s_GetMemberListSimpleStyle;
    public CompanyListData CompanyListData;
    public SocietyMsg.SocietyComplexInfoItemDef SocietyComplexInfo;
    public SocietyMsg.SocietySelfInfoResDef SocietySelfInfoRes;
    public SocietyMsg.SocietyMsgCountResDef SocietyMsgCountRes;
    public SocietyMsg.SocietyEstablishReqDef SocietyEstablishReq;
    public SocietyMsgListData SocietyMsgListData;
    public SocietyApplyMsgListData SocietyApplyMsgListData;
    public SocietyDonateHelpHistoryData SocietyDonateHelpHistoryData;
    public SocietyMemberListData SocietyMemberListData;

    // Table: signup and game server replies and the table panels' data.
    public SignupMsg.UserSignUpResDef UserSignUpRes = new SignupMsg.UserSignUpResDef();
    public List<SignupMsg.SignupGameServerItemDef> GameServersList = new List<SignupMsg.SignupGameServerItemDef>();
    public int CurrentGameServerIndex;
    public GameMsg.AuthenResDef AuthenRes = new GameMsg.AuthenResDef();
    public PlayerNodeDef MyPlayerNode;
    public int NeedQuit;
    public bool WaitBegin;
    public GameStatus TheGameStatus;
    public LeaveGameReason TheLeaveGameReason;
    public GameMsg.PlayerBetNoticeDef PlayerBetNotices = new GameMsg.PlayerBetNoticeDef();
    public GameMsg.BetTableInfoNoticeDef BetTableInfo = new GameMsg.BetTableInfoNoticeDef();
    public GameMsg.StartGameInfoDef StartGameInfo = new GameMsg.StartGameInfoDef();
    public GameMsg.PlayerSingleInfoDef PlayerSingleInfo = new GameMsg.PlayerSingleInfoDef();
    public GameMsg.TableHistoryInfoDef TableHistoryInfo = new GameMsg.TableHistoryInfoDef();
    public GameMsg.GameResultNoticeDef GameResult = new GameMsg.GameResultNoticeDef();
    public GameMsg.ConOrCancelResDef ConOrCancelRes = new GameMsg.ConOrCancelResDef();
    // Table requests: the systems fill them, then call GameNetMgr.SendNetMessage with their code.
    public GameMsg.PlayerBetReqDef PlayerBetReq = new GameMsg.PlayerBetReqDef();
    public GameMsg.ConOrCancelReqDef ConOrCancelReq = new GameMsg.ConOrCancelReqDef();
    public UserInfoPanelData UserInfoPanelData = new UserInfoPanelData();
    public BullPanelData BullPanelData = new BullPanelData();
    public BetPanelData BetPanelData = new BetPanelData();
    public TableBetPanelData TableBetPanelData = new TableBetPanelData();
    public TimerPanelData TimerPanelData = new TimerPanelData();
    public WaitPanelData WaitPanelData = new WaitPanelData();
    public PrizePanelData PrizePanelData = new PrizePanelData();
    public BonusPanelData BonusPanelData = new BonusPanelData();
    public GameResultPanelData GameResultPanelData = new GameResultPanelData();
    public GameShowPanelData GameShowPanelData = new GameShowPanelData();
    public GuidePanelData GuidePanelData = new GuidePanelData();
    public HistoryPanelData HistoryPanelData = new HistoryPanelData();

    /// <summary>
    /// The program's start makes a new one, which becomes Instance.
    /// </summary>
    public GameData()
    {
        instance = this;
        Reset();
    }

    /// <summary>
    /// Clears the account and everything the lobby server sent for it, so a switch of account
    /// starts logged out, with the logged-out title; the game list and the settings stay.
    /// </summary>
    public void Reset()
    {
        s_MiscPanel_TitleString = "欢迎光临！请登录！";
        s_LoginPanel_Username = string.Empty;
        s_LoginPanel_Password = string.Empty;
        RefreshAuthen = false;
        UserLoginSucess = false;
        UserAuthenRes = new RadiusMsg.RadiusUserAuthenResDef();
        QueryFreeMoneyRes = new RadiusMsg.RadiusQueryFreeMoneyResDef();
        AddFirstMoneyRes = new RadiusMsg.RadiusAddFirstMoneyResDef();
        FirstMoneyToSecondMoneyRes = new RadiusMsg.RadiusFirstToSecondMoneyResDef();
        UseGiftbagRes = new RadiusMsg.RadiusUseGiftBagResDef();
        LobbyBullData = new LobbyBullData();
        GrandAwardData = new GrandAwardData();

        s_BossLoginPanel_Password = string.Empty;
        s_BossLoginSuccess = false;
        s_SocialListPanel_CurrentPageIndex = 0;
        s_SocialListPanel_MaxPageIndex = 1;
        CompanyListData = new CompanyListData();
        SocietyComplexInfo = new SocietyMsg.SocietyComplexInfoItemDef();
        SocietySelfInfoRes = new SocietyMsg.SocietySelfInfoResDef();
        SocietyMsgCountRes = new SocietyMsg.SocietyMsgCountResDef();
        SocietyEstablishReq = new SocietyMsg.SocietyEstablishReqDef();
        SocietyMsgListData = new SocietyMsgListData();
        SocietyApplyMsgListData = new SocietyApplyMsgListData();
        SocietyDonateHelpHistoryData = new SocietyDonateHelpHistoryData();
        SocietyMemberListData = new SocietyMemberListData();
    }

    /// <summary>
    /// One level for every 1000 experience points, starting at level 1.
    /// </summary>
    public int GetUserLevel(int exp)
    {
        return exp / 1000 + 1;
    }
}
