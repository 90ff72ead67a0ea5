/*
 * Registers title-bar button handlers with Messenger for each scene and removes the same delegates
 * when that scene is left, so each scene's additions and removals must stay matched. The handlers
 * act directly on process-wide state: the window through WinApi, volumes through MusicController
 * and NGUITools, saved settings in PlayerProfile.s_Settings, and the lobby panel from UIMgr. Its
 * static quit helpers serve other systems as message-box callbacks, as ServerSystem does with
 * QuitGame. Of received messages it reacts only to SC_PLAYER_SINGLE_INFO, and then only to trace
 * it.
 */
using System.Text;
using UnityEngine;
using System;
using System.Security.Cryptography;
using Game.Scene;
using Game.Data;
using Common;
using Helper;
using Game.Network.Message;
namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// Lobby title-bar handler. It turns title panel button messages into window, sound, link and
    /// quit actions while the lobby scene is active; at the table it only handles closing.
    /// </summary>
    public class TitlePanelSystem : GameSystemBase
    {
        /// <summary>
        /// When true, the handlers write DEBUG.System traces; it is false here.
        /// </summary>
        private bool debugEnable = false;
        /// <summary>
        /// Empty until the first screenshot, which looks up the desktop folder once and caches it
        /// for later captures.
        /// </summary>
        private string desktopPath = string.Empty;

        public TitlePanelSystem()
        {
        }

        //TitleUpdateShowEventHandler
        public event TitleUpdateShowEventHandler OnTitleUpdateShow;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            switch (sender.EnteringScene)
            {
                case ESCENE.LOBBY_SCENE:
                    // These nine registrations are removed with the same methods in
                    // HandleOnLeaveScene; adding a message here needs its removal there too.
                    Messenger.AddListener("MainViewTitlePanel.MessageClose", HandleTitlePanelClose);
                    Messenger.AddListener("MainViewTitlePanel.MessageMinimize", HandleTitlePanelMinimize);
                    Messenger.AddListener("MainViewTitlePanel.MessageRestore", HandleTitlePanelRestore);
                    Messenger.AddListener("MainViewTitlePanel.MessageOpenHomepage", HandleTitlePanelOpenHomepage);
                    Messenger.AddListener("MainViewTitlePanel.MessageSupport", HandleTitlePanelSupport);
                    Messenger.AddListener("MainViewTitlePanel.MessageSetting", HandleTitlePanelSetting);
                    Messenger.AddListener("MainViewTitlePanel.MessageScreenShot", HandleTitlePanelScreenShot);
                    Messenger.AddListener("MainViewTitlePanel.MessageSoundOn", HandleTitlePanelSoundOn);
                    Messenger.AddListener("MainViewTitlePanel.MessageSoundOff", HandleTitlePanelSoundOff);
                    break;
                case ESCENE.GAME_SCENE:
                    // At the table the title bar's close leaves the game; its settings button
                    // opens the table's own settings (SetPanelSystem).
                    Messenger.AddListener("MainViewTitlePanel.MessageClose", HandleTitlePanelClose);
                    break;
                default:
                    break;
            }
        }
        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            switch (sender.LeavingScene)
            {
                case ESCENE.LOBBY_SCENE:
                    Messenger.RemoveListener("MainViewTitlePanel.MessageClose", HandleTitlePanelClose);
                    Messenger.RemoveListener("MainViewTitlePanel.MessageMinimize", HandleTitlePanelMinimize);
                    Messenger.RemoveListener("MainViewTitlePanel.MessageRestore", HandleTitlePanelRestore);
                    Messenger.RemoveListener("MainViewTitlePanel.MessageOpenHomepage", HandleTitlePanelOpenHomepage);
                    Messenger.RemoveListener("MainViewTitlePanel.MessageSupport", HandleTitlePanelSupport);
                    Messenger.RemoveListener("MainViewTitlePanel.MessageSetting", HandleTitlePanelSetting);
                    Messenger.RemoveListener("MainViewTitlePanel.MessageScreenShot", HandleTitlePanelScreenShot);
                    Messenger.RemoveListener("MainViewTitlePanel.MessageSoundOn", HandleTitlePanelSoundOn);
                    Messenger.RemoveListener("MainViewTitlePanel.MessageSoundOff", HandleTitlePanelSoundOff);
                    break;
                case ESCENE.GAME_SCENE:
                    Messenger.RemoveListener("MainViewTitlePanel.MessageClose", HandleTitlePanelClose);
                    break;
                default:
                    break;
            }
        }
        //注意HandleOnRecvData 需要发送通知
        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                case SOCIALITY_GAMEMSG.SC_PLAYER_SINGLE_INFO:
                    HandlePlayerSingleInfo();
                    break;
                default:
                    break;
            }
        }

        private void HandlePlayerSingleInfo()
        {
            if (debugEnable)
            {
                DEBUG.System("TitlePanelSystem.HandlePlayerSingleInfo");
            }
        }

        private void HandleTitlePanelClose()
        {
            if (debugEnable)
            {
                DEBUG.System("TitlePanelSystem.HandleTitlePanelClose");
            }

            // Once the lobby login has succeeded, closing asks for confirmation through the lobby
            // view; before that, it quits at once through SendLeaveGameReq.
            if (GameData.Instance.UserLoginSucess)
            {
                UILobbyView lobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
                lobbyView.OpenQuitLobbyDialog();
            }
            else
            {
                SendLeaveGameReq();
            }
        }

        private void HandleTitlePanelMinimize()
        {
            // Minimizes this process's own window with a WM_SYSCOMMAND/SC_MINIMIZE message, then
            // mutes music; HandleTitlePanelRestore turns the music back up.
            IntPtr handle = WinApi.GetCurrentWindowHandle();
            WinApi.SendMessage(handle, WinApi.WM_SYSCOMMAND, WinApi.SC_MINIMIZE, 0);
            MusicController.GetInstance().SetVolume_Music(0.0f);
        }

        private void HandleTitlePanelRestore()
        {
            if (PlayerProfile.s_Settings.SoundOn == true)
            {
                // Volumes are stored on a 0–100 scale and scaled by 0.01, so a MusicVolume of 80
                // gives 0.8. Music stays muted when SoundOn is false.
                MusicController.GetInstance().SetVolume_Music(((float)PlayerProfile.s_Settings.MusicVolume) * 0.01f);
            }
            
            if (GameData.Instance.UserLoginSucess)
            {
                //重发刷新拉取权限包
                GameData.Instance.RefreshAuthen = true;
                // The RefreshAuthen flag is set before the request is sent, so it is already true
                // when any reply arrives.
                NetworkMgr.Instance.LobbyNetMgr.SendNetMessage(LOBBYMSG.CL_WEBRADIUS_USER_AUTHEN_REQ);
            }
        }

        private void HandleTitlePanelOpenHomepage()
        {
            // Opens the homepage in the system browser through Application.OpenURL.
            Application.OpenURL("http://www.homepage.example/");
        }

        private void HandleTitlePanelSupport()
        {
            // Opens the support contact page in the system browser.
            Application.OpenURL("http://wpa.qq.com/msgrd?v=3&uin=10000&site=qq&menu=yes");
        }

        private void HandleTitlePanelSetting()
        {
            UILobbyView lobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
            lobbyView.OpenSettingPanel();
        }

        private void HandleTitlePanelScreenShot()
        {
            if (desktopPath == string.Empty)
            {
                byte[] pathBuffer = new byte[260];

                // The wide-character call writes UTF-16 text into the byte buffer. Decoding with
                // "Unicode" (UTF-16 little-endian) covers the whole buffer, so the text still
                // carries the buffer's trailing zero characters when StringUtil.ByteArray2Str is
                // applied.
                WinApi.SHGetSpecialFolderPathW(IntPtr.Zero, pathBuffer, WinApi.CSIDL_DESKTOPDIRECTORY, 0);
                string pathText = System.Text.Encoding.GetEncoding("Unicode").GetString(pathBuffer);
                desktopPath = StringUtil.ByteArray2Str(pathText);
                DEBUG.System("desktopPath=" + desktopPath);
            }
            // The name is month, day, hour, minute and second at two digits each, plus
            // milliseconds at three. For example, 3 March 09:05:07.042 gives "0303090507042.jpg".
            string strFileName = string.Format("{0:D2}",DateTime.Now.Month);
            strFileName += string.Format("{0:D2}",DateTime.Now.Day);
            strFileName += string.Format("{0:D2}",DateTime.Now.Hour);
            strFileName += string.Format("{0:D2}",DateTime.Now.Minute);
            strFileName += string.Format("{0:D2}",DateTime.Now.Second);
            strFileName += string.Format("{0:D3}",DateTime.Now.Millisecond);
            // Joins with a backslash, the Windows separator that matches the desktop path returned
            // by the shell call.
            string strFilePath = desktopPath + @"\" + strFileName + ".jpg";

            DEBUG.System("strFilePath=" + strFilePath);
            Application.CaptureScreenshot(strFilePath);
        }

        private void HandleTitlePanelSoundOn()
        {
            // The SoundOn message leads here and switches effects off: the flag becomes false and
            // SFX volume goes to 0, then the profile is saved and the setting panel reapplies it.
            PlayerProfile.s_Settings.SoundOn = false;
            MusicController.GetInstance().SetVolume_SFX(0.0f);
            PlayerProfile.Save();
            MainViewSettingPanel.ApplySetting();
        }

        private void HandleTitlePanelSoundOff()
        {
            // The SoundOff message switches effects on. Both NGUI's volume and the SFX volume come
            // from the 0–100 SoundVolume scaled by 0.01, so 50 gives 0.5.
            PlayerProfile.s_Settings.SoundOn = true;
            NGUITools.soundVolume = PlayerProfile.s_Settings.SoundVolume * 0.01f;
            MusicController.GetInstance().SetVolume_SFX(((float)PlayerProfile.s_Settings.SoundVolume) * 0.01f);
            PlayerProfile.Save();
            MainViewSettingPanel.ApplySetting();
        }

        public static void SendLeaveGameReq()
        {
            // Logs and then quits through QuitApp.
            DEBUG.System("TitlePanelSystem.SendLeaveGameReq");
            QuitApp();
        }

        /// <summary>
        /// Quits the program; message boxes that end the player's stay call it on close.
        /// </summary>
        public static void QuitGame()
        {
            QuitApp();
        }

        public static void QuitApp()
        {
            // Application.Quit ends a built player; in the Unity editor it has no effect.
            Application.Quit();
        }

        //delegate groups
        public delegate void TitleUpdateShowEventHandler();
    }
}
