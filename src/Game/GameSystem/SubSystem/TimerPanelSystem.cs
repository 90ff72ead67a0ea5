/*
 * Runs the round timer display from server notices plus a one-second tick in Update, keeping all
 * display state in TimerPanelData and raising OnTimerUpdateShow after changes. Mode 0 spins a
 * radar, mode 1 shows the betting countdown with a fill fraction, and mode 2 cycles LargeStatus
 * while the result is shown. Player single info resets everything and enables the tick. A table
 * notice with WithExtraInfo equal to 1 records the phase length and enters mode 1. A game result
 * enters mode 2 and, about a second later, calls GameShowPanelSystem.StartRun.
 */
namespace Game.GameSystem.SubSystem
{
	using System;
	using Game;
    using Game.Data;
    using static Game.Network.Message.GameMsg;
	using UnityEngine;

    /// <summary>
    /// 时间界面系统
    /// </summary>
    public class TimerPanelSystem : GameSystemBase
    {
        private float timer = 0;
        /// <summary>
        /// Length of the current betting phase, taken from TimeCount of the latest flagged table
        /// notice; it stays 0 until then, and every fill calculation checks it first to avoid
        /// dividing by zero.
        /// </summary>
        private float maxSecond = 0;

        /// <summary>
        /// Set by TimerPanelInit; the tick in Update does nothing before player single info has
        /// arrived.
        /// </summary>
        private bool inited = false;

        private bool debugEnable = false;

        /// <summary>
        /// One-shot delay flag, set by a game result and cleared by Update once it has called
        /// StartRun.
        /// </summary>
        private bool waitRun = false;
        private float waitRunTimer = 0;

