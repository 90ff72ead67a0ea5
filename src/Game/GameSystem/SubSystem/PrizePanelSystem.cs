/*
 * Opens and closes a prize panel by flipping PrizePanelData.PanelShow in the shared GameData, and
 * raises OnPrizeUpdateShow after every change so the view can redraw from that data. A button
 * message toggles the panel. Opening it starts a 30-step countdown, ticked about once a second
 * from Update, and also closes the set and help panels. The panel closes when the acknowledgment
 * message arrives or when the countdown reaches zero. Message listeners exist only while the game
 * scene is active.
 */
namespace Game.GameSystem.SubSystem
{
	using System;
	using Game;
    using Game.Data;
    using Game.Scene;
	using UnityEngine;

    /// <summary>
    /// 排行界面系统
    /// </summary>
    public class PrizePanelSystem : GameSystemBase
    {
        private enum PrizeStatus
        {
            PS_BEGIN,
            PS_END,
        }

        /// <summary>
        /// Time.time of the last countdown tick. It is not reset when the panel opens, so the first
        /// decrement comes on the first frame at least one second after the previous tick.
        /// </summary>
        private float timer = 0;
        /// <summary>
        /// Starts at PS_END so Update does nothing until the panel is first opened.
        /// </summary>
        private PrizeStatus prizeStatus = PrizeStatus.PS_END;

        private bool debugEnable = false;

        //Delegate
        public delegate void PrizeUpdateShowEventHandler();
        public event PrizeUpdateShowEventHandler OnPrizeUpdateShow;

        protected override void HandleOnEnterScene(Game.Scene.SceneManager sender)
        {
            ESCENE enterScene = sender.EnteringScene;
            if (enterScene != ESCENE.GAME_SCENE)
                return;

            // Registered on entering the game scene and removed with the same handlers on leaving
            // it, so the two lists must stay in step.
            Messenger.AddListener("MainViewSysButtonPanel.MessagePrize", HandleSysButtonPanelPrize);
			Messenger.AddListener("MainViewPrizePanel.MessageKnown", HandlePrizePanelKnown);
        }

        protected override void HandleOnLeaveScene(Game.Scene.SceneManager sender)
        {
            ESCENE leaveScene = sender.LeavingScene;
            if (leaveScene != ESCENE.GAME_SCENE)
                return;

            Messenger.RemoveListener("MainViewSysButtonPanel.MessagePrize", HandleSysButtonPanelPrize);
			Messenger.RemoveListener("MainViewPrizePanel.MessageKnown", HandlePrizePanelKnown);
        }

		public override void Update()
		{
			base.Update();

            PrizePanelUpdate();		
		}

        private void HandleSysButtonPanelPrize()
        {
            if (debugEnable)
                DEBUG.System("PrizPanelSystem.HandleSysButtonPanelPrize");

            GameData gameData = GameData.Instance;
            PrizePanelData prizePanelData = gameData.PrizePanelData;

            // Closing through this toggle leaves prizeStatus as it was, so a running countdown
            // keeps ticking and raising OnPrizeUpdateShow until it reaches zero.
            prizePanelData.PanelShow = !prizePanelData.PanelShow;
            if (prizePanelData.PanelShow)
            {
                prizePanelData.Timer = 30;
                prizeStatus = PrizeStatus.PS_BEGIN;

                SystemMgr.Instance.SetPanelSystem.HandleSetPanelClose();
                SystemMgr.Instance.HelpPanelSystem.HandleHelpPanelKnown();
            }

            OnPrizeUpdateShow();
        }

        public void HandlePrizePanelKnown()
        {
            if (debugEnable)
                DEBUG.System("PrizPanelSystem.HandlePrizePanelKnown");

            GameData gameData = GameData.Instance;
            PrizePanelData prizePanelData = gameData.PrizePanelData;

            prizePanelData.PanelShow = false;

            OnPrizeUpdateShow();

            prizeStatus = PrizeStatus.PS_END;
        }

        private void PrizePanelUpdate()
        {
            switch (prizeStatus)
            {
                case PrizeStatus.PS_BEGIN:
                    // Example: a Timer set to 30 reaches 0 after 30 ticks, roughly 30 seconds,
                    // then hides the panel and stops.
                    if (Time.time - timer >= 1)
                    {
                        GameData gameData = GameData.Instance;
                        PrizePanelData prizePanelData = gameData.PrizePanelData;

                        prizePanelData.Timer--;
                        if (prizePanelData.Timer <= 0)
                        {
                            prizePanelData.PanelShow = false;
                            prizeStatus = PrizeStatus.PS_END;
                        }

                        OnPrizeUpdateShow();

                        timer = Time.time;
                    }
                    break;
                case PrizeStatus.PS_END:
                    break;
                default:
                    break;
            }
        }
    }
}
