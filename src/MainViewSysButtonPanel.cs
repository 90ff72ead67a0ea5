/*
 * Turns the lobby system buttons into Messenger broadcasts that other code handles. Help also
 * opens the lobby help panel when one is registered. Security and Bag broadcast only when the user
 * is logged in, and otherwise open the login panel. Help and Security also set the shared
 * misc-panel title string, which greets a logged-in user by nickname and otherwise asks the user
 * to log in.
 */
using UnityEngine;

public class MainViewSysButtonPanel : MonoBehaviour {

    public const string MESSAGE_PROMOTION = "MainViewSysButtonPanel.MessagePromotion";
    public const string MESSAGE_HELP = "MainViewSysButtonPanel.MessageHelp";
    public const string MESSAGE_SECURITY = "MainViewSysButtonPanel.MessageSecurity";
    public const string MESSAGE_BAG = "MainViewSysButtonPanel.MessageBag";
    public const string MESSAGE_REFRESH = "MainViewSysButtonPanel.MessageRefresh";

    /// <summary>
    /// Unlike the other lobby panels, this flag starts true, so every click here writes debug input
    /// and message logs.
    /// </summary>
    private bool debugEnable = true;

    public void UpdateShow() {
        if (debugEnable)
            DEBUG.Gui("MainViewSysButtonPanel.UpdateShow");
    }

    public void Reset() {

    }

    public void OnBtnClick_Promotion() {
        if (debugEnable)
            DEBUG.Input("MainViewSysButtonPanel.OnBtnClick_Promotion");

        if (debugEnable)
            DEBUG.GuiMessage(MESSAGE_PROMOTION);

        Messenger.Broadcast(MESSAGE_PROMOTION);
    }

    public void OnBtnClick_Help() {
        if (debugEnable)
            DEBUG.Input("MainViewSysButtonPanel.OnBtnClick_Help");

        if (debugEnable)
            DEBUG.GuiMessage(MESSAGE_HELP);

        Messenger.Broadcast(MESSAGE_HELP);

        // The cast yields null where no UILobbyView is registered (at the table), and the lobby's
        // help panel is then skipped.
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        if (uiLobbyView != null)
        {
            uiLobbyView.OpenHelpPanel();
        }

        // The title string is chosen after the help broadcast and the panel opening, and only the
        // login flag picks which greeting is stored.
        if (GameData.Instance.UserLoginSucess)
        {
            Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef myUserAuthenRes = GameData.Instance.UserAuthenRes;
            GameData.Instance.s_MiscPanel_TitleString = myUserAuthenRes.NickName + "　欢迎您！";
        }
        else
        {
            GameData.Instance.s_MiscPanel_TitleString = "欢迎光临！请登录！";
        }
    }

    /// <summary>
    /// 安全中心
    /// </summary>
    public void OnBtnClick_Security() {
        if (debugEnable)
            DEBUG.Input("MainViewSysButtonPanel.OnBtnClick_Security");

        if (debugEnable)
            DEBUG.GuiMessage(MESSAGE_SECURITY);

        if (GameData.Instance.UserLoginSucess)
        {
            Messenger.Broadcast(MESSAGE_SECURITY);
        }
        else
        {
            // There is no null check here, unlike in Help, so a UILobbyView panel must be
            // registered whenever a logged-out user clicks Security.
            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
            uiLobbyView.OpenLoginPanel();
        }

        Messenger.Broadcast("MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE");
        Messenger.Broadcast("MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE");
        // The show-title broadcasts above run before this assignment, so the title string is set
        // only after they have been sent.
        if (GameData.Instance.UserLoginSucess)
        {
            Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef myUserAuthenRes = GameData.Instance.UserAuthenRes;
            GameData.Instance.s_MiscPanel_TitleString = myUserAuthenRes.NickName + "　欢迎您！";
        }
        else
        {
            GameData.Instance.s_MiscPanel_TitleString = "欢迎光临！请登录！";
        }
    }

    public void OnBtnClick_Bag() {
        if (debugEnable)
            DEBUG.Input("MainViewSysButtonPanel.OnBtnClick_Bag");

        if (debugEnable)
            DEBUG.GuiMessage(MESSAGE_BAG);

        if (GameData.Instance.UserLoginSucess)
        {
            Messenger.Broadcast(MESSAGE_BAG);
        }
        else
        {
            // As in Security, a logged-out click needs a registered UILobbyView. A logged-in click
            // only broadcasts MESSAGE_BAG.
            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
            uiLobbyView.OpenLoginPanel();
        }

    }
    /// <summary>
    /// 刷新被点击时.. 
    /// </summary>
    public void OnBtnClick_Refresh() {
        if (debugEnable)
            DEBUG.Input("MainViewSysButtonPanel.OnBtnClick_Refresh");

        if (debugEnable)
            DEBUG.GuiMessage(MESSAGE_REFRESH);

        // Refresh does nothing locally; any reload is left to listeners of MESSAGE_REFRESH.
        Messenger.Broadcast(MESSAGE_REFRESH);
    }
}
