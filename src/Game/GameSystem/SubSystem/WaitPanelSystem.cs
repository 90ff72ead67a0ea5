/*
 * Shows a waiting panel with animated dots from the time player single info arrives until a table
 * notice with WithExtraInfo equal to 1 comes while the panel is still. That notice asks the view
 * to move the panel up, clears GameData.WaitBegin and refreshes the bet buttons. The panel is
 * hidden only when the view reports that the move has finished. Status runs WS_BEGIN, WS_STILL,
 * WS_MOVE_UP, WS_END, and OnWaitUpdateShow is raised after each data change.
 */
namespace Game.GameSystem.SubSystem
{
	using System;
	using Game;
    using Game.Data;
    using Game.Scene;
	using UnityEngine;

    /// <summary>
    /// 等待界面系统
    /// </summary>
    public class WaitPanelSystem : GameSystemBase
    {
        private enum WaitStatus
        {
            WS_BEGIN,
            WS_STILL,
            WS_MOVE_UP,
            WS_END,
        }

        private float timer = 0;
        /// <summary>
        /// Starts at WS_END, so neither the dot animation nor the start notice does anything before
        /// WaitPanelInit.
        /// </summary>
        private WaitStatus waitStatus = WaitStatus.WS_END;

        private bool debugEnable = false;

        //Delegate
        public delegate void WaitUpdateShowEventHandler();
        public event WaitUpdateShowEventHandler OnWaitUpdateShow;
        public delegate void WaitMoveEventHandler(bool down);
        public event WaitMoveEventHandler OnWaitMove;

        protected override void HandleOnEnterScene(Game.Scene.SceneManager sender)
        {
            ESCENE enterScene = sender.EnteringScene;
            if (enterScene != ESCENE.GAME_SCENE)
                return;

            // The view sends this message when its move animation ends; it is only acted on in
            // WS_MOVE_UP.
            Messenger.AddListener("MainViewWaitPanel.MESSAGE_MOVE_FINISHED", HandleWaitPanelMoveFinished);
        }

        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            ESCENE leaveScene = sender.LeavingScene;
            if (leaveScene != ESCENE.GAME_SCENE)
                return;

            Messenger.RemoveListener("MainViewWaitPanel.MESSAGE_MOVE_FINISHED", HandleWaitPanelMoveFinished);
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                case (byte)ERecvMessage.MESSAGE_BETTABLEINFO_NOTICE:
                    HandleBetTableInfoNotice();
                    break;
                case (byte)ECommMessage.MESSAGE_PLAYER_SINGLEINFO:
                    HandlePlayerSingleInfo();
                    break;
                default:
                    break;
            }
        }

        private void HandleBetTableInfoNotice()
        {
            if (debugEnable)
                DEBUG.System("WaitPanelSystem.HandleBetTableInfoNotice");

			GameData gameData = GameData.Instance;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            // Only acts in WS_STILL, so a flagged notice is ignored if it arrives in WS_BEGIN
            // before the next Update, or after the panel has started leaving.
            if (gameData.BetTableInfo.WithExtraInfo == 1 && waitStatus == WaitStatus.WS_STILL)
            {
                // Passes down as false to start the upward move.
                OnWaitMove(false);
                waitStatus = WaitStatus.WS_MOVE_UP;
                // Clearing WaitBegin lets TableBetPanelSystem and TimerPanelSystem start handling
                // table notices fully.
                gameData.WaitBegin = false;

                SystemMgr.Instance.BetPanelSystem.UpdateButtons();
            }
        }

        private void HandlePlayerSingleInfo()
        {
            if (debugEnable)
                DEBUG.System("WaitPanelSystem.HandlePlayerSingleInfo");

            WaitPanelInit();
        }

		public override void Update()
		{
			base.Update();

            WaitPanelUpdate();		
		}

        private void HandleWaitPanelMoveFinished()
        {
            if (debugEnable)
                DEBUG.System("WaitPanelSystem.HandleWaitPanelMoveFinished, " + waitStatus);

            if (waitStatus == WaitStatus.WS_MOVE_UP)
            {
                GameData gameData = GameData.Instance;
                WaitPanelData waitPanelData = gameData.WaitPanelData;

                // Hides the panel and resets the dots so a later WaitPanelInit starts from zero.
                waitPanelData.PanelShow = false;
                waitPanelData.DotNum = 0;

                OnWaitUpdateShow();

                waitStatus = WaitStatus.WS_END;
            }
        }

        private void WaitPanelInit()
        {
            GameData gameData = GameData.Instance;
            WaitPanelData waitPanelData = gameData.WaitPanelData;
            waitPanelData.PanelShow = true;
            waitPanelData.DotNum = 0;

            OnWaitUpdateShow();

            // WS_BEGIN lasts a single Update before becoming WS_STILL.
            waitStatus = WaitStatus.WS_BEGIN;

            timer = Time.time;
        }

        private void WaitPanelUpdate()
        {
            switch (waitStatus)
            {
                case WaitStatus.WS_BEGIN:
                    waitStatus = WaitStatus.WS_STILL;
                    break;
                case WaitStatus.WS_STILL:

                    // Needs strictly more than a second since the last dot step.
                    if (Time.time - timer > 1)
                    {
                        GameData gameData = GameData.Instance;
                        WaitPanelData waitPanelData = gameData.WaitPanelData;
                        waitPanelData.DotNum++;
                        // DotNum cycles 0, 1, 2, 3, 0, and a negative value is also reset to 0.
                        if (waitPanelData.DotNum < 0 || waitPanelData.DotNum > 3)
                            waitPanelData.DotNum = 0;

                        OnWaitUpdateShow();

                        timer = Time.time;
                    }

                    break;
                default:
                    break;
            }
        }
    }
}
