/*
 * Handles the lobby server's account, free-coin, gift-bag, password and community (company)
 * traffic. SendNetMessage offers a code to three Send helpers in turn; each builds its request
 * from values the panels left in GameData and returns false for codes it does not know. OnReceive
 * offers replies to three Receive helpers the same way. These parse the body with SerializeHelper,
 * store the result in GameData, call SystemMgr.RecvData and then broadcast a Messenger message.
 * Some replies start further requests: a login sends the login queries, a created player logs in
 * again, and a company reply loads the mailbox and, for an owner, the members.
 */
using System.Collections.Generic;
using Game.Data;
using Game.Network.Message;
using Helper;

namespace Game.Network.SiteMessage
{
    /// <summary>
    /// The connection to the lobby server. The panels put a request's values in GameData and
    /// call SendNetMessage with the request's code; each reply is stored in GameData, handed to
    /// the systems, then announced with the "LobbyNetMgr:..." message its listeners wait for.
    /// </summary>
    public class LobbyNetMgr : NetMgrBase
    {
        /// <summary>
        /// These names are public constants for listeners to subscribe with. Other broadcasts in
        /// this class use literal "LobbyNetMgr:..." strings, which a listener has to match exactly.
        /// </summary>
        public const string MessageShowSocialBossWelcome = "LobbyNetMgr:MessageShowSocialBossWelcome";
        public const string MSG_RECEIVE_NEW_MSG = "LobbyNetMgr:MSG_RECEIVE_NEW_MSG";
        public const string MSG_RECEIVE_MSG_LIST = "LobbyNetMgr:MSG_RECEIVE_MSG_LIST";
        public const string MSG_SOCIATY_RECV_MSG_COUNT = "LobbyNetMgr:MSG_SOCIATY_RECV_MSG_COUNT";
        public const string MSG_REFRESH_MSG_DATA = "LobbyNetMgr:MSG_REFRESH_MSG_DATA";
        public const string MSG_RECEIVE_DONATE_HISTORY_MSG = "LobbyNetMgr:MSG_RECEIVE_DONATE_HISTORY_MSG";
        public const string MSG_REFRESH_HISTORY_DATA = "LobbyNetMgr:MSG_REFRESH_HISTORY_DATA";
        public const string MSG_SOCIALTY_SEARCH_MEMBER_SUCCESS = "LobbyNetMgr:MSG_SOCIALTY_SEARCH_MEMBER_SUCCESS";
        public const string MSG_SOCIATY_SUCCOUR_SUCCESS = "LobbyNetMgr:MSG_SOCIATY_SUCCOUR_SUCCESS";

        /// <summary>
        /// Connects to the lobby server that Settings.ini names.
        /// </summary>
        public override void Connect()
        {
            Init(AppInfo.szLobbyServerIP, (ushort)AppInfo.iLobbyServerPort);
            base.Connect();
        }

        public void SendNetMessage(int type)
        {
            // The && chain stops at the first helper that sends. A code none of the three knows is
            // only logged, and nothing goes out.
            if (!SendAccountRequest(type) && !SendMoneyRequest(type) && !SendSocietyRequest(type))
            {
                DEBUG.System("LobbyNetMgr.SendNetMessage: no request " + type);
            }
        }

        #region Account

        private bool SendAccountRequest(int type)
        {
            GameData gameData = GameData.Instance;
            switch (type)
            {
                // SendUserAuthen itself chooses between a login and a refresh from
                // GameData.RefreshAuthen.
                case RadiusMsg.RADIUS_USER_AUTHEN:
                    SendUserAuthen();
                    return true;
                case RadiusMsg.RADIUS_CREATE_ROLE:
                    // Id, name and token come from the auth reply kept under
                    // RUAR_CAN_NOT_FIND_USER_ID (799). SexType maps boy to 0 and anything else to
                    // 1, the same mapping as 853.
                    RadiusMsg.RadiusCreateRoleDef createRole = new RadiusMsg.RadiusCreateRoleDef();
                    createRole.UserId = gameData.UserAuthenRes.UserId;
                    createRole.UserName = gameData.UserAuthenRes.UserName;
                    createRole.UserToken = gameData.UserAuthenRes.UserToken;
                    createRole.NickName = gameData.s_CreatePlayerPanel_NickName;
                    createRole.SexType = (byte)(gameData.s_CreatePlayerPanel_IsBoy ? 0 : 1);
                    Send(RadiusMsg.RADIUS_CREATE_ROLE, createRole.MsgHeadInfo, createRole);
                    return true;
                default:
                    return false;
            }
        }

