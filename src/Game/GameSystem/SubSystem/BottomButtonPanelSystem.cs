/*
 * Routes the four lobby bottom-bar buttons to actions. Entering the lobby scene subscribes four
 * parameterless Messenger handlers by message name, and leaving removes the same four, so the
 * handlers fire only while the lobby is active. The lobby and free-coin buttons open panels on the
 * lobby view. The community button either broadcasts a welcome message or sends a network request,
 * depending on a login flag, and the recharge button opens a web page in the system browser.
 */
using UnityEngine;
using Game.Scene;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    public class BottomButtonPanelSystem : GameSystemBase
    {
        private bool debugEnable = false;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            ESCENE enterScene = sender.EnteringScene;
            switch (enterScene)
            {
                case ESCENE.LOBBY_SCENE:
                    {
                        Messenger.AddListener("MainViewBottomButtonPanel.MessageLobby", HandleBottomButtonPanel_Lobby);
                        Messenger.AddListener("MainViewBottomButtonPanel.MessageFreeCoin", HandleBottomButtonPanel_FreeCoin);
                        Messenger.AddListener("MainViewBottomButtonPanel.MessageCommunity", HandleBottomButtonPanel_Community);
                        Messenger.AddListener("MainViewBottomButtonPanel.MessageRecharge", HandleBottomButtonPanel_Recharge);
                        break;
                    }
            }
        }

        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            ESCENE leaveScene = sender.LeavingScene;
            switch (leaveScene)
            {
                case ESCENE.LOBBY_SCENE:
                    {
                        // Removal must use the same names and delegates as the AddListener calls
                        // above, or the handler stays subscribed after the lobby scene is left.
                        Messenger.RemoveListener("MainViewBottomButtonPanel.MessageLobby", HandleBottomButtonPanel_Lobby);
                        Messenger.RemoveListener("MainViewBottomButtonPanel.MessageFreeCoin", HandleBottomButtonPanel_FreeCoin);
                        Messenger.RemoveListener("MainViewBottomButtonPanel.MessageCommunity", HandleBottomButtonPanel_Community);
                        Messenger.RemoveListener("MainViewBottomButtonPanel.MessageRecharge", HandleBottomButtonPanel_Recharge);
                        break;
                    }
            }
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                case GameMsg.PLAYER_SINGLE_INFO_MSG:
                    {
                        break;
                    }
            }
        }

        private void HandleBottomButtonPanel_Lobby()
        {
            if (debugEnable)
            {
                DEBUG.System("BottomButtonPanelSystem.HandleBottomButtonPanel_Lobby");
            }

            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
            uiLobbyView.OpenGameAreaPanel();
        }

        private void HandleBottomButtonPanel_FreeCoin()
        {
            if (debugEnable)
            {
                DEBUG.System("BottomButtonPanelSystem.HandleBottomButtonPanel_FreeCoin");
            }

            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
            uiLobbyView.OpenFreeGetPanel();
        }

        private void HandleBottomButtonPanel_Community()
        {
            if (debugEnable)
            {
                DEBUG.System("BottomButtonPanelSystem.HandleBottomButtonPanel_Community");
            }

            // Cleared before either branch. The refresh handler in SysButtonPanelSystem is the one
            // path shown that sets it to true.
            GameData.Instance.RefreshAuthen = false;

            // When s_BossLoginSuccess is already set, the welcome is shown through a broadcast and
            // no network message is sent; otherwise network message 127 goes out instead.
            if (GameData.Instance.s_BossLoginSuccess)
                Messenger.Broadcast("LobbyNetMgr:MessageShowSocialBossWelcome");
            else
                NetworkMgr.Instance.LobbyNetMgr.SendNetMessage(SocietyMsg.SOCIETY_ENTRY_REQ);
        }

        private void HandleBottomButtonPanel_Recharge()
        {
            if (debugEnable)
            {
                DEBUG.System("BottomButtonPanelSystem.HandleBottomButtonPanel_Recharge");
            }

            // Opens the recharge page in the platform's default browser; no game state changes.
            Application.OpenURL("http://www.gameportal.example/ebank.htm");
        }
    }
}
