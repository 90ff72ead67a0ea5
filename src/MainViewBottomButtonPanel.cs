/*
 * Drives the bottom tab strip of the main lobby view: it swaps between a lobby button and a
 * back-to-lobby button, moves the tab selection markers, and lights a hint badge when the
 * logged-in user has something to collect. The button handlers write lobby status and the misc
 * panel title string into GameData, then broadcast Messenger events that other panels act on.
 * Listeners for messages from the system-button, user-info and game-area panels adjust the strip
 * when those panels open other screens. Listeners are added in Start and removed with the same
 * names and methods in OnDestroy.
 */
using UnityEngine;
using Game.Utility;
public class MainViewBottomButtonPanel : MonoBehaviour
{
    /// <summary>
    /// Event names broadcast through Messenger by the button handlers below; listeners match on
    /// these exact strings, so changing a value disconnects them without any compile error.
    /// </summary>
    public const string MESSAGE_LOBBY = "MainViewBottomButtonPanel.MessageLobby";
    public const string MESSAGE_FREE_COIN = "MainViewBottomButtonPanel.MessageFreeCoin";
    public const string MESSAGE_COMMUNITY = "MainViewBottomButtonPanel.MessageCommunity";
    public const string MESSAGE_RECHARGE = "MainViewBottomButtonPanel.MessageRecharge";

    /// <summary>
    /// Only one of these two buttons is active at a time, because ShowBtnLobby always sets them to
    /// opposite states.
    /// </summary>
    public GameObject m_BtnBackToLobby;
    public GameObject m_BtnLobby;

    /// <summary>
    /// Every path in this class leaves m_ObjSelectedBackToLobby active and at most one of the
    /// lobby, free-coin and social markers active.
    /// </summary>
    public GameObject m_ObjSelectedLobby;

    public GameObject m_ObjSelectedBackToLobby;
    public GameObject m_ObjSelectedFreeCoin;
    public GameObject m_ObjSelectedSocialty;
    /// <summary>
    /// Toggled every frame by Update from the user's balances.
    /// </summary>
    public GameObject m_ObjFreeGetHint;

    private bool debugEnable = true;

