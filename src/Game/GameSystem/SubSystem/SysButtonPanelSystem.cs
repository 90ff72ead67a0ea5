/*
 * Routes the lobby's system-bar buttons. Entering the lobby scene subscribes five parameterless
 * Messenger handlers, and leaving removes them under the same names. Promotion opens a web page in
 * the default browser, security and bag open panels on the lobby view, help only logs, and refresh
 * re-sends the authentication request for a logged-in player.
 */
using UnityEngine;
using Game.Scene;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    public class SysButtonPanelSystem : GameSystemBase
    {
        private bool debugEnable = false;

        public delegate void SysButtonUpdateShowEventHandler();
        public event SysButtonUpdateShowEventHandler OnSysButtonUpdateShow;

        string desktopPath = string.Empty;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            ESCENE enterScene = sender.EnteringScene;
            switch (enterScene)
            {
                case ESCENE.LOBBY_SCENE:
                    {
                        Messenger.AddListener("MainViewSysButtonPanel.MessagePromotion", HandleSysButtonPanel_Promotion);
                        Messenger.AddListener("MainViewSysButtonPanel.MessageHelp", HandleSysButtonPanel_Help);
                        Messenger.AddListener("MainViewSysButtonPanel.MessageSecurity", HandleSysButtonPanel_Security);
                        Messenger.AddListener("MainViewSysButtonPanel.MessageBag", HandleSysButtonPanel_Bag);
                        Messenger.AddListener("MainViewSysButtonPanel.MessageRefresh", HandleSysButtonPanel_Refresh);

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
                        // Each RemoveListener must match its AddListener by name and handler, or
                        // that handler stays live after the lobby is left.
                        Messenger.RemoveListener("MainViewSysButtonPanel.MessagePromotion", HandleSysButtonPanel_Promotion);
                        Messenger.RemoveListener("MainViewSysButtonPanel.MessageHelp", HandleSysButtonPanel_Help);
                        Messenger.RemoveListener("MainViewSysButtonPanel.MessageSecurity", HandleSysButtonPanel_Security);
                        Messenger.RemoveListener("MainViewSysButtonPanel.MessageBag", HandleSysButtonPanel_Bag);
                        Messenger.RemoveListener("MainViewSysButtonPanel.MessageRefresh", HandleSysButtonPanel_Refresh);

                        break;
                    }
            }
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                // Type 20 is matched but does nothing, so it ends the same way as any unlisted
                // type.
                case GameMsg.PLAYER_SINGLE_INFO_MSG:
                    {
                        break;
                    }
            }
        }

        private void HandleSysButtonPanel_Promotion()
        {
            if (debugEnable)
            {
                DEBUG.System("SysButtonPanelSystem.HandleSysButtonPanel_Promotion");
            }

            // Opens the promotion page in the default browser; no game state changes.
            Application.OpenURL("http://www.gameportal.example/spread.htm");
        }

        /// <summary>
        /// Only logs, and only when debugEnable is true.
        /// </summary>
        private void HandleSysButtonPanel_Help()
        {
            if (debugEnable)
            {
                DEBUG.System("SysButtonPanelSystem.HandleSysButtonPanel_Help");
            }
        }

        private void HandleSysButtonPanel_Security()
        {
            if (debugEnable)
            {
                DEBUG.System("SysButtonPanelSystem.HandleSysButtonPanel_Security");
            }

            // Panel 4097 is fetched and cast with as. A missing panel, or one that is not a
            // UILobbyView, gives null, and the next call throws.
            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
            uiLobbyView.OpenSecurityPanel();
        }

        private void HandleSysButtonPanel_Bag()
        {
            if (debugEnable)
            {
                DEBUG.System("SysButtonPanelSystem.HandleSysButtonPanel_Bag");
            }

            UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
            uiLobbyView.OpenBagPanel();
        }

        private void HandleSysButtonPanel_Refresh()
        {
            if (debugEnable)
            {
                DEBUG.System("SysButtonPanelSystem.HandleSysButtonPanel_Refresh");
            }

            // Refresh reuses message 1, the type the login panel sends, but with RefreshAuthen set
            // to true to mark it as a refresh. Before login, nothing is sent and only a log line
            // is written.
            if (GameData.Instance.UserLoginSucess)
            {
                Debug.Log("Refresh SendNetMessage RadiusMsg.RADIUS_USER_AUTHEN");

                GameData.Instance.RefreshAuthen = true;
                NetworkMgr.Instance.LobbyNetMgr.SendNetMessage(RadiusMsg.RADIUS_USER_AUTHEN);
            }
            else
            {
                Debug.Log("Refresh Do nothing.");
            }
        }
        
        /// <summary>
        /// Builds the same settings-file path as SetPanelSystem.WriteSettings, from the folder
        /// above dataPath plus Data/Config/Settings.ini, and logs it on every call.
        /// </summary>
        private void SaveSoundSet(int val)
        {
            string path = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/", System.StringComparison.Ordinal));
            path += "/Data/Config/Settings.ini";
            DEBUG.System("Settings.ini Path: " + path);
        }
    }
}
