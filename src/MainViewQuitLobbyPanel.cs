/*
 * Quit-lobby dialog. Cancel closes it through UILobbyView, confirm sends a leave request through
 * TitlePanelSystem, and switch-account clears GameData and returns the lobby to its login panel.
 */
using UnityEngine;
using Game.GameSystem.SubSystem;
using Game.GameSystem;

public class MainViewQuitLobbyPanel : MonoBehaviour {

    public UILabel m_Title;
    public UILabel m_Hint;

    public void Reset() {
    
    }

    public void BtnOnClick_Cancel() {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        uiLobbyView.CloseQuitLobbyDialog();
    }

    public void BtnOnClick_Confirm() {
        TitlePanelSystem.SendLeaveGameReq();
    }

    public void BtnOnClick_SwitchAccount() {
        // GameData is cleared before the lobby view resets and the login panel opens.
        GameData.Instance.Reset();
        Messenger.Broadcast(MainViewMiscPanel.MSG_SHOW_LOBBY_TITLE);

        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        uiLobbyView.Reset();
        uiLobbyView.CloseQuitLobbyDialog();
        uiLobbyView.OpenLoginPanel();
    }
}