        private bool ReceiveAccountReply(byte type, byte[] body)
        {
            GameData gameData = GameData.Instance;
            int offset = 0;
            switch (type)
            {
                case RadiusMsg.RADIUS_USER_AUTHEN_RES:
                    RadiusMsg.RadiusUserAuthenResDef authen = SerializeHelper.BytesToStruct<RadiusMsg.RadiusUserAuthenResDef>(body, ref offset);
                    authen.NormalizeMarshaledString();
                    // The auth reply is not stored here. HandleUserAuthenRes decides whether to
                    // keep it from its Error.
                    HandleUserAuthenRes(authen);
                    return true;
                case RadiusMsg.RADIUS_CREATE_ROLE_RES:
                    RadiusMsg.RadiusCreateRoleResDef createRole = SerializeHelper.BytesToStruct<RadiusMsg.RadiusCreateRoleResDef>(body, ref offset);
                    HandleCreateRoleRes(createRole);
                    return true;
                case LobbyMsg.RADIUS_GET_LOBBY_BULL_RES:
                    LobbyMsg.GetLobbyBullResDef bull = SerializeHelper.BytesToStruct<LobbyMsg.GetLobbyBullResDef>(body, ref offset);
                    // The header's iNum tells how many announcement records follow. ReadList reads
                    // them from where the header parse left offset.
                    gameData.LobbyBullData.LobbyBullList = ReadList<LobbyMsg.LobbyBullDef>(body, ref offset, bull.iNum);
                    foreach (LobbyMsg.LobbyBullDef item in gameData.LobbyBullData.LobbyBullList)
                    {
                        item.NormalizeMarshaledString();
                    }
                    // The list is normalized and prepared before RecvData, so systems only see the
                    // finished list.
                    gameData.LobbyBullData.PrepareData();
                    SystemMgr.Instance.RecvData(type);
                    return true;
                case LobbyMsg.RADIUS_GET_GRAND_AWARD_RES:
                    LobbyMsg.GetGrandAwardResDef award = SerializeHelper.BytesToStruct<LobbyMsg.GetGrandAwardResDef>(body, ref offset);
                    // Grand awards are read like the announcements, but without PrepareData.
                    gameData.GrandAwardData.GrandAwardList = ReadList<LobbyMsg.GrandAwardDef>(body, ref offset, award.iNum);
                    foreach (LobbyMsg.GrandAwardDef item in gameData.GrandAwardData.GrandAwardList)
                    {
                        item.NormalizeMarshaledString();
                    }
                    SystemMgr.Instance.RecvData(type);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A login sends the name and password typed in; a refresh (RefreshAuthen) sends the
        /// logged-in account's id and token.
        /// </summary>
        private void SendUserAuthen()
        {
            GameData gameData = GameData.Instance;
            RadiusMsg.RadiusUserAuthenDef req = new RadiusMsg.RadiusUserAuthenDef();
            // RefreshAll sets this flag to true, and HandleCreateRoleRes sets it to false before
            // its own call. The one method therefore serves both the refresh and the typed-in
            // login.
            if (gameData.RefreshAuthen)
            {
                req.UserName = gameData.UserAuthenRes.UserName;
                req.UserId = gameData.UserAuthenRes.UserId;
                req.UserToken = gameData.UserAuthenRes.UserToken;
            }
            else
            {
                req.UserName = gameData.s_LoginPanel_Username;
                req.Password = gameData.s_LoginPanel_Password;
            }
            Send(RadiusMsg.RADIUS_USER_AUTHEN, req.MsgHeadInfo, req);
        }

        /// <summary>
        /// What a new login asks for besides the account: announcements, grand awards and the
        /// free-coin count.
        /// </summary>
        private void SendLoginQueries()
        {
            GameData gameData = GameData.Instance;
            LobbyMsg.GetLobbyBullReqDef bull = new LobbyMsg.GetLobbyBullReqDef();
            // The three queries go out back to back without waiting for replies. Each reply is
            // handled by its own case whatever order it arrives in.
            Send(LobbyMsg.RADIUS_GET_LOBBY_BULL_REQ, bull.MsgHeadInfo, bull);
            LobbyMsg.GetGrandAwardReqDef award = new LobbyMsg.GetGrandAwardReqDef();
            Send(LobbyMsg.RADIUS_GET_GRAND_AWARD_REQ, award.MsgHeadInfo, award);
            RadiusMsg.RadiusQueryFreeMoneyReqDef freeMoney = new RadiusMsg.RadiusQueryFreeMoneyReqDef();
            freeMoney.UserId = gameData.UserAuthenRes.UserId;
            freeMoney.UserToken = gameData.UserAuthenRes.UserToken;
            // Only the free-coin query carries the account id and token. The announcement and
            // grand-award requests are sent as freshly constructed.
            Send(RadiusMsg.RADIUS_QUERY_FREE_MONEY_REQ, freeMoney.MsgHeadInfo, freeMoney);
        }

        protected override void OnReceive(byte[] body)
        {
            // The reply code is read from body[1]. Each Receive helper starts its own offset at 0,
            // so a reply struct is parsed from the body's first byte onward.
            byte type = body[1];
            if (!ReceiveAccountReply(type, body) && !ReceiveMoneyReply(type, body) && !ReceiveSocietyReply(type, body))
            {
                DEBUG.System("LobbyNetMgr: unknown reply " + type);
            }
        }

        /// <summary>
        /// count records of T that follow the reply's header.
        /// </summary>
        private static List<T> ReadList<T>(byte[] body, ref int offset, int count) where T : new()
        {
            // A count of 0 gives an empty list and leaves offset unchanged. Otherwise offset ends
            // just past the last record.
            List<T> list = new List<T>();
            for (int i = 0; i < count; i++)
            {
                list.Add(SerializeHelper.BytesToStruct<T>(body, ref offset));
            }
            return list;
        }

        /// <summary>
        /// A login logs the account in; a refresh only brings its data up to date. An account
        /// without a player is asked to create one; any other error is shown, and closing the
        /// message brings the login panel back.
        /// </summary>
        private void HandleUserAuthenRes(RadiusMsg.RadiusUserAuthenResDef authen)
        {
            GameData gameData = GameData.Instance;
            if (authen.Error == 0)
            {
                gameData.UserAuthenRes = authen;
                if (gameData.RefreshAuthen)
                {
                    // A refresh only stores the account and asks open panels to redraw. It does
                    // not set UserLoginSucess or send the login queries.
                    SystemMgr.Instance.RecvData(RadiusMsg.RADIUS_USER_AUTHEN_RES);
                    Messenger.Broadcast(MSG_RECEIVE_NEW_MSG);
                }
                else
                {
                    // UserLoginSucess is set before RecvData, so the systems already see the
                    // logged-in state. The login queries go out after the success broadcast.
                    gameData.UserLoginSucess = true;
                    SystemMgr.Instance.RecvData(RadiusMsg.RADIUS_USER_AUTHEN_RES);
                    Messenger.Broadcast("LobbyNetMgr:MsgLoginSucess");
                    SendLoginQueries();
                }
            }
            else if (authen.Error == RadiusMsg.RUAR_CAN_NOT_FIND_USER_ID)
            {
                // The account is known; its id and token are kept for the create-player request.
                gameData.UserAuthenRes = authen;
                SystemMgr.Instance.RecvData(RadiusMsg.RADIUS_USER_AUTHEN_RES);
                Messenger.Broadcast("LobbyNetMgr:MsgLoginNeedCreatePlayer");
            }
            else
            {
                // RecvData is called on every outcome. On this path UserAuthenRes keeps its
                // previous value, so systems reading it see the old account.
                SystemMgr.Instance.RecvData(RadiusMsg.RADIUS_USER_AUTHEN_RES);
                // The message view calls CloseLoginFailedDialog when the message is closed, which
                // broadcasts MSG_LOGIN_CLOSE_FAILED_DIALOG.
                UIMgr.GetInstance().GetUIMessageView().Show(AuthenErrorText(authen.Error), CloseLoginFailedDialog);
                Messenger.Broadcast("LobbyNetMgr:MSG_LOGIN_FAILED");
            }
        }

        private static void CloseLoginFailedDialog()
        {
            Messenger.Broadcast("LobbyNetMgr:MSG_LOGIN_CLOSE_FAILED_DIALOG");
        }

        public static string AuthenErrorText(sbyte error)
        {
            // RUAR_ACCOUNT_DISABLE and RUAR_USER_FORBIDDED share one text. Any code not named
            // falls to the default, so error 42 shows TextConst.ERROR_ID followed by "42".
            switch (error)
            {
                case RadiusMsg.RUAR_CAN_NOT_FIND_USER_NAME:
                    return TextConst.USER_NOT_FOUND;
                case RadiusMsg.RUAR_PASSWORD_ERROR:
                    return TextConst.PASSWD_ERROR;
                case RadiusMsg.RUAR_ACCOUNT_DISABLE:
                case RadiusMsg.RUAR_USER_FORBIDDED:
                    return TextConst.ACCOUNT_DISABLE;
                case RadiusMsg.RUAR_ALREADY_IN_GAME:
                    return TextConst.ALREADY_LOGIN;
                case RadiusMsg.RUAR_DB_ERROR1:
                    return TextConst.DATABASE_ERROR;
                case RadiusMsg.RUAR_MAINTAIN_STATUS:
                    return TextConst.GAME_MAINTAIN;
                default:
                    return TextConst.ERROR_ID + error;
            }
        }

        /// <summary>
        /// A created player is logged in at once with the nickname and sex it was given; the
        /// account then comes back as a login does, with what follows a login.
        /// </summary>
        private void HandleCreateRoleRes(RadiusMsg.RadiusCreateRoleResDef createRole)
        {
            GameData gameData = GameData.Instance;
            // Systems hear of the reply before its Error is checked, so they see failures too.
            SystemMgr.Instance.RecvData(RadiusMsg.RADIUS_CREATE_ROLE_RES);
            if (createRole.Error != 0)
            {
                UIMgr.GetInstance().GetUIMessageView().Show(TextConst.ERROR_ID + createRole.Error);
                return;
            }
            // The kept auth reply takes the nickname and sex from the create panel, with the same
            // 0/1 sex mapping as the request.
            gameData.UserAuthenRes.NickName = gameData.s_CreatePlayerPanel_NickName;
            gameData.UserAuthenRes.SexType = (byte)(gameData.s_CreatePlayerPanel_IsBoy ? 0 : 1);
            gameData.UserLoginSucess = true;
            Messenger.Broadcast("LobbyNetMgr:MSG_CREATE_ROLE_SUCCESS");
            // With RefreshAuthen false, SendUserAuthen sends the typed name and password. Its
            // reply then takes the login path at 791 and sends the login queries.
            gameData.RefreshAuthen = false;
            SendUserAuthen();
        }
        #endregion

        #region Money and passwords

        private bool SendMoneyRequest(int type)
        {
            GameData gameData = GameData.Instance;
            // Every money request takes its account fields from the kept auth reply.
            // FirstMoneyNow, for example, is the balance as last stored there, not one read
            // afresh.
            RadiusMsg.RadiusUserAuthenResDef account = gameData.UserAuthenRes;
            switch (type)
            {
                case RadiusMsg.RADIUS_ADD_FIRST_MONEY_REQ:
                    RadiusMsg.RadiusAddFirstMoneyReqDef addFirstMoney = new RadiusMsg.RadiusAddFirstMoneyReqDef();
                    addFirstMoney.UserId = account.UserId;
                    addFirstMoney.UserToken = account.UserToken;
                    addFirstMoney.FirstMoneyNow = account.FirstMoney;
                    Send(RadiusMsg.RADIUS_ADD_FIRST_MONEY_REQ, addFirstMoney.MsgHeadInfo, addFirstMoney);
                    return true;
                case RadiusMsg.RADIUS_FIRST_TO_SECOND_MONEY_REQ:
                    RadiusMsg.RadiusFirstToSecondMoneyReqDef toSecondMoney = new RadiusMsg.RadiusFirstToSecondMoneyReqDef();
                    toSecondMoney.UserId = account.UserId;
                    toSecondMoney.UserToken = account.UserToken;
                    toSecondMoney.NickName = account.NickName;
                    toSecondMoney.FirstMoneyNow = account.FirstMoney;
                    Send(RadiusMsg.RADIUS_FIRST_TO_SECOND_MONEY_REQ, toSecondMoney.MsgHeadInfo, toSecondMoney);
                    return true;
                case RadiusMsg.RADIUS_USE_GIFT_BAG_REQ:
                    RadiusMsg.RadiusUseGiftBagReqDef useGiftBag = new RadiusMsg.RadiusUseGiftBagReqDef();
                    useGiftBag.UserId = account.UserId;
                    useGiftBag.UserToken = account.UserToken;
                    useGiftBag.NickName = account.NickName;
                    useGiftBag.BeginGiftBag = account.GiftBag;
                    useGiftBag.BeginSecondMoney = account.SecondMoney;
                    Send(RadiusMsg.RADIUS_USE_GIFT_BAG_REQ, useGiftBag.MsgHeadInfo, useGiftBag);
                    return true;
                case RadiusMsg.RADIUS_CHANGE_PASSWORD:
                    RadiusMsg.RadiusChangePasswordDef changePassword = new RadiusMsg.RadiusChangePasswordDef();
                    changePassword.UserId = account.UserId;
                    // The change request carries no token. The set-password request below sends
                    // one, and both take their passwords from the reset panel's two fields.
                    changePassword.OldPassword = gameData.s_ResetPanel_OldPassword;
                    changePassword.NewPassword = gameData.s_ResetPanel_NewPassword;
                    Send(RadiusMsg.RADIUS_CHANGE_PASSWORD, changePassword.MsgHeadInfo, changePassword);
                    return true;
                case RadiusMsg.RADIUS_SET_PASSWD_REQ:
                    RadiusMsg.RadiusSetPasswdReqDef setPassword = new RadiusMsg.RadiusSetPasswdReqDef();
                    setPassword.UserId = account.UserId;
                    setPassword.UserToken = account.UserToken;
                    setPassword.OldPasswd = gameData.s_ResetPanel_OldPassword;
                    setPassword.Passwd = gameData.s_ResetPanel_NewPassword;
                    Send(RadiusMsg.RADIUS_SET_PASSWD_REQ, setPassword.MsgHeadInfo, setPassword);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A refused request shows why; an accepted one keeps the account's new values in GameData
        /// before its panel hears of it.
        /// </summary>
        private bool ReceiveMoneyReply(byte type, byte[] body)
        {
            GameData gameData = GameData.Instance;
            int offset = 0;
            switch (type)
            {
                case RadiusMsg.RADIUS_QUERY_FREE_MONEY_RES:
                    gameData.QueryFreeMoneyRes = SerializeHelper.BytesToStruct<RadiusMsg.RadiusQueryFreeMoneyResDef>(body, ref offset);
                    SystemMgr.Instance.RecvData(type);
                    Messenger.Broadcast("LobbyNetMgr:MSG_QUERY_FREE_MONEY_SUCCESS");
                    return true;
                case RadiusMsg.RADIUS_ADD_FIRST_MONEY_RES:
                    RadiusMsg.RadiusAddFirstMoneyResDef addFirstMoney = SerializeHelper.BytesToStruct<RadiusMsg.RadiusAddFirstMoneyResDef>(body, ref offset);
                    SystemMgr.Instance.RecvData(type);
                    if (addFirstMoney.Error != 0)
                    {
                        // Error FREE_MONEY_DAY_USED shows the day-used text. Any other error, say
                        // 3, shows TextConst.ERROR_ID followed by "3".
                        ShowRefusal(addFirstMoney.Error == FREE_MONEY_DAY_USED ? TextConst.GOT_FREE_MONEY_ERROR5 : TextConst.ERROR_ID + addFirstMoney.Error);
                        return true;
                    }
                    // A refused claim returns before this line, so AddFirstMoneyRes keeps the
                    // previous reply.
                    gameData.AddFirstMoneyRes = addFirstMoney;
                    // The claims of the day, as the query counts them.
                    gameData.QueryFreeMoneyRes.Count = addFirstMoney.Count;
                    Messenger.Broadcast("LobbyNetMgr:MSG_ADD_1ST_MONEY_SUCCESS");
                    return true;
                case RadiusMsg.RADIUS_FIRST_TO_SECOND_MONEY_RES:
                    RadiusMsg.RadiusFirstToSecondMoneyResDef toSecondMoney = SerializeHelper.BytesToStruct<RadiusMsg.RadiusFirstToSecondMoneyResDef>(body, ref offset);
                    SystemMgr.Instance.RecvData(type);
                    if (toSecondMoney.Error != 0)
                    {
                        ShowRefusal(TextConst.ERROR_ID + toSecondMoney.Error);
                        return true;
                    }
                    gameData.FirstMoneyToSecondMoneyRes = toSecondMoney;
                    Messenger.Broadcast("LobbyNetMgr:MSG_1ST_MONEY_T0_2ND_MONEY_SUCCESS");
                    return true;
                case RadiusMsg.RADIUS_USE_GIFT_BAG_RES:
                    RadiusMsg.RadiusUseGiftBagResDef useGiftBag = SerializeHelper.BytesToStruct<RadiusMsg.RadiusUseGiftBagResDef>(body, ref offset);
                    SystemMgr.Instance.RecvData(type);
                    if (useGiftBag.Error != 0)
                    {
                        ShowRefusal(TextConst.ERROR_ID + useGiftBag.Error);
                        return true;
                    }
                    gameData.UseGiftbagRes = useGiftBag;
                    // The kept GiftBag count becomes the reply's EndGiftBag. The next use
                    // request's BeginGiftBag (889) therefore starts from it.
                    gameData.UserAuthenRes.GiftBag = useGiftBag.EndGiftBag;
                    Messenger.Broadcast("LobbyNetMgr:MSG_FREE_GET_GIFT_USE_SUCCESS");
                    return true;
                case RadiusMsg.RADIUS_CHANGE_PASSWORD_RES:
                    RadiusMsg.RadiusChangePasswordResDef changePassword = SerializeHelper.BytesToStruct<RadiusMsg.RadiusChangePasswordResDef>(body, ref offset);
                    SystemMgr.Instance.RecvData(type);
                    if (changePassword.Error != 0)
                    {
                        // Any nonzero error here, and at 980, shows the same password-error text.
                        ShowRefusal(TextConst.PASSWD_ERROR);
                        return true;
                    }
                    // The login password kept for the second password's setting is the new one now.
                    gameData.s_LoginPanel_Password = gameData.s_ResetPanel_NewPassword;
                    return true;
                case RadiusMsg.RADIUS_SET_PASSWD_RES:
                    RadiusMsg.RadiusSetPasswdResDef setPassword = SerializeHelper.BytesToStruct<RadiusMsg.RadiusSetPasswdResDef>(body, ref offset);
                    SystemMgr.Instance.RecvData(type);
                    if (setPassword.Error != 0)
                    {
                        ShowRefusal(TextConst.PASSWD_ERROR);
                        return true;
                    }
                    // Records 1 in the kept account's SetSecondPasswordPC, then asks listening
                    // panels to redraw.
                    gameData.UserAuthenRes.SetSecondPasswordPC = 1;
                    Messenger.Broadcast(MSG_RECEIVE_NEW_MSG);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The free-coin reply's error when the day's claims are used up.
        /// </summary>
        public const int FREE_MONEY_DAY_USED = 5;

        private static void ShowRefusal(string text)
        {
            UIMgr.GetInstance().GetUIMessageView().Show(text);
        }

        #endregion

        #region Community

        public void SendSocietyEstablishReq()
        {
            DEBUG.System("LobbyNetMgr.SendSocietyEstablishReq");
        }

        /// <summary>
        /// The owner's refresh: the account, then the company with its mailbox and members.
        /// </summary>
        public void RefreshAll()
        {
            GameData.Instance.RefreshAuthen = true;
            // Both requests go out without waiting. The company-info reply then asks for the
            // mailbox and, for an owner, the member list (1288-1291).
            SendUserAuthen();
            SendSocietyRequest(SocietyMsg.GET_BOSS_COMPANY_INFO_REQ);
        }

        /// <summary>
        /// Builds a community request from what the panels put in GameData (the relief and the
        /// removal from SocialBossHomeSuccourPanel's statics).
        /// </summary>
        private bool SendSocietyRequest(int type)
        {
            GameData gameData = GameData.Instance;
            switch (type)
            {
                case SocietyMsg.SOCIETY_ENTRY_REQ:
                case SocietyMsg.GET_MYCOMPANY_INFO_REQ:
                case SocietyMsg.GET_BOSS_COMPANY_INFO_REQ:
                case SocietyMsg.SOCIETY_APPLY_EXIT_REQ:
                case SocietyMsg.SOCIETY_APPLY_RESULT_CLEAR_REQ:
                    // These five requests carry nothing beyond the account id and token.
                    SendSociety(type, NewSocietyReq<SocietyMsg.SocietyUserReqDef>());
                    return true;
                case SocietyMsg.GET_ALL_COMPANY_LIST_REQ:
                    SocietyMsg.GetCompanyListReqDef list = NewSocietyReq<SocietyMsg.GetCompanyListReqDef>();
                    // The page is whatever the list panel last set as its current page.
                    list.PageIndex = gameData.s_SocialListPanel_CurrentPageIndex;
                    SendSociety(type, list);
                    return true;
                case SocietyMsg.SOCIETY_JOIN_REQ:
                    // The company picked in the list, or else the one the member home shows.
                    List<SocietyMsg.SocietySimpleInfoItemDef> companies = gameData.CompanyListData.CompanyList;
                    int index = gameData.s_SocialListPanel_CurrentCompanyIndex;
                    SocietyMsg.SocietyJoinReqDef join = NewSocietyReq<SocietyMsg.SocietyJoinReqDef>();
                    // Say the loaded list holds 3 companies: an index of 1 joins companies[1],
                    // while an index of 3 or more joins SocietyComplexInfo's company.
                    join.SocietyId = index < companies.Count ? companies[index].SocietyId : gameData.SocietyComplexInfo.SocietyId;
                    SendSociety(type, join);
                    return true;
                case SocietyMsg.GET_ALL_SOCIETY_MEMBERS_REQ:
                    SocietyMsg.GetSocietyMembersReqDef members = NewSocietyReq<SocietyMsg.GetSocietyMembersReqDef>();
                    // SendMemberListReq clears this flag first, so its request always asks with
                    // SimpleStyle 0.
                    members.SimpleStyle = gameData.s_GetMemberListSimpleStyle ? 1 : 0;
                    SendSociety(type, members);
                    return true;
                case SocietyMsg.SOCIETY_MODIFY_MEMBER_REQ:
                    SocietyMsg.ModifyMemberReqDef contact = NewSocietyReq<SocietyMsg.ModifyMemberReqDef>();
                    contact.MemberIntro = gameData.s_SelfIntro;
                    SendSociety(type, contact);
                    return true;
                case SocietyMsg.MODIFY_SOCIETY_INTRO_REQ:
                    SocietyMsg.ModifySocietyIntroReqDef notice = NewSocietyReq<SocietyMsg.ModifySocietyIntroReqDef>();
                    notice.SocietyIntro = gameData.s_BossHomeComInfoPanel_Intro;
                    SendSociety(type, notice);
                    return true;
                case SocietyMsg.SOCIETY_DONATE_REQ:
                    SocietyMsg.SocietyDonateReqDef donate = NewSocietyReq<SocietyMsg.SocietyDonateReqDef>();
                    donate.Money = gameData.s_DonatePanel_MoneyNum;
                    donate.SecondPassword = gameData.s_DonatePanel_SecondPassword;
                    SendSociety(type, donate);
                    return true;
                case SocietyMsg.GET_ALL_SOCIETYMSG_REQ:
                    SendSocietyMsgReq(gameData.s_SendSocietyMsgReqType);
                    return true;
                case SocietyMsg.DELETE_SOCIETYMSG_REQ:
                    SocietyMsg.DeleteSocietyMsgReqDef delete = NewSocietyReq<SocietyMsg.DeleteSocietyMsgReqDef>();
                    delete.MsgIndex = gameData.s_DelMsgIndex;
                    // A negative index, such as -2 for delete-all, sends MsgId 0 and does not
                    // touch the list. Any other index sends the id of that loaded mailbox message.
                    delete.MsgId = delete.MsgIndex < 0 ? 0 : gameData.SocietyMsgListData.msgList[delete.MsgIndex].MsgId;
                    SendSociety(type, delete);
                    return true;
                case SocietyMsg.SEARCH_MEMBER_REQ:
                    SocietyMsg.SearchMemberReqDef search = NewSocietyReq<SocietyMsg.SearchMemberReqDef>();
                    search.NickName = gameData.s_SearchMemNick;
                    SendSociety(type, search);
                    return true;
                case SocietyMsg.REMOVE_MEMBER_REQ:
                    SendSociety(type, NewMemberReq<SocietyMsg.SocietyMemberReqDef>());
                    return true;
                case SocietyMsg.SOCIETY_SUCCOUR_REQ:
                    // Relief and removal name the member from the relief panel's statics through
                    // NewMemberReq, not from GameData.
                    SocietyMsg.SocietySuccourReqDef succour = NewMemberReq<SocietyMsg.SocietySuccourReqDef>();
                    succour.Money = SocialBossHomeSuccourPanel.s_MoneyNum;
                    succour.SecondPassword = SocialBossHomeSuccourPanel.s_SecondPassword;
                    SendSociety(type, succour);
                    return true;
                case SocietyMsg.GET_ALL_DONATESUCCOUR_REQ:
                    SocietyMsg.GetDonateSuccourReqDef history = NewSocietyReq<SocietyMsg.GetDonateSuccourReqDef>();
                    // The offset is the count of records already loaded. Since each reply appends
                    // (1221), repeated requests page onward through the history.
                    history.Offset = gameData.SocietyDonateHelpHistoryData.donateHelpList.Count;
                    SendSociety(type, history);
                    return true;
                case SocietyMsg.SOCIETY_APPLY_RESULT_REQ:
                    SocietyMsg.SocietyApplyResultReqDef result = NewSocietyReq<SocietyMsg.SocietyApplyResultReqDef>();
                    result.MsgIndex = gameData.s_BossHomeApplyListPanel_MsgIndex;
                    result.MsgId = gameData.SocietyApplyMsgListData.applyMsgList[result.MsgIndex].MsgId;
                    result.Agree = gameData.s_BossHomeApplyListPanel_Agree;
                    SendSociety(type, result);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Every community request starts from the kept account's id and token; the constraint lets
        /// this serve any request type derived from SocietyUserReqDef.
        /// </summary>
        private static T NewSocietyReq<T>() where T : SocietyMsg.SocietyUserReqDef, new()
        {
            T req = new T();
            req.UserId = GameData.Instance.UserAuthenRes.UserId;
            req.UserToken = GameData.Instance.UserAuthenRes.UserToken;
            return req;
        }

        /// <summary>
        /// The member the relief panel's search found.
        /// </summary>
        private static T NewMemberReq<T>() where T : SocietyMsg.SocietyMemberReqDef, new()
        {
            T req = NewSocietyReq<T>();
            // The account text typed into the relief panel becomes the uint MemberId.
            req.MemberId = Common.StringUtil.GetUintValue(SocialBossHomeSuccourPanel.s_Account);
            req.NickName = SocialBossHomeSuccourPanel.s_Nick;
            return req;
        }

        private void SendSociety(int type, SocietyMsg.SocietyUserReqDef req)
        {
            // The request code goes out as a byte, the same value as the int the panels passed in.
            Send((byte)type, req.MsgHeadInfo, req);
        }

        /// <summary>
        /// Asks for the applications (reqType 1) or the mailbox after the ones already loaded.
        /// </summary>
        private void SendSocietyMsgReq(int reqType)
        {
            GameData gameData = GameData.Instance;
            SocietyMsg.GetSocietyMsgReqDef req = NewSocietyReq<SocietyMsg.GetSocietyMsgReqDef>();
            req.ReqType = reqType;
            // With COMPANY_MSG_APPLY and 4 applications loaded, Offset is 4. Any other reqType,
            // such as the -1 sent at 1288, uses the mailbox count instead.
            req.Offset = reqType == (int)SocietyMsgType.COMPANY_MSG_APPLY
                ? gameData.SocietyApplyMsgListData.applyMsgList.Count : gameData.SocietyMsgListData.msgList.Count;
            SendSociety(SocietyMsg.GET_ALL_SOCIETYMSG_REQ, req);
        }

        /// <summary>
        /// The full member list, kept for the owner's member view without switching to it.
        /// </summary>
        private void SendMemberListReq()
        {
            // Clearing the neighbour flag stops the reply from broadcasting
            // MSG_GET_COMPANY_MEM_LIST_SUCCESS (1201). The list is then refreshed in GameData
            // without a panel switching to it.
            GameData.Instance.s_GetMemberListFromNeibourPanel = false;
            GameData.Instance.s_GetMemberListSimpleStyle = false;
            SendSocietyRequest(SocietyMsg.GET_ALL_SOCIETY_MEMBERS_REQ);
        }

        private bool ReceiveSocietyReply(byte type, byte[] body)
        {
            GameData gameData = GameData.Instance;
            int offset = 0;
            switch (type)
            {
                case SocietyMsg.SOCIETY_ENTRY_RES:
                case SocietyMsg.SOCIETY_JOIN_RES:
                case SocietyMsg.GET_MYCOMPANY_INFO_RES:
                case SocietyMsg.GET_BOSS_COMPANY_INFO_RES:
                case SocietyMsg.SOCIETY_APPLY_EXIT_RES:
                case SocietyMsg.SOCIETY_MODIFY_MEMBER_RES:
                case SocietyMsg.MODIFY_SOCIETY_INTRO_RES:
                case SocietyMsg.SOCIETY_DONATE_RES:
                case SocietyMsg.SOCIETY_SUCCOUR_RES:
                case SocietyMsg.REMOVE_MEMBER_RES:
                case SocietyMsg.SOCIETY_APPLY_RESULT_RES:
                case SocietyMsg.SOCIETY_APPLY_RESULT_CLEAR_RES:
                    // All twelve replies share one struct and one handler, which switches on type
                    // after storing the result.
                    HandleSocietyInfoRes(type, SerializeHelper.BytesToStruct<SocietyMsg.SocietyInfoResDef>(body, ref offset));
                    return true;
                case SocietyMsg.GET_ALL_COMPANY_LIST_RES:
                    SocietyMsg.CompanyListResDef list = SerializeHelper.BytesToStruct<SocietyMsg.CompanyListResDef>(body, ref offset);
                    // Each page replaces the whole company list rather than adding to it.
                    gameData.CompanyListData.CompanyList = ReadList<SocietyMsg.SocietySimpleInfoItemDef>(body, ref offset, list.iNum);
                    foreach (SocietyMsg.SocietySimpleInfoItemDef item in gameData.CompanyListData.CompanyList)
                    {
                        item.NormalizeMarshaledString();
                    }
                    gameData.s_SocialListPanel_MaxPageIndex = list.PageCount;
                    SystemMgr.Instance.RecvData(type);
                    Messenger.Broadcast("LobbyNetMgr:MSG_GET_SOCIET_LIST_SUCCESS");
                    return true;
                case SocietyMsg.GET_ALL_SOCIETY_MEMBERS_RES:
                case SocietyMsg.SEARCH_MEMBER_RES:
                    SocietyMsg.SocietyMemberListResDef members = SerializeHelper.BytesToStruct<SocietyMsg.SocietyMemberListResDef>(body, ref offset);
                    // A search and the full member list fill the same list, so a search result
                    // replaces the members loaded before.
                    gameData.SocietyMemberListData.memberList = ReadList<SocietyMsg.SocietyMemberInfoItemDef>(body, ref offset, members.iNum);
                    foreach (SocietyMsg.SocietyMemberInfoItemDef item in gameData.SocietyMemberListData.memberList)
                    {
                        item.NormalizeMarshaledString();
                    }
                    SystemMgr.Instance.RecvData(type);
                    // A search always broadcasts. The full list broadcasts only when the neighbour
                    // flag asked for it, and stays silent when SendMemberListReq sent the request.
                    if (type == SocietyMsg.SEARCH_MEMBER_RES)
                    {
                        Messenger.Broadcast(MSG_SOCIALTY_SEARCH_MEMBER_SUCCESS);
                    }
                    else if (gameData.s_GetMemberListFromNeibourPanel)
                    {
                        Messenger.Broadcast("LobbyNetMgr:MSG_GET_COMPANY_MEM_LIST_SUCCESS");
                    }
                    return true;
                case SocietyMsg.GET_ALL_SOCIETYMSG_RES:
                case SocietyMsg.DELETE_SOCIETYMSG_RES:
                    SocietyMsg.SocietyMsgListResDef msgs = SerializeHelper.BytesToStruct<SocietyMsg.SocietyMsgListResDef>(body, ref offset);
                    // The messages are read into a local list, and HandleSocietyMsgListRes decides
                    // from type and ReqType which stored list they join.
                    List<SocietyMsg.SocietyMsgItemDef> items = ReadList<SocietyMsg.SocietyMsgItemDef>(body, ref offset, msgs.iNum);
                    foreach (SocietyMsg.SocietyMsgItemDef item in items)
                    {
                        item.NormalizeMarshaledString();
                    }
                    HandleSocietyMsgListRes(type, msgs, items);
                    return true;
                case SocietyMsg.GET_ALL_DONATESUCCOUR_RES:
                    SocietyMsg.DonateSuccourListResDef history = SerializeHelper.BytesToStruct<SocietyMsg.DonateSuccourListResDef>(body, ref offset);
                    foreach (SocietyMsg.SocietyDonateItemDef item in ReadList<SocietyMsg.SocietyDonateItemDef>(body, ref offset, history.iNum))
                    {
                        item.NormalizeMarshaledString();
                        // Each appended record gets a 0 mark in donateHelpStatusList, so the two
                        // lists keep the same length.
                        gameData.SocietyDonateHelpHistoryData.donateHelpList.Add(item);
                        // The history panel keeps one read mark for each record.
                        gameData.SocietyDonateHelpHistoryData.donateHelpStatusList.Add(0);
                    }
                    SystemMgr.Instance.RecvData(type);
                    Messenger.Broadcast(MSG_RECEIVE_DONATE_HISTORY_MSG);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Keeps where the player stands, then tells the screens: the entry opens the list, the
        /// member home or the owner's login; the company replies (never the show messages, which
        /// would ask again) also load the mailbox, and the owner's the members; quitting leaves the
        /// player in no company, so the list opens. A refusal shows its message.
        /// </summary>
        private void HandleSocietyInfoRes(byte type, SocietyMsg.SocietyInfoResDef res)
        {
            GameData gameData = GameData.Instance;
            if (res.Error == 0)
            {
                // Only a successful reply is normalized and stored. A refusal leaves the previous
                // company and self info in GameData.
                res.NormalizeMarshaledString();
                gameData.SocietyComplexInfo = res.SocietyInfo;
                gameData.SocietySelfInfoRes = res.SelfInfo;
                // The reply's SecondMoney replaces the balance in the kept account, which later
                // money and gift-bag requests read.
                gameData.UserAuthenRes.SecondMoney = res.SecondMoney;
            }
            // Systems hear of the reply after the store on success, and also on a refusal, before
            // its message is shown.
            SystemMgr.Instance.RecvData(type);
            if (res.Error != 0)
            {
                UIMgr.GetInstance().GetUIMessageView().Show(SocietyErrorText(type, res.Error));
                return;
            }
            switch (type)
            {
                case SocietyMsg.SOCIETY_ENTRY_RES:
                    // ROLE_OWNER opens the owner's login and ROLE_MEMBER the member home. Any
                    // other role opens the company list.
                    Messenger.Broadcast(res.Role == SocietyMsg.ROLE_OWNER ? "LobbyNetMgr:MSG_SHOW_BOSS_LOGIN"
                        : res.Role == SocietyMsg.ROLE_MEMBER ? "LobbyNetMgr:MessageShowSocialPlayerWelcome"
                        : "LobbyNetMgr:MessageShowCompanyList");
                    break;
                case SocietyMsg.SOCIETY_JOIN_RES:
                    // A join sends no broadcast and starts no further request.
                    break;
                case SocietyMsg.SOCIETY_APPLY_EXIT_RES:
                    // After quitting, the mailbox and its count are emptied, so the list screen
                    // starts with no messages.
                    gameData.SocietyMsgListData.msgList.Clear();
                    gameData.SocietyMsgCountRes.Count = 0;
                    Messenger.Broadcast("LobbyNetMgr:MessageShowCompanyList");
                    break;
                case SocietyMsg.SOCIETY_SUCCOUR_RES:
                    Messenger.Broadcast(MSG_SOCIATY_SUCCOUR_SUCCESS);
                    break;
                case SocietyMsg.SOCIETY_APPLY_RESULT_CLEAR_RES:
                    Messenger.Broadcast("LobbyNetMgr:MSG_SOCIALTY_APPLY_LIST_CLEAR_SUCCESS");
                    break;
                case SocietyMsg.SOCIETY_APPLY_RESULT_RES:
                    // The apply list drops the answered application itself.
                    Messenger.Broadcast("LobbyNetMgr:MSG_SOCIALTY_APPLY_LIST_DEAL_SUCCESS");
                    Messenger.Broadcast(MSG_RECEIVE_NEW_MSG);
                    // After an application is answered or a member removed, the member list is
                    // reloaded without switching panels.
                    SendMemberListReq();
                    break;
                case SocietyMsg.REMOVE_MEMBER_RES:
                    Messenger.Broadcast(MSG_RECEIVE_NEW_MSG);
                    SendMemberListReq();
                    break;
                case SocietyMsg.GET_MYCOMPANY_INFO_RES:
                case SocietyMsg.GET_BOSS_COMPANY_INFO_RES:
                    Messenger.Broadcast(MSG_RECEIVE_NEW_MSG);
                    // Passing -1 asks for the mailbox, offset by the messages already loaded.
                    SendSocietyMsgReq(-1);
                    if (res.Role == SocietyMsg.ROLE_OWNER)
                    {
                        SendMemberListReq();
                    }
                    break;
                default:
                    // The remaining cases are member and intro changes and donations, which only
                    // ask panels to redraw.
                    Messenger.Broadcast(MSG_RECEIVE_NEW_MSG);
                    break;
            }
        }

        /// <summary>
        /// Applications go to their own list; mailbox messages are added after the loaded ones,
        /// and a deletion takes the deleted ones off the list the panel named (s_DelMsgIndex,
        /// -2 for all) and sends the mailbox back to its first page.
        /// </summary>
        private void HandleSocietyMsgListRes(byte type, SocietyMsg.SocietyMsgListResDef res, List<SocietyMsg.SocietyMsgItemDef> items)
        {
            GameData gameData = GameData.Instance;
            List<SocietyMsg.SocietyMsgItemDef> msgList = gameData.SocietyMsgListData.msgList;
            if (res.Error != 0)
            {
                // On a refusal the systems are told and the message shown, but neither stored list
                // nor the count changes.
                SystemMgr.Instance.RecvData(type);
                UIMgr.GetInstance().GetUIMessageView().Show(SocietyErrorText(type, res.Error));
                return;
            }
            // The branches are tested in order, so an applications reply is appended whatever its
            // type. A deletion with a negative index empties the mailbox, and one with index 2
            // removes msgList[2] and ignores the reply's items. Any other reply is appended to the
            // mailbox.
            if (res.ReqType == (int)SocietyMsgType.COMPANY_MSG_APPLY)
            {
                gameData.SocietyApplyMsgListData.applyMsgList.AddRange(items);
            }
            else if (type == SocietyMsg.DELETE_SOCIETYMSG_RES && gameData.s_DelMsgIndex < 0)
            {
                msgList.Clear();
            }
            else if (type == SocietyMsg.DELETE_SOCIETYMSG_RES)
            {
                msgList.RemoveAt(gameData.s_DelMsgIndex);
            }
            else
            {
                msgList.AddRange(items);
            }
            if (res.ReqType != (int)SocietyMsgType.COMPANY_MSG_APPLY)
            {
                // The count follows the server only for mailbox replies. Application replies leave
                // it as it was.
                gameData.SocietyMsgCountRes.Count = res.Count;
            }
            SystemMgr.Instance.RecvData(type);
            if (type == SocietyMsg.DELETE_SOCIETYMSG_RES)
            {
                // A deletion also broadcasts MSG_REFRESH_MSG_DATA, before the two broadcasts every
                // successful reply sends.
                Messenger.Broadcast(MSG_REFRESH_MSG_DATA);
            }
            Messenger.Broadcast(MSG_RECEIVE_MSG_LIST);
            Messenger.Broadcast(MSG_SOCIATY_RECV_MSG_COUNT);
        }

        /// <summary>
        /// The panels' own messages for what the server refuses; any other error by its number.
        /// </summary>
        private static string SocietyErrorText(byte type, sbyte error)
        {
            // Relief and donation share the error codes. For the second password, low coins and an
            // unknown member, the text depends on which one was refused.
            bool relief = type == SocietyMsg.SOCIETY_SUCCOUR_RES;
            switch (error)
            {
                case SocietyMsg.SE_SECOND_PASSWORD:
                    return relief ? "抱歉,二级密码错误,不能救济" : "抱歉,二级密码错误,不能捐赠";
                case SocietyMsg.SE_NOT_ENOUGH:
                    return relief ? "抱歉,您的金币数不够, 不能救济" : "抱歉,您的金币数不够, 不能捐赠";
                case SocietyMsg.SE_AMOUNT:
                    return "抱歉，您输入的金额不正确，请重新输入";
                case SocietyMsg.SE_NO_CONTACT:
                    return "抱歉,QQ未设置,不能捐赠";
                case SocietyMsg.SE_NO_MEMBER:
                    return relief ? "抱歉，您输入的帐号不正确，请重新输入" : "游戏帐号或者呢称错误!";
                default:
                    return TextConst.ERROR_ID + error;
            }
        }

        #endregion
    }
}
