/*
 * Keeps the settings panel state in GameData.SetPanelData and applies it. A received message type
 * 20 applies the stored quality level, opening the panel closes help, and confirming stores a
 * quality level plus sound and music volumes, applying the quality at once, writing them to
 * Settings.ini and handing the volumes to the sound (as entering the game scene does). Every
 * visibility or value change raises OnSetUpdateShow for the view. The lobby scene enter and leave
 * hooks do nothing here; at the table the title bar's settings button opens the panel, and while
 * it is shown its Timer counts the seconds down (OnSetTimer), the view confirming it at 0.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Scene;
using Game.Data;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    public class SetPanelSystem : GameSystemBase
    {
        private bool debugEnable = false;
        /// <summary>
        /// Time.time of the last countdown tick.
        /// </summary>
        private float timer = 0;

        public delegate void SetUpdateShowEventHandler();
        public event SetUpdateShowEventHandler OnSetUpdateShow;
        public event SetUpdateShowEventHandler OnSetTimer;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            ESCENE enterScene = sender.EnteringScene;
            switch (enterScene)
            {
                case ESCENE.LOBBY_SCENE:
                    {

                        break;
                    }
                case ESCENE.GAME_SCENE:
                    {
                        Messenger.AddListener("MainViewTitlePanel.MessageSetting", HandleSysButtonPanelSet);
                        Messenger.AddListener("MainViewSetPanel.MessageDefault", HandleSetPanelDefault);
                        Messenger<int, int, int>.AddListener("MainViewSetPanel.MessageOk", HandleSetPanelOk);
                        Messenger.AddListener("MainViewSetPanel.MessageClose", HandleSetPanelClose);
                        // The table's sound starts at the volumes LoadSettings read.
                        UpdateVolume();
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

                        break;
                    }
                case ESCENE.GAME_SCENE:
                    {
                        Messenger.RemoveListener("MainViewTitlePanel.MessageSetting", HandleSysButtonPanelSet);
                        Messenger.RemoveListener("MainViewSetPanel.MessageDefault", HandleSetPanelDefault);
                        Messenger<int, int, int>.RemoveListener("MainViewSetPanel.MessageOk", HandleSetPanelOk);
                        Messenger.RemoveListener("MainViewSetPanel.MessageClose", HandleSetPanelClose);
                        break;
                    }
            }
        }

        public override void Update()
        {
            base.Update();

            SetPanelData setPanelData = GameData.Instance.SetPanelData;
            if (setPanelData.PanelShow && Time.time - timer >= 1)
            {
                setPanelData.Timer--;
                timer = Time.time;
                OnSetTimer();
            }
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                case GameMsg.PLAYER_SINGLE_INFO_MSG:
                    {
                        HandlePlayerSingleInfo();
                        break;
                    }
            }
        }

        private void HandlePlayerSingleInfo()
        {
            if (debugEnable)
            {
                DEBUG.System("SetPanelSystem.HandlePlayerSingleInfo");
            }

            GameData gameData = GameData.Instance;
            SetPanelData setPanelData = gameData.SetPanelData;

            // Applies whatever Quality is already stored in SetPanelData, and leaves the stored
            // value unchanged.
            QualitySettings.SetQualityLevel(setPanelData.Quality);
        }

		private void HandleSysButtonPanelSet ()
		{
            if (debugEnable)
            {
                DEBUG.System("SetPanelSystem.HandleSysButtonPanelSet");
            }

            GameData gameData = GameData.Instance;
            SetPanelData setPanelData = gameData.SetPanelData;

            setPanelData.PanelShow = ! setPanelData.PanelShow;
            if (setPanelData.PanelShow == true)
            {
                // Opening settings hides help and stops its countdown, mirroring the help toggle,
                // which closes this panel.
                SystemMgr.Instance.HelpPanelSystem.HandleHelpPanelKnown();
                // The open panel confirms itself after 30 seconds.
                setPanelData.Timer = 30;
                timer = Time.time;
            }

            OnSetUpdateShow();
		}

        private void HandleSetPanelDefault ()
		{
            if (debugEnable)
            {
                DEBUG.System("SetPanelSystem.HandleSetPanelDefault");
            }

            // The defaults are quality 2, sound volume 80 and music volume 50. They go through the
            // normal confirm path, so they are stored, applied and announced the same way.
            HandleSetPanelOk(
                (int)QualityType.Medium,
                80,
                50);
		}

        private void HandleSetPanelOk (
            int quality, 
            int soundVolume, 
            int musicVolume)
		{
            if (debugEnable)
            {
                DEBUG.System("SetPanelSystem.HandleSetPanelOk");
            }

            GameData gameData = GameData.Instance;
            SetPanelData setPanelData = gameData.SetPanelData;

            setPanelData.PanelShow = false;
            
            // SetQualityLevel runs only when the level differs from the stored one. For example,
            // stored 2 with new 2 skips it, while stored 3 with new 2 switches to 2.
            if (quality != setPanelData.Quality)
            {
                setPanelData.Quality = quality;
                QualitySettings.SetQualityLevel(quality);
            }

            // Volumes are stored exactly as given, with no range check.
            setPanelData.SoundVolume = soundVolume;
            setPanelData.MusicVolume = musicVolume;

            OnSetUpdateShow();

            WriteSettings();
            UpdateVolume();
		}

        public void HandleSetPanelClose ()
		{
            if (debugEnable)
            {
                DEBUG.System("SetPanelSystem.HandleSetPanelClose");
            }

            GameData gameData = GameData.Instance;
            SetPanelData setPanelData = gameData.SetPanelData;

            setPanelData.PanelShow = false;

            OnSetUpdateShow();
		}

        /// <summary>
        /// Hands the sound switch and the stored volumes to the table's sound and music.
        /// </summary>
        private void UpdateVolume()
        {
            SystemMgr.Instance.AudioSystem.UpdateVolume();
            SystemMgr.Instance.BgmSystem.UpdateVolume();
        }

        private void WriteSettings ()
		{
			// Cuts dataPath at its last slash and appends the relative settings path. For example,
			// /game/App_Data becomes /game/Data/Config/Settings.ini.
			string fileName = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/",System.StringComparison.Ordinal));
			fileName += "/Data/Config/Settings.ini";
			DEBUG.System("Settings.ini Path: " + fileName);
            
            GameData gameData = GameData.Instance;
            SetPanelData setPanelData = gameData.SetPanelData;
            // Kept beside the server addresses in [Setting], where ServerSystem.LoadSettings reads
            // them at the next start.
            Dictionary<string, string> entries = new Dictionary<string, string>();
            entries["Quality"] = setPanelData.Quality.ToString();
            entries["SoundVolume"] = setPanelData.SoundVolume.ToString();
            entries["MusicVolume"] = setPanelData.MusicVolume.ToString();
            entries["SoundOn"] = gameData.SysButtonPanelData.SoundOn ? "1" : "0";
            AppInfo.Save(fileName, "Setting", entries);
		}
    }
}