    /// <summary>
    /// Starts in lobby mode. For the Messenger&lt;int&gt; subscriptions, the payload is a top-up
    /// catalog tag for the add-money message and a room id for the game message.
    /// </summary>
    void Start()
    {        
        ShowBtnLobby(true);

        Messenger.AddListener("MainViewSysButtonPanel.MessageSecurity", OnOpenOtherPanel);
        Messenger.AddListener("MainViewSysButtonPanel.MessageHelp", OnOpenOtherPanel);

        Messenger<int>.AddListener("MainViewUserInfoPanel.MessageAdd", OnOpenAddMoneyPanel);
        Messenger<int>.AddListener("MainViewGameAreaPanel.MessageGame", OnOpenGameRoomPanel);
        m_ObjFreeGetHint.SetActive(false);
    }
    /// <summary>
    /// Undoes the four registrations made in Start; a listener added there needs a matching removal
    /// here with the same name and method.
    /// </summary>
    void OnDestroy()
    {
        Messenger.RemoveListener("MainViewSysButtonPanel.MessageSecurity", OnOpenOtherPanel);
        Messenger.RemoveListener("MainViewSysButtonPanel.MessageHelp", OnOpenOtherPanel);
        Messenger<int>.RemoveListener("MainViewUserInfoPanel.MessageAdd", OnOpenAddMoneyPanel);
        Messenger<int>.RemoveListener("MainViewGameAreaPanel.MessageGame", OnOpenGameRoomPanel);
    }
    /// <summary>
    /// Returns the strip to lobby mode with the lobby marker lit; the marker calls repeat what
    /// ShowBtnLobby(true) already sets.
    /// </summary>
    public void Reset()
    {
        ShowBtnLobby(true);
        m_ObjSelectedLobby.SetActive(true);

        m_ObjSelectedBackToLobby.SetActive(true);
        m_ObjSelectedFreeCoin.SetActive(false);
        m_ObjSelectedSocialty.SetActive(false);
    }
    /// <summary>
    /// true means lobby mode: the lobby button shows and the markers move to the lobby tab. false
    /// only swaps in the back-to-lobby button and leaves the markers untouched, so callers that
    /// pass false set them themselves if needed.
    /// </summary>
    void ShowBtnLobby(bool show)
    {
        m_BtnBackToLobby.SetActive(!show);
        m_BtnLobby.SetActive(show);
        if (show)
        {
            m_ObjSelectedLobby.SetActive(true);

            m_ObjSelectedBackToLobby.SetActive(true);
            m_ObjSelectedFreeCoin.SetActive(false);
            m_ObjSelectedSocialty.SetActive(false);
        }
    }
    /// <summary>
    /// Security or help was opened from the system-button panel: the strip offers the way back, but
    /// the lobby marker stays lit.
    /// </summary>
    void OnOpenOtherPanel()
    {
        ShowBtnLobby(false);
        m_ObjSelectedLobby.SetActive(true);
        m_ObjSelectedBackToLobby.SetActive(true);

        m_ObjSelectedFreeCoin.SetActive(false);
        m_ObjSelectedSocialty.SetActive(false);

    }
    /// <summary>
    /// Reacts only to the Topup.Catalog.BetMoney tag, marking the free-coin tab as if it had been
    /// clicked; any other tag leaves the strip unchanged.
    /// </summary>
    void OnOpenAddMoneyPanel(int tag)
    {
        if (tag == (int)Topup.Catalog.BetMoney)
        {
            ShowBtnLobby(false);
            m_ObjSelectedLobby.SetActive(false);
            m_ObjSelectedBackToLobby.SetActive(true);
            m_ObjSelectedFreeCoin.SetActive(true);
            m_ObjSelectedSocialty.SetActive(false);
        }
    }
    /// <summary>
    /// Entering a game room turns off all three tab markers; the room id is not used.
    /// </summary>
    void OnOpenGameRoomPanel(int id)
    {
        ShowBtnLobby(false);
        DisableSelectedObjs();
    }
    void DisableSelectedObjs()
    {
        m_ObjSelectedLobby.SetActive(false);
        m_ObjSelectedBackToLobby.SetActive(true);
        m_ObjSelectedFreeCoin.SetActive(false);
        m_ObjSelectedSocialty.SetActive(false);
    }
    /// <summary>
    /// Only writes a debug entry and changes nothing on screen.
    /// </summary>
    public void UpdateShow()
    {
        if (debugEnable)
        {
            DEBUG.Gui("MainViewBottomButtonPanel.UpdateShow");
        }
    }
    /// <summary>
    /// Runs every frame, so the badge follows balance changes without needing an event. While
    /// logged out, the badge is always hidden.
    /// </summary>
    void Update()
    {
        if (GameData.Instance.UserLoginSucess == false)
        {
            m_ObjFreeGetHint.SetActive(false);
            return;
        }
        Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;

        // The badge shows if any of three things holds: free first money can be claimed (second
        // money and first money under their limits, GoldYuan exactly 0, fewer than 5 claims in
        // QueryFreeMoneyRes.Count), at least one gift bag is held, or first money has reached the
        // conversion amount. These are the same tests MainViewFreeGetPanel uses to enable its
        // buttons, so change both together. Example: GiftBag 1 shows the badge even when every
        // balance is over its limit.
        if (((userInfo.SecondMoney < GameConstants.CAN_GET_FREE_MONEY_2ND_MONEY_LIMIT) && (userInfo.GoldYuan == 0) && (userInfo.FirstMoney < GameConstants.CAN_GET_FREE_MONEY_1ST_MONEY_LIMIT) && (GameData.Instance.QueryFreeMoneyRes.Count < 5))
            || (userInfo.GiftBag > 0) || (userInfo.FirstMoney >= GameConstants.SHOULD_CHANGE_1ST_MONEY_NUM))
        {
            m_ObjFreeGetHint.SetActive(true);
        }
        else
        {
            m_ObjFreeGetHint.SetActive(false);
        }
    }
    #region 按钮响应函数
    /// <summary>
    /// Sets the lobby to game selection, returns the strip to lobby mode and broadcasts
    /// MESSAGE_LOBBY. The title string becomes a greeting around the nickname when logged in, or a
    /// fixed prompt otherwise.
    /// </summary>
    public void OnBtnClick_GameLobby()
    {
        if (debugEnable)
        {
            DEBUG.Input("MainViewBottomButtonPanel.OnBtnClick_GameLobby");
        }
        if (debugEnable)
        {
            DEBUG.GuiMessage(MESSAGE_LOBBY);
        }
        GameData.Instance.Lobby.m_LobbyStatus = GameData.LobbyStatus.LS_SELECT_GAME;
        ShowBtnLobby(true);
        Messenger.Broadcast(MESSAGE_LOBBY);
        m_ObjSelectedLobby.SetActive(true);
        m_ObjSelectedBackToLobby.SetActive(true);
        m_ObjSelectedFreeCoin.SetActive(false);
        m_ObjSelectedSocialty.SetActive(false);
        if (GameData.Instance.UserLoginSucess)
        {
            Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;
            GameData.Instance.s_MiscPanel_TitleString = userInfo.NickName + "　欢迎您！";
        }
        else
        {
            GameData.Instance.s_MiscPanel_TitleString = "欢迎光临！请登录！";
        }
    }
    /// <summary>
    /// When logged in it broadcasts MESSAGE_FREE_COIN; when logged out it opens the lobby view's
    /// login panel instead. In both cases the misc panel is told to show its title and the
    /// free-coin tab is marked, so the strip changes even when only the login panel appears.
    /// </summary>
    public void OnBtnClick_GetFreeCoin()
    {
        if (debugEnable)
        {
            DEBUG.Input("MainViewBottomButtonPanel.OnBtnClick_GetFreeCoin");
        }
        if (debugEnable)
        {
            DEBUG.GuiMessage(MESSAGE_FREE_COIN);
        }

        if (GameData.Instance.UserLoginSucess)
        {
            Messenger.Broadcast(MESSAGE_FREE_COIN);
        }
        else
        {
            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel(UIMgr.UIPanelType.LOBBY_VIEW) as UILobbyView;
            uiLobbyView.OpenLoginPanel();
        }

        Messenger.Broadcast("MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE");

        ShowBtnLobby(false);
        m_ObjSelectedLobby.SetActive(false);
        m_ObjSelectedBackToLobby.SetActive(true);
        m_ObjSelectedFreeCoin.SetActive(true);
        m_ObjSelectedSocialty.SetActive(false);

        if (GameData.Instance.UserLoginSucess)
        {
            Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;
            GameData.Instance.s_MiscPanel_TitleString = userInfo.NickName + "　欢迎您！";
        }
        else
        {
            GameData.Instance.s_MiscPanel_TitleString = "欢迎光临！请登录！";
        }
    }
    /// <summary>
    /// Same flow as OnBtnClick_GetFreeCoin, but with MESSAGE_COMMUNITY and the social marker. The
    /// logged-in title is a community greeting built around the nickname.
    /// </summary>
    public void OnBtnClick_Social()
    {
        if (debugEnable)
        {
            DEBUG.Input("MainViewBottomButtonPanel.OnBtnClick_PlayerCommunity");
        }
        if (debugEnable)
        {
            DEBUG.GuiMessage(MESSAGE_COMMUNITY);
        }

        if (GameData.Instance.UserLoginSucess)
        {
            Messenger.Broadcast(MESSAGE_COMMUNITY);
        }
        else
        {
            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel(UIMgr.UIPanelType.LOBBY_VIEW) as UILobbyView;
            uiLobbyView.OpenLoginPanel();
        }
        Messenger.Broadcast("MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE");

        ShowBtnLobby(false);
        m_ObjSelectedLobby.SetActive(false);
        m_ObjSelectedBackToLobby.SetActive(true);
        m_ObjSelectedFreeCoin.SetActive(false);
        m_ObjSelectedSocialty.SetActive(true);

        if (GameData.Instance.UserLoginSucess)
        {
            Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;
            GameData.Instance.s_MiscPanel_TitleString = "欢迎 " + userInfo.NickName + " ，让我们一起搭建起互信交流的社区！";
        }
        else
        {
            GameData.Instance.s_MiscPanel_TitleString = "欢迎光临！请登录！";
        }
    }
    /// <summary>
    /// Unlike the free-coin and social buttons, this broadcasts MESSAGE_RECHARGE without a login
    /// check. It leaves the tab markers where they were and only swaps in the back-to-lobby button.
    /// </summary>
    public void OnBtnClick_Recharge()
    {
        if (debugEnable)
        {
            DEBUG.Input("MainViewBottomButtonPanel.OnBtnClick_Recharge");
        }
        if (debugEnable)
        {
            DEBUG.GuiMessage(MESSAGE_RECHARGE);
        }
        Messenger.Broadcast("MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE");

        Messenger.Broadcast(MESSAGE_RECHARGE);

        ShowBtnLobby(false);
    }

    /// <summary>
    /// Broadcasts the system-button panel's promotion message; like recharge, there is no login
    /// check and no marker change.
    /// </summary>
    public void OnBtnClick_Promote()
    {
        Messenger.Broadcast("MainViewSysButtonPanel.MessagePromotion");
        ShowBtnLobby(false);
    }
    #endregion
}
