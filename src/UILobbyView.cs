/*
 * Controls the lobby screen by switching which inspector-assigned panels are active. When the view
 * appears it subscribes to panel-system events and to string-keyed Messenger messages; when it
 * disappears it unsubscribes from the same set. Most open methods follow one sequence: hide every
 * lobby panel, hide every social panel, turn the shared general panels back on, then activate the
 * panels for the requested layout. Some of them also send a society request through LobbyNetMgr.
 * EnableGeneralPanels reads GameData's login flag to choose between the user-info panel and the
 * register panel, and a free-money query success triggers a check of the player's balances that
 * may show a prompt.
 */
using UnityEngine;
using static Game.Network.Message.RadiusMsg;
using Game.Utility;

public class UILobbyView : BaseUI
{
    #region ID

    /// <summary>
    /// Message id built as class prefix plus name. Broadcasting it refreshes the title panel
    /// through HandleOnUpdateSetting.
    /// </summary>
    public const string MESSAGE_UPDATE_SETTING = "UILobbyView:"+"MESSAGE_UPDATE_SETTING";

    #endregion
    #region  组件列表 

    /// <summary>
    /// Lobby panels. The CloseAll, Reset and open methods dereference these without null checks, so
    /// each must be assigned in the inspector; only the update-show callbacks guard against null.
    /// </summary>
    public MainViewQuitLobbyPanel DialogQuitLobby;
    public MainViewCreatePlayerPanel CreatePlayerPanel;
    public MainViewGetMoneyPanel GetMoneyPanel;
    public MainViewLoginPanel LoginPanel;
    public MainViewMyBagPanel MyBagPanel;
    public MainViewResetPasswordPanel ResetPasswordPanel;
    public MainViewSettingPanel SetPanel;
    public DialogBossLogin BossLogin;
    public MainViewGameAreaPanel GameAreaPanel;
    public MainViewSysButtonPanel SysButtonPanel;
    public MainViewTitlePanel TitlePanel;
    public MainViewUserInfoPanel UserInfoPanel;
    public MainViewFreeGetPanel FreeGetPanel;
    public MainViewSecurityPanel SecurityPanel;
    public MainViewRegisterPanel RegisterPanel;
    public MainViewBullPanel BullPanel;
    public MainViewGrandAwardPanel GrandAwardPanel;
    public MainViewBottomButtonPanel BottomButtonPanel;
    public MainViewHelpPanel HelpPanel;

    /// <summary>
    /// Social panels. CloseAll_Social hides every one of these fields.
    /// </summary>
    public DialogSocialComInfo DialogComInfoPanel;
    public SocialHomeTitlePanel HomeTitlePanel;
    public SocialBossHomeApplyListPanel BossHomeApplyListPanel;
    public SocialBossHomeComInfoPanel BossHomeComInfoPanel;
    public SocialBossHomeHistoryPanel BossHomeHistoryPanel;
    public SocialBossHomePlayerInfoPanel BossHomePlayerInfoPanel;
    public SocialBossHomeSuccourPanel BossHomeSuccourPanel;
    public SocialBossHomeWelcomePanel BossHomeWelcomePanel;
    public SocialBossMailListPanel BossMailListPanel;
    public SocialHomeComInfoPanel HomeComInfoPanel;
    public SocialHomeDonatePanel HomeDonatePanel;
    public SocialHomePlayerInfoPanel HomePlayerInfoPanel;
    public SocialHomeQuitCompanyPanel HomeQuitCompanyPanel;
    public SocialHomeWelcomePanel HomeWelcomePanel;
    public SocialListPanel CompanyListPanel;
    public SocialNeighbourListPanel NeighbourListPanel;
    public SocialMailListPanel MailListPanel;

    #endregion

    #region 辅助文本
    
    public string LINE_0 = "----------------------------------------------";
    public string LINE_1 = "----------------------------------------------";
    public string LINE_2 = "----------------------------------------------";
    public string LINE_3 = "----------------------------------------------";
    public string LINE_4 = "----------------------------------------------";

    #endregion