        //Delegate
        public delegate void TimerUpdateShowEventHandler();
        public event TimerUpdateShowEventHandler OnTimerUpdateShow;
        public delegate void TimerTipMoveEventHandler(int type);
        public event TimerTipMoveEventHandler OnTimerTipMove;

        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                case (byte)ERecvMessage.MESSAGE_PLAYERBET_NOTICE:
                    HandlePlayerBetNotice();
                    break;
                case (byte)ERecvMessage.MESSAGE_BETTABLEINFO_NOTICE:
                    HandleBetTableInfoNotice();
                    break;
                case (byte)ERecvMessage.MESSAGE_GAMERESULT_NOTICE:
                    HandleGameResultNotice();
                    break;
                case (byte)ECommMessage.MESSAGE_PLAYER_SINGLEINFO:
                    HandlePlayerSingleInfo();
                    break;
                default:
                    break;
            }
        }

        private void HandlePlayerBetNotice()
        {
            if (debugEnable)
                DEBUG.System("TimerPanelSystem.HandlePlayerBetNotice");

            GameData gameData = GameData.Instance;
            PlayerBetNoticeDef playerBetNotices = gameData.PlayerBetNotices;

            // Rejected bets and slot indexes outside 0 to 11 leave the timer untouched.
            if (playerBetNotices.Error != 0)
                return;

            if (playerBetNotices.BetIndex < 0 || playerBetNotices.BetIndex > 11)
                return;

            gameData.TheGameStatus = (GameData.GameStatus)playerBetNotices.GameStatus;
            if (maxSecond > 0)
            {
                TimerPanelData timerPanelData = gameData.TimerPanelData;
                // Fill is the elapsed fraction: maxSecond 20 and TimeCount 15 give (20 - 15) / 20
                // = 0.25.
                timerPanelData.FillAmount = (maxSecond - playerBetNotices.TimeCount) / maxSecond;
            }

            OnTimerUpdateShow();
        }

        private void HandleBetTableInfoNotice()
        {
            if (debugEnable)
                DEBUG.System("TimerPanelSystem.HandleBetTableInfoNotice");

            GameData gameData = GameData.Instance;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            TimerPanelData timerPanelData = gameData.TimerPanelData;
            BetTableInfoNoticeDef betTableInfo = gameData.BetTableInfo;
            gameData.TheGameStatus = (GameData.GameStatus)betTableInfo.GameStatus;
            // Countdown, sounds and tips only run once waiting is over; the game status above is
            // updated either way.
            if (!gameData.WaitBegin)
            {
                timerPanelData.TimerNum = betTableInfo.TimeCount;

				// Plays the game background music at the moment TimerNum equals 28, and only when
				// HelpUserNum is 0.
				if (gameData.StartGameInfo.HelpUserNum == 0 && timerPanelData.TimerNum == 28)
                    SystemMgr.Instance.BgmSystem.PlayBgm(BgmSystem.BgmType.BGM_GAME, false);

                // With ten seconds left and BetPanelData.TotalBet still 0, the tip is moved in
                // with type 1.
                if (timerPanelData.TimerNum == 10 && gameData.BetPanelData.TotalBet == 0)
                    OnTimerTipMove(1);

                // Plays the sound on each of the last five counts, TimerNum 5 down to 1.
                if (timerPanelData.TimerNum > 0 && timerPanelData.TimerNum <= 5)
                    SystemMgr.Instance.AudioSystem.PlayAuto(AudioSystem.AudioType.A07);

                if (maxSecond > 0)
                    timerPanelData.FillAmount = (maxSecond - betTableInfo.TimeCount) / maxSecond;
            }

            // This block runs even while WaitBegin is set. maxSecond becomes the current
            // TimeCount, so the fill computed just below is always 0; for example, 20 gives (20 -
            // 20) / 20.
            if (gameData.BetTableInfo.WithExtraInfo == 1)
            {
                maxSecond = betTableInfo.TimeCount;
                if (maxSecond > 0)
                {
                    timerPanelData.FillAmount = (maxSecond - betTableInfo.TimeCount) / maxSecond;
                }
                SetTimerMode(TimerPanelData.TIMER_MODE.NUM);
                OnTimerTipMove(1);
            }

            OnTimerUpdateShow();
        }

        private void HandleGameResultNotice()
        {
            if (debugEnable)
                DEBUG.System("TimerPanelSystem.HandleGameResultNotice");

            GameData gameData = GameData.Instance;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            if (gameData.WaitBegin)
                return;

            // Marks the wait for the result and refreshes the bet buttons before the timer
            // switches to mode 2.
            gameData.TheGameStatus = GameData.GameStatus.GS_WAIT_RESULT;
            SystemMgr.Instance.BetPanelSystem.UpdateButtons();

            SetTimerMode(TimerPanelData.TIMER_MODE.LARGE);
            OnTimerTipMove(2);

            waitRun = true;
            waitRunTimer = Time.time;
        }

        private void HandlePlayerSingleInfo()
        {
            if (debugEnable)
                DEBUG.System("TimerPanelSystem.HandlePlayerSingleInfo");

            TimerPanelInit();
        }

		public override void Update()
		{
			base.Update();

            if (inited)
                TimerPanelUpdate();

            if (waitRun)
            {
                if (Time.time - waitRunTimer >= 1)
                {
                    SystemMgr.Instance.GameShowPanelSystem.StartRun();
                    waitRun = false;
                }
            }		
		}

        /// <summary>
        /// 设置计时器模式
        /// </summary>
        /// <param name="mode">计时器模式: 0:开牌之间,1:开牌之前,2:开牌</param>
        public void SetTimerMode(int mode)
        {
            if (debugEnable)
                DEBUG.System("TimerPanelSystem.SetTimerMode, " + mode);

            // Only modes 0, 1 and 2 exist; anything else is logged as an error and ignored.
            if (mode > 2 || mode < 0)
            {
                DEBUG.System("SetTimerMode: Error mode " + mode, LogType.Error);
                return;
            }

            GameData gameData = GameData.Instance;
            TimerPanelData timerPanelData = gameData.TimerPanelData;

            timerPanelData.TimerMode = mode;
            timerPanelData.RadarAngle = 0;
            timerPanelData.LargeStatus = 0;
            // Mode 1 keeps the FillAmount and TimerNum set by table notices, while the other modes
            // reset to a full fill and a zero count.
            if (timerPanelData.TimerMode == TimerPanelData.TIMER_MODE.NUM)
            {
            }
            else
            {
                timerPanelData.FillAmount = 1.0f;
                timerPanelData.TimerNum = 0;
            }

            OnTimerUpdateShow();

            // Restarting the tick clock delays the first animation step of the new mode by a
            // second.
            timer = Time.time;
        }

        private void TimerPanelInit()
        {
            GameData gameData = GameData.Instance;
            TimerPanelData timerPanelData = gameData.TimerPanelData;
            timerPanelData.TimerMode = TimerPanelData.TIMER_MODE.RADAR;
            timerPanelData.FillAmount = 1.0f;
            timerPanelData.RadarAngle = 0;
            timerPanelData.TimerNum = 0;
            timerPanelData.LargeStatus = 0;

            OnTimerUpdateShow();

            inited = true;

            timer = Time.time;
        }

        private void TimerPanelUpdate()
        {
            if (Time.time - timer >= 1)
            {
                GameData gameData = GameData.Instance;
                TimerPanelData timerPanelData = gameData.TimerPanelData;
                if (timerPanelData.TimerMode == TimerPanelData.TIMER_MODE.RADAR)
                {
                    // Advances 45 degrees per tick, so a full turn takes eight ticks and 360 wraps
                    // back to 0.
                    timerPanelData.RadarAngle += 45;
                    if (timerPanelData.RadarAngle >= 360)
                        timerPanelData.RadarAngle -= 360;

                    OnTimerUpdateShow();
                }
                else if (timerPanelData.TimerMode == TimerPanelData.TIMER_MODE.NUM)
                {
                    // 没有操作，让二十秒的计时动画不动
                }
                else if (timerPanelData.TimerMode == TimerPanelData.TIMER_MODE.LARGE)
                {
                    // LargeStatus cycles 0, 1, 2, 3, 0 and so on.
                    timerPanelData.LargeStatus++;
                    if (timerPanelData.LargeStatus > 3)
                        timerPanelData.LargeStatus = 0;

                    OnTimerUpdateShow();
                }

                timer = Time.time;
            }
        }
    }
}
