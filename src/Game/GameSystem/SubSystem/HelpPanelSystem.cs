/*
 * Runs a nine-tick auto-close countdown for the help panel, keeping its visible flag and ticks
 * left in GameData.HelpPanelData. Toggling the panel on sets the count to 9, starts counting and
 * closes the settings panel. Update runs every frame and takes one off the count once at least a
 * second has passed since the last tick, hiding the panel at zero. Each change raises
 * OnHelpUpdateShow so the view can redraw. At the table the system buttons' help toggles it.
 */
using UnityEngine;
using Game.Scene;
using Game.Data;

namespace Game.GameSystem.SubSystem
{
    public class HelpPanelSystem : GameSystemBase
    {
        enum HelpStatus
        {
            HS_BEGIN,
            HS_END,
        }

        /// <summary>
        /// Time.time of the last tick. It starts at 0 and is not reset when counting begins, so the
        /// first tick can come at once rather than a second later.
        /// </summary>
        private float timer = 0.0f;
        private bool debugEnable = false;
        private HelpStatus helpStatus = HelpStatus.HS_END;

        public delegate void HelpUpdateShowEventHandler();
        public event HelpUpdateShowEventHandler OnHelpUpdateShow;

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
                        Messenger.AddListener("MainViewSysButtonPanel.MessageHelp", HandleSysButtonPanelHelp);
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
                        Messenger.RemoveListener("MainViewSysButtonPanel.MessageHelp", HandleSysButtonPanelHelp);
                        break;
                    }
            }
        }

        public override void Update()
        {
            base.Update();

            HelpPanelUpdate();
        }

        private void HandleSysButtonPanelHelp ()
		{
            if (debugEnable)
            {
                DEBUG.System("HelpPanelSystem.HandleSysButtonPanelHelp");
            }

            GameData gameData = GameData.Instance;
            HelpPanelData helpPanelData = gameData.HelpPanelData;

            helpPanelData.PanelShow = ! helpPanelData.PanelShow;
            if (helpPanelData.PanelShow == true)
            {
                helpPanelData.Timer = 9;
                this.helpStatus = HelpStatus.HS_BEGIN;

                // Opening help closes the settings panel, and opening settings calls
                // HandleHelpPanelKnown, so at most one of the two is shown.
                SystemMgr.Instance.SetPanelSystem.HandleSetPanelClose();
            }

            OnHelpUpdateShow();
		}

        public void HandleHelpPanelKnown()
        {
            if (debugEnable)
            {
                DEBUG.System("HelpPanelSystem.HandleHelpPanelKnown");
            }

            GameData gameData = GameData.Instance;
            HelpPanelData helpPanelData = gameData.HelpPanelData;

            helpPanelData.PanelShow = false;
            OnHelpUpdateShow();
            this.helpStatus = HelpStatus.HS_END;

        }

		private void HelpPanelUpdate()
		{
            if (HelpStatus.HS_BEGIN == helpStatus)
            {
                // At most one tick per frame. Starting from 9, the panel hides after nine ticks,
                // the last about eight seconds after the first.
                if ((Time.time - this.timer) >= 1)
                {
                    GameData gameData = GameData.Instance;
                    HelpPanelData helpPanelData = gameData.HelpPanelData;

                    helpPanelData.Timer--;
                    if (helpPanelData.Timer <= 0)
                    {
                        helpPanelData.PanelShow = false;
                        this.helpStatus = HelpStatus.HS_END;
                    }

                    OnHelpUpdateShow();

                    timer = Time.time;
                }
            }
            else if (HelpStatus.HS_END == helpStatus)
            {
            }
		}
    }
}