    #region UI相关回调列表

    /// <summary>
    /// Identifies this view to the UI system by casting its UICfg panel id to ushort.
    /// </summary>
    public override ushort GetID()
    {
        return (ushort)UICfg.PanelID.UILobbyView;
    }

    /// <summary>
    /// Listeners are registered before the layout is built. OpenGameAreaPanel hides LoginPanel
    /// through CloseAll_Lobby, so LoginPanel has to be switched on after that call or it would stay
    /// hidden.
    /// </summary>
    protected override void ViewDidAppear()
    {
        RegistMessages();
		this.OpenGameAreaPanel ();

        LoginPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Mirrors ViewDidAppear so no handler stays attached once the view is gone.
    /// </summary>
    protected override void ViewWillDisappear()
    {
        UnRegistMessages();
    }

    #endregion

    #region 维护内部消息

    /// <summary>
    /// Every subscription here has a matching removal in UnRegistMessages, and the two lists must
    /// be kept in step. A C# event left subscribed would keep calling into this view after it
    /// disappears.
    /// </summary>
    private void RegistMessages()
    {
        SystemMgr.Instance.GameAreaPanelSystem.OnGameAreaUpdateShow += OnGameAreaUpdateShow;
        SystemMgr.Instance.HelpPanelSystem.OnHelpUpdateShow += OnHelpUpdateShow;
        SystemMgr.Instance.SysButtonPanelSystem.OnSysButtonUpdateShow += OnSysButtonUpdateShow;
        SystemMgr.Instance.TitlePanelSystem.OnTitleUpdateShow += OnTitleUpdateShow;
        SystemMgr.Instance.UserInfoPanelSystem.OnUserInfoUpdateShow += OnUserInfoUpdateShow;

        // A successful free-money query runs the balance check in CheckFirstMoneyShouldChange.
        Messenger.AddListener("LobbyNetMgr:MSG_QUERY_FREE_MONEY_SUCCESS", HandleLoginSuccess);
        Messenger.AddListener(MESSAGE_UPDATE_SETTING,HandleOnUpdateSetting);
        Messenger.AddListener("LobbyNetMgr:MessageShowCompanyList", HandleOnMessageShowCompanyList);
        Messenger.AddListener("LobbyNetMgr:MessageShowSocialPlayerWelcome", HandleOnMessageShowSocialPlayerWelcome);
        Messenger.AddListener("LobbyNetMgr:MSG_GET_COMPANY_MEM_LIST_SUCCESS", HandleOnMessageGetCompanyMemberList);
        Messenger.AddListener("LobbyNetMgr:MessageShowSocialBossWelcome", HandleOnMessageShowSocialBossWelcome);
        Messenger.AddListener("LobbyNetMgr:MSG_SHOW_BOSS_LOGIN", HandleOnMessageShowSocialBossLogin);

        // Social panels send these messages to ask this view to switch to another social layout.
        Messenger.AddListener("SocialHomePlayerInfoPanel.MessageDonate", HandleOnPlayerOpenDonatePanel);
        Messenger.AddListener("SocialBossHomePlayerInfoPanel.MessageApplyList", HandleOnOpenApplyListPanel);
        Messenger.AddListener("SocialBossHomePlayerInfoPanel.MessageMail", HandleOnOpenMsgPanel_Boss);
        Messenger.AddListener("SocialHomeComInfoPanel.MESSAGE_CLOSE_SELF", HandleOnHomeComInfoClose);
        Messenger.AddListener("LobbyNetMgr:MSG_CREATE_ROLE_SUCCESS", HandleOnCreateRoleSuccess);

        // A login failure hides only the login panel. Closing the failure dialog rebuilds the full
        // logged-out layout.
        Messenger.AddListener("LobbyNetMgr:MSG_LOGIN_FAILED", HandleOnLoginFailed);
        Messenger.AddListener("LobbyNetMgr:MSG_LOGIN_CLOSE_FAILED_DIALOG", HandleOnCloseLoginFailedDialog);
    }

    private void UnRegistMessages()
    {
        SystemMgr.Instance.GameAreaPanelSystem.OnGameAreaUpdateShow -= OnGameAreaUpdateShow;
        SystemMgr.Instance.HelpPanelSystem.OnHelpUpdateShow -= OnHelpUpdateShow;
        SystemMgr.Instance.SysButtonPanelSystem.OnSysButtonUpdateShow -= OnSysButtonUpdateShow;
        SystemMgr.Instance.TitlePanelSystem.OnTitleUpdateShow -= OnTitleUpdateShow;
        SystemMgr.Instance.UserInfoPanelSystem.OnUserInfoUpdateShow -= OnUserInfoUpdateShow;
        Messenger.RemoveListener("LobbyNetMgr:MSG_QUERY_FREE_MONEY_SUCCESS", HandleLoginSuccess);
        Messenger.RemoveListener(MESSAGE_UPDATE_SETTING, HandleOnUpdateSetting);
        Messenger.RemoveListener("LobbyNetMgr:MessageShowCompanyList", HandleOnMessageShowCompanyList);
        Messenger.RemoveListener("LobbyNetMgr:MessageShowSocialPlayerWelcome", HandleOnMessageShowSocialPlayerWelcome);
        Messenger.RemoveListener("LobbyNetMgr:MSG_GET_COMPANY_MEM_LIST_SUCCESS", HandleOnMessageGetCompanyMemberList);
        Messenger.RemoveListener("LobbyNetMgr:MessageShowSocialBossWelcome", HandleOnMessageShowSocialBossWelcome);
        Messenger.RemoveListener("LobbyNetMgr:MSG_SHOW_BOSS_LOGIN", HandleOnMessageShowSocialBossLogin);

        Messenger.RemoveListener("SocialHomePlayerInfoPanel.MessageDonate", HandleOnPlayerOpenDonatePanel);
        Messenger.RemoveListener("SocialBossHomePlayerInfoPanel.MessageApplyList", HandleOnOpenApplyListPanel);
        Messenger.RemoveListener("SocialBossHomePlayerInfoPanel.MessageMail", HandleOnOpenMsgPanel_Boss);
        Messenger.RemoveListener("SocialHomeComInfoPanel.MESSAGE_CLOSE_SELF", HandleOnHomeComInfoClose);
        Messenger.RemoveListener("LobbyNetMgr:MSG_CREATE_ROLE_SUCCESS", HandleOnCreateRoleSuccess);

        Messenger.RemoveListener("LobbyNetMgr:MSG_LOGIN_FAILED", HandleOnLoginFailed);
        Messenger.RemoveListener("LobbyNetMgr:MSG_LOGIN_CLOSE_FAILED_DIALOG", HandleOnCloseLoginFailedDialog);
    }

    #endregion

    #region 系统回调方法

    /// <summary>
    /// The update-show callbacks forward a system's refresh to its panel and skip it when the panel
    /// reference is unassigned.
    /// </summary>
    private void OnGameAreaUpdateShow()
    {
        if (GameAreaPanel != null)
            GameAreaPanel.UpdateShow();
    }

    private void OnHelpUpdateShow()
    {
        if (HelpPanel != null)
            HelpPanel.UpdateShow();
    }

    private void OnSetUpdateShow()
    {
    }

    private void OnSysButtonUpdateShow()
    {
        if (SysButtonPanel != null)
            SysButtonPanel.UpdateShow();
    }

    private void OnTitleUpdateShow()
    {
        if (TitlePanel != null)
            TitlePanel.UpdateShow();
    }

    private void OnUserInfoUpdateShow()
    {
        if (UserInfoPanel != null)
            UserInfoPanel.UpdateShow();
    }

    /// <summary>
    /// Network messages map one-to-one onto the private open methods below.
    /// </summary>
    private void HandleOnMessageShowCompanyList()
    {
        OpenCompanyListView();
    }

    private void HandleOnMessageShowSocialPlayerWelcome()
    {
        OpenSocialPlayerInfoView();
    }

    private void HandleOnMessageGetCompanyMemberList()
    {
        OpenSocialNeighbourListView();
    }


    private void HandleOnUpdateSetting()
    {
        OnTitleUpdateShow();
    }

    private void HandleOnCreateRoleSuccess()
    {
        LogginSucess();
    }

    private void HandleOnLoginFailed()
    {
        CloseLoginPanel();
    }

    private void HandleOnCloseLoginFailedDialog()
    {
        OpenLoginPanel();
    }
    #endregion

    #region 关闭界面

    /// <summary>
    /// Hides the lobby panels. RegisterPanel and DialogQuitLobby are not touched here, so any
    /// layout that must hide them has to do so itself.
    /// </summary>
    private void CloseAll_Lobby()
    {
        // 游戏区域
        GameAreaPanel.gameObject.SetActive(false);
        HelpPanel.gameObject.SetActive(false);
        SetPanel.gameObject.SetActive(false);
        SysButtonPanel.gameObject.SetActive(false);
        TitlePanel.gameObject.SetActive(false);
        UserInfoPanel.gameObject.SetActive(false);
        LoginPanel.gameObject.SetActive(false);
        FreeGetPanel.gameObject.SetActive(false);
        SecurityPanel.gameObject.SetActive(false);
        MyBagPanel.gameObject.SetActive(false);
        GetMoneyPanel.gameObject.SetActive(false);
        CreatePlayerPanel.gameObject.SetActive(false);
        ResetPasswordPanel.gameObject.SetActive(false);
        BullPanel.gameObject.SetActive(false);
        GrandAwardPanel.gameObject.SetActive(false);
        BottomButtonPanel.gameObject.SetActive(false);

        BossLogin.gameObject.SetActive(false);

    }

    /// <summary>
    /// Hides all seventeen social panels, including the free-floating DialogComInfoPanel.
    /// </summary>
    private void CloseAll_Social()
    {
        BossHomeApplyListPanel.gameObject.SetActive(false);
        BossHomeComInfoPanel.gameObject.SetActive(false);
        BossHomeHistoryPanel.gameObject.SetActive(false);
        BossHomePlayerInfoPanel.gameObject.SetActive(false);
        BossHomeSuccourPanel.gameObject.SetActive(false);
        BossHomeWelcomePanel.gameObject.SetActive(false);
        HomeComInfoPanel.gameObject.SetActive(false);
        HomeDonatePanel.gameObject.SetActive(false);
        HomePlayerInfoPanel.gameObject.SetActive(false);
        HomeQuitCompanyPanel.gameObject.SetActive(false);
        HomeTitlePanel.gameObject.SetActive(false);
        HomeWelcomePanel.gameObject.SetActive(false);
        CompanyListPanel.gameObject.SetActive(false);
        NeighbourListPanel.gameObject.SetActive(false);
        DialogComInfoPanel.gameObject.SetActive(false);
        MailListPanel.gameObject.SetActive(false);
        BossMailListPanel.gameObject.SetActive(false);
    }

    #endregion

    #region 开启界面

    /// <summary>
    /// Only switches panels on, so callers hide everything first. When the login flag is set,
    /// RegisterPanel is left in whatever state it already had.
    /// </summary>
    private void EnableGeneralPanels()
    {
        SysButtonPanel.gameObject.SetActive(true);
        TitlePanel.gameObject.SetActive(true);
        BullPanel.gameObject.SetActive(true);
        GrandAwardPanel.gameObject.SetActive(true);
        BottomButtonPanel.gameObject.SetActive(true);
        if (GameData.Instance.UserLoginSucess)
        {
            UserInfoPanel.gameObject.SetActive(true);
        }
        else
        {
            RegisterPanel.gameObject.SetActive(true);

        }
    }

    #endregion
    #region

    /// <summary>
    /// Returns true if any of these eight panels has its own active flag set. activeSelf ignores
    /// whether parent objects are active.
    /// </summary>
    public bool IsDialogShowing()
    {
        return CreatePlayerPanel.gameObject.activeSelf ||
               GetMoneyPanel.gameObject.activeSelf ||
               LoginPanel.gameObject.activeSelf ||
               MyBagPanel.gameObject.activeSelf ||
               DialogQuitLobby.gameObject.activeSelf ||
               ResetPasswordPanel.gameObject.activeSelf ||
               SetPanel.gameObject.activeSelf||
               BossLogin.gameObject.activeSelf;
    }

    /// <summary>
    /// Calls Reset on every panel field and does not change which panels are active.
    /// </summary>
    public void Reset()
    {
        DialogQuitLobby.Reset();
        CreatePlayerPanel.Reset();
        GetMoneyPanel.Reset();
        LoginPanel.Reset();
        MyBagPanel.Reset();
        ResetPasswordPanel.Reset();
        SetPanel.Reset();
        BossLogin.Reset();
        GameAreaPanel.Reset();
        SysButtonPanel.Reset();
        TitlePanel.Reset();
        UserInfoPanel.Reset();
        FreeGetPanel.Reset();
        SecurityPanel.Reset();
        RegisterPanel.Reset();
        BullPanel.Reset();
        GrandAwardPanel.Reset();
        BottomButtonPanel.Reset();
        HelpPanel.Reset();
        DialogComInfoPanel.Reset();
        HomeTitlePanel.Reset();
        BossHomeApplyListPanel.Reset();
        BossHomeComInfoPanel.Reset();
        BossHomeHistoryPanel.Reset();
        BossHomePlayerInfoPanel.Reset();
        BossHomeSuccourPanel.Reset();
        BossHomeWelcomePanel.Reset();
        BossMailListPanel.Reset();
        HomeComInfoPanel.Reset();
        HomeDonatePanel.Reset();
        HomePlayerInfoPanel.Reset();
        HomeQuitCompanyPanel.Reset();
        HomeWelcomePanel.Reset();
        CompanyListPanel.Reset();
        NeighbourListPanel.Reset();
        MailListPanel.Reset();
    }

    //登录成功后的小补偿
    private void HandleLoginSuccess()
    {
        // Runs on the free-money query success message and may prompt the player about their
        // balances.
        CheckFirstMoneyShouldChange();
    }

    /// <summary>
    /// The two branches are exclusive and the first one wins. For example, if FirstMoney is above
    /// SHOULD_CHANGE_1ST_MONEY_NUM, the exchange prompt is shown whatever the other values are.
    /// Otherwise the free-money prompt appears only when all four conditions hold: SecondMoney and
    /// FirstMoney are under their limits, GoldYuan is exactly 0, and QueryFreeMoneyRes holds fewer
    /// than 5 entries. With 5 entries or more, no prompt is shown.
    /// </summary>
    public void CheckFirstMoneyShouldChange()
    {
        RadiusUserAuthenResDef info = GameData.Instance.UserAuthenRes;

        //10w 以上的钱提示用户，要去商城换
        //提示完成以后，去商城换钱, 关闭市场，开启钱庄

        if (info.FirstMoney > GameConstants.SHOULD_CHANGE_1ST_MONEY_NUM)
        {
            // The callback passed to the message view opens the money exchange.
            UIMgr.GetInstance().GetUIMessageView().Show("温馨提示", TextConstant.UI_MSG_FIRST_MONEY_SHOULD_CHANGE, ShowChangeFirstMoneyPanel);
        }
        else if (info.SecondMoney < GameConstants.CAN_GET_FREE_MONEY_2ND_MONEY_LIMIT && info.GoldYuan == 0 && info.FirstMoney < GameConstants.CAN_GET_FREE_MONEY_1ST_MONEY_LIMIT && GameData.Instance.QueryFreeMoneyRes.Count < 5)
        {
            UIMgr.GetInstance().GetUIMessageView().Show("温馨提示", "亲，您现在可以免费领取30000银币！", SwitchToFreeGetPanel);
        }
    }

    /// <summary>
    /// Broadcasts the lobby-title message, then the user-info add message with the BetMoney catalog
    /// value cast to int as its payload.
    /// </summary>
    private void ShowChangeFirstMoneyPanel()
    {
        Messenger.Broadcast("MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE");
        Messenger<int>.Broadcast("MainViewUserInfoPanel.MessageAdd",(int)Topup.Catalog.BetMoney);//从市场交易进入钱庄交易
    }

    private void SwitchToFreeGetPanel()
    {
        OpenFreeGetPanel();
    }

    // 登录成功
    public void LogginSucess()
    {
        // Builds the logged-in layout. RegisterPanel is not hidden by CloseAll_Lobby and
        // UserInfoPanel depends on the login flag, so both are set explicitly here.
        // BottomButtonPanel.Reset runs after the panels are activated.
        this.CloseAll_Lobby();
        this.CloseAll_Social();
        this.EnableGeneralPanels();
        LoginPanel.gameObject.SetActive(false);
        RegisterPanel.gameObject.SetActive(false);
        UserInfoPanel.gameObject.SetActive(true);
     
        //登录成功后打开游戏区域
        GameAreaPanel.gameObject.SetActive(true);
        BottomButtonPanel.Reset();

    }
    //关闭登录面板
    public void CloseLoginPanel()
    {
        // Hides only the login dialog and leaves the rest of the layout as it is.
        LoginPanel.gameObject.SetActive(false);
    }

    // 退出登录
    public void OpenLoginPanel()
    {
        // Builds the logged-out layout. EnableGeneralPanels may have turned UserInfoPanel on if
        // the login flag is still set, so it is switched off afterwards. The login dialog is then
        // shown over the game area.
        this.CloseAll_Lobby();
        this.CloseAll_Social();
        this.EnableGeneralPanels();
        UserInfoPanel.gameObject.SetActive(false);


        RegisterPanel.gameObject.SetActive(true);
        GameAreaPanel.gameObject.SetActive(true);
        // 弹出登录框
        LoginPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// DialogQuitLobby is outside both CloseAll methods, so only these two methods change its
    /// state.
    /// </summary>
    public void OpenQuitLobbyDialog()
    {
        DialogQuitLobby.gameObject.SetActive(true);
    }

    public void CloseQuitLobbyDialog()
    {
        DialogQuitLobby.gameObject.SetActive(false);
    }

    /// <summary>
    /// The settings panel opens over the current layout without hiding anything.
    /// </summary>
    public void OpenSettingPanel()
    {
        SetPanel.gameObject.SetActive(true);
    }
    public void CloseSettingPanel()
    {
        SetPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Help replaces the whole layout, and the game area is not restored.
    /// </summary>
    public void OpenHelpPanel()
    {
        CloseAll_Lobby();
        CloseAll_Social();
        EnableGeneralPanels();
        HelpPanel.gameObject.SetActive(true);
    }

    public void CloseHelpPanel()
    {
        HelpPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// The panel is activated before ShowFreeGetPanel is called on it.
    /// </summary>
    public void OpenFreeGetPanel()
    {
        CloseAll_Lobby();
        CloseAll_Social();
        EnableGeneralPanels();

        FreeGetPanel.gameObject.SetActive(true);
        FreeGetPanel.ShowFreeGetPanel();
    }

    public void CloseFreeGetPanel()
    {
        FreeGetPanel.gameObject.SetActive(false);
    }

    public void OpenSecurityPanel()
    {
        CloseAll_Lobby();
        CloseAll_Social();
        EnableGeneralPanels();
        SecurityPanel.gameObject.SetActive(true);

    }

    /// <summary>
    /// Closing security rebuilds the base layout and brings back the game area, instead of only
    /// hiding one panel.
    /// </summary>
    public void CloseSecurityPanel()
    {
        CloseAll_Lobby();
        CloseAll_Social();
        EnableGeneralPanels();
        GameAreaPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// The bag, get-money and reset-password panels toggle alone on top of the current layout.
    /// </summary>
    public void OpenBagPanel()
    {
        MyBagPanel.gameObject.SetActive(true);
    }

    public void CloseBagPanel()
    {
        MyBagPanel.gameObject.SetActive(false);
    }

    public void OpenGetMoneyPanel()
    {
        GetMoneyPanel.gameObject.SetActive(true);
    }

    public void CloseGetMoneyPanel()
    {
        GetMoneyPanel.gameObject.SetActive(false);
    }

    public void OpenCreatePlayerPanel()
    {
        CloseAll_Lobby();
        CloseAll_Social();
        this.EnableGeneralPanels();

        CreatePlayerPanel.gameObject.SetActive(true);
        
    }

    public void CloseCreatePlayerPanel()
    {
        this.CreatePlayerPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// The panel is shown first and then given the password type it should use.
    /// </summary>
    public void OpenResetPasswordPanel(MainViewResetPasswordPanel.PasswordType type)
    {
        ResetPasswordPanel.gameObject.SetActive(true);
        ResetPasswordPanel.SetType(type);
    }

    public void CloseResetPasswordPanel()
    {
        ResetPasswordPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// The default lobby layout, also used by ViewDidAppear. BottomButtonPanel.Reset runs after the
    /// panel is activated.
    /// </summary>
    public void OpenGameAreaPanel()
    {
        CloseAll_Lobby();
        CloseAll_Social();
        this.EnableGeneralPanels();
        GameAreaPanel.gameObject.SetActive(true);
        BottomButtonPanel.Reset();
    }

    private void OpenCompanyListView()
    {
        CloseAll_Lobby();
        CloseAll_Social();
        this.EnableGeneralPanels();
        CompanyListPanel.gameObject.SetActive(true);
        // The company-list request is sent after the list panel becomes active.
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((ushort)ClientCmd.SocietyClientCmd.GET_ALL_COMPANY_LIST_REQ);
    }

    private void OpenSocialPlayerInfoView()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        
        // The request for the player's own company goes out before the home panels are activated.
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((ushort)ClientCmd.SocietyClientCmd.GET_MYCOMPANY_INFO_REQ);

        HomeComInfoPanel.gameObject.SetActive(true);
        HomePlayerInfoPanel.gameObject.SetActive(true);
        HomeTitlePanel.gameObject.SetActive(true);
        HomeWelcomePanel.gameObject.SetActive(true);
        // Sets player-info mode on HomeComInfoPanel after the panel has been activated.
        HomeComInfoPanel.SetShowPlayerInfoMode();
    }

    public void OpenMailListPanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        HomeComInfoPanel.gameObject.SetActive(true);
        HomePlayerInfoPanel.gameObject.SetActive(true);
        HomeTitlePanel.gameObject.SetActive(true);
        MailListPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Unity runs Start only once per object, so SocialNeighbourListPanel fills its list on its
    /// first activation only. Later re-activations keep the old rows unless UpdateShow is called.
    /// </summary>
    private void OpenSocialNeighbourListView()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        HomeComInfoPanel.gameObject.SetActive(true);
        HomePlayerInfoPanel.gameObject.SetActive(true);
        HomeTitlePanel.gameObject.SetActive(true);
        NeighbourListPanel.gameObject.SetActive(true);

        HomeComInfoPanel.SetShowPlayerInfoMode();
    }

    private void OnBtnClick_CloseSocialPanel()
    {
        
    }

    private void HandleOnMessageShowSocialBossWelcome()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();
        // Requests the boss company info, then shows the boss home panels.
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((ushort)ClientCmd.SocietyClientCmd.GET_BOSS_COMPANY_INFO_REQ);
        
        BossHomeComInfoPanel.gameObject.SetActive(true);
        BossHomePlayerInfoPanel.gameObject.SetActive(true);
        BossHomeWelcomePanel.gameObject.SetActive(true);

        // HomeComInfoPanel stays inactive in this layout, but its player-info mode is still set.
        HomeComInfoPanel.SetShowPlayerInfoMode();
    }

    private void HandleOnMessageShowSocialBossLogin()
    {
        OpenSocialBossLoginPanel();
    }

    private void HandleOnPlayerOpenDonatePanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();
        
        HomeComInfoPanel.gameObject.SetActive(true);
        HomePlayerInfoPanel.gameObject.SetActive(true);
        HomeTitlePanel.gameObject.SetActive(true);
        HomeDonatePanel.gameObject.SetActive(true);
            
        HomeComInfoPanel.SetShowPlayerInfoMode();
    }

    private void HandleOnOpenApplyListPanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        // HomeTitlePanel is shared with the player home layouts and is shown here next to the boss
        // panels.
        HomeTitlePanel.gameObject.SetActive(true);
        BossHomeComInfoPanel.gameObject.SetActive(true);
        BossHomePlayerInfoPanel.gameObject.SetActive(true);
        BossHomeApplyListPanel.gameObject.SetActive(true);
        
        HomeComInfoPanel.SetShowPlayerInfoMode();
    }

    private void HandleOnOpenMsgPanel_Boss()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        BossHomeComInfoPanel.gameObject.SetActive(true);
        BossHomePlayerInfoPanel.gameObject.SetActive(true);
        HomeTitlePanel.gameObject.SetActive(true);
        BossMailListPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides only this panel and leaves the rest of the social layout in place.
    /// </summary>
    private void HandleOnHomeComInfoClose()
    {
        HomeComInfoPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the company-info dialog at a world position. The y value is raised to at least -0.15,
    /// so -0.4 becomes -0.15 while 0.2 stays 0.2. The dialog keeps its own z. The stored company
    /// index from GameData is then broadcast to the list panel.
    /// </summary>
    public void OpenHomeComInfo(Vector3 pos)
    {
        DialogComInfoPanel.gameObject.SetActive(true);
        
        if (pos.y < -0.15f)
        {
            pos.y = -0.15f;
        }

        pos.z = DialogComInfoPanel.gameObject.transform.position.z;

        DialogComInfoPanel.gameObject.transform.position = pos;
        Messenger<int>.Broadcast("SocialListPanel.MessageSelectCompany", GameData.Instance.s_SocialListPanel_CurrentCompanyIndex);
    }

    public void CloseHomeComInfo()
    {
        DialogComInfoPanel.gameObject.SetActive(false);
    }

    public void OpenSuccourPanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        BossHomeComInfoPanel.gameObject.SetActive(true);
        BossHomePlayerInfoPanel.gameObject.SetActive(true);
        BossHomeSuccourPanel.gameObject.SetActive(true);

        HomeComInfoPanel.SetShowPlayerInfoMode();
    }

    public void OpenHistoryPanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        BossHomeComInfoPanel.gameObject.SetActive(true);
        BossHomePlayerInfoPanel.gameObject.SetActive(true);
        BossHomeHistoryPanel.gameObject.SetActive(true);
    }

    public void OpenSocialBossLoginPanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        BossLogin.gameObject.SetActive(true);
    }

    /// <summary>
    /// BossLogin is already hidden by CloseAll_Lobby, so the view ends with only the general panels
    /// and no game area.
    /// </summary>
    public void CloseSocialBossLoginPanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        BossLogin.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reuses NeighbourListPanel inside the boss home layout.
    /// </summary>
    public void OpenSocialBossManagePanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        BossHomeComInfoPanel.gameObject.SetActive(true);
        BossHomePlayerInfoPanel.gameObject.SetActive(true);
        NeighbourListPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same layout as opening, with the neighbour list left hidden and the boss info panels still
    /// shown.
    /// </summary>
    public void CloseSocialBossManagePanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        BossHomeComInfoPanel.gameObject.SetActive(true);
        BossHomePlayerInfoPanel.gameObject.SetActive(true);
        NeighbourListPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Boss mail layout, without the shared HomeTitlePanel.
    /// </summary>
    public void OpenBossMailListPanel()
    {
        CloseAll_Social();
        CloseAll_Lobby();
        EnableGeneralPanels();

        BossHomePlayerInfoPanel.gameObject.SetActive(true);
        BossHomeComInfoPanel.gameObject.SetActive(true);
        BossMailListPanel.gameObject.SetActive(true);
        
    }
    #endregion
}
