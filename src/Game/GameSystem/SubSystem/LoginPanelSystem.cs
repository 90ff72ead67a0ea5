/*
 * Connects the login panel to the lobby network layer while the lobby scene is active. It listens
 * for the panel's account-and-password message and for two replies broadcast by LobbyNetMgr. A
 * login stores the credentials in GameData and sends network message 1. A success reply shows the
 * logged-in state on the lobby view, and a reply asking for a new player opens the create-player
 * panel.
 */
using UnityEngine;
using Game.Scene;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    public class LoginPanelSystem : GameSystemBase
    {
        private bool debugEnable = false;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            ESCENE enterScene = sender.EnteringScene;
            switch (enterScene)
            {
                case ESCENE.LOBBY_SCENE:
                    {
                        Messenger<string, string>.AddListener("MainViewLoginPanel.Message", HandleOnLogin);

                        Messenger.AddListener("LobbyNetMgr:MsgLoginSucess", HandleOnLoginSucess);
                        Messenger.AddListener("LobbyNetMgr:MsgLoginNeedCreatePlayer", HandleOnLoginNeedCreatePlayer);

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
                        Messenger<string, string>.RemoveListener("MainViewLoginPanel.Message", HandleOnLogin);

                        Messenger.RemoveListener("LobbyNetMgr:MsgLoginSucess", HandleOnLoginSucess);
                        Messenger.RemoveListener("LobbyNetMgr:MsgLoginNeedCreatePlayer", HandleOnLoginNeedCreatePlayer);

                        break;
                    }
            }
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
            }
        }

        private void HandleOnLogin(string account, string password)
        {
            // SendNetMessage takes only a type, so the credentials are placed in GameData before
            // it is called.
            GameData.Instance.s_LoginPanel_Username = account;
            GameData.Instance.s_LoginPanel_Password = password;

            // Cleared so this request counts as a login. The refresh button sends the same message
            // 1 with the flag set to true.
            GameData.Instance.RefreshAuthen = false;

            NetworkMgr.Instance.LobbyNetMgr.SendNetMessage(RadiusMsg.RADIUS_USER_AUTHEN);
        }

        private void HandleOnLoginSucess()
        {
            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
            uiLobbyView.LogginSucess();
        }

        private void HandleOnLoginNeedCreatePlayer()
        {
            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
            uiLobbyView.OpenCreatePlayerPanel();
        }
    }
}
