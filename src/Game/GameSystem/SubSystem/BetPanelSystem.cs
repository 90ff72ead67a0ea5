/*
 * Keeps the bet panel's BetPanelData: the player's stakes on the twelve areas, the odds and chips,
 * and what can be clicked. The panel's clicks become requests to the game server (PLAYER_BET_REQ,
 * CON_OR_CANCEL_BET_REQ); its answers change the stakes and the balance. A new round clears the
 * stakes, takes the round's odds and, with auto bet on, places last round's stakes again; a result
 * keeps the round's stakes for continue. The chips are the room type's row of BasePoints.
 */
using UnityEngine;
using Game.Data;
using Game.Scene;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 下注界面系统
    /// </summary>
    public class BetPanelSystem : GameSystemBase
    {
        public delegate void BetUpdateShowEventHandler();
        public event BetUpdateShowEventHandler OnBetUpdateShow;

        /// <summary>
        /// Time.time of the last blink of the won areas' markers.
        /// </summary>
        private float blinkTimer = 0;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            if (sender.EnteringScene != ESCENE.GAME_SCENE)
                return;

            Messenger<int>.AddListener("MainViewBetPanel.MessageBet", HandleBet);
            Messenger<int>.AddListener("MainViewBetPanel.MessageCancelBet", HandleCancelBet);
            Messenger.AddListener("MainViewBetPanel.MessageCancel", HandleCancel);
            Messenger.AddListener("MainViewBetPanel.MessageContinue", HandleContinue);
            Messenger.AddListener("MainViewBetPanel.MessageAuto", HandleAuto);
            Messenger.AddListener("MainViewBetPanel.MessageCancelAuto", HandleCancelAuto);
            Messenger<int>.AddListener("MainViewBetPanel.MessageCoin", HandleCoin);
            UpdateButtons();
        }

        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            if (sender.LeavingScene != ESCENE.GAME_SCENE)
                return;

            Messenger<int>.RemoveListener("MainViewBetPanel.MessageBet", HandleBet);
            Messenger<int>.RemoveListener("MainViewBetPanel.MessageCancelBet", HandleCancelBet);
            Messenger.RemoveListener("MainViewBetPanel.MessageCancel", HandleCancel);
            Messenger.RemoveListener("MainViewBetPanel.MessageContinue", HandleContinue);
            Messenger.RemoveListener("MainViewBetPanel.MessageAuto", HandleAuto);
            Messenger.RemoveListener("MainViewBetPanel.MessageCancelAuto", HandleCancelAuto);
            Messenger<int>.RemoveListener("MainViewBetPanel.MessageCoin", HandleCoin);
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            GameData gameData = GameData.Instance;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            switch (cMsgType)
            {
                case GameMsg.PLAYER_SINGLE_INFO_MSG:
                    HandlePlayerSingleInfo();
                    break;
                case GameMsg.BET_TABLE_INFO_NOTICE_MSG:
                    if (gameData.BetTableInfo.WithExtraInfo == 1 && !gameData.WaitBegin)
                        HandleNewRound();
                    break;
                case GameMsg.PLAYER_BET_NOTICE_MSG:
                    HandlePlayerBetNotice();
                    break;
                case GameMsg.CON_OR_CANCEL_BET_RES:
                    HandleConOrCancelRes();
                    break;
                case GameMsg.GAME_RESULT_NOTICE_MSG:
                    HandleGameResultNotice();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Blinks the markers of the areas the player won.
        /// </summary>
        public override void Update()
        {
            base.Update();

            BetPanelData betPanelData = GameData.Instance.BetPanelData;
            if (System.Array.IndexOf(betPanelData.BetWinFlag, BetWinFlagType.Win) >= 0 && Time.time - blinkTimer >= 0.5f)
            {
                betPanelData.BetWinFlagShow = !betPanelData.BetWinFlagShow;
                blinkTimer = Time.time;
                UpdateButtons();
            }
        }

        /// <summary>
        /// Works out what can be clicked, then redraws the panel. Areas take bets while the round
        /// is betting, the player is not waiting and the balance covers the chip; cancel needs a
        /// stake, continue last round's stakes and no stake yet; auto needs either.
        /// </summary>
        public void UpdateButtons()
        {
            GameData gameData = GameData.Instance;
            BetPanelData betPanelData = gameData.BetPanelData;
            bool betting = gameData.MyPlayerNode != null && !gameData.WaitBegin && gameData.NeedQuit != 100
                && gameData.TheGameStatus == GameData.GameStatus.GS_BET;
            int money = SystemMgr.Instance.UserInfoPanelSystem.RoomMoney();

            for (int i = 0; i < (int)ConstValue.BetGroupCount; i++)
                betPanelData.BetEnable[i] = betting && money >= betPanelData.NowBasePoint;
            betPanelData.CancelEnable = betting && betPanelData.TotalBet > 0;
            betPanelData.ContinueEnable = betting && betPanelData.TotalBet == 0 && betPanelData.LastTotalBet > 0
                && money >= betPanelData.LastTotalBet;
            betPanelData.AutoEnable = betting && (betPanelData.TotalBet > 0 || betPanelData.LastTotalBet > 0);

            if (OnBetUpdateShow != null)
                OnBetUpdateShow();
        }

        private void HandleBet(int index)
        {
            GameData gameData = GameData.Instance;
            if (!gameData.BetPanelData.BetEnable[index])
                return;

            gameData.PlayerBetReq.BetIndex = index;
            gameData.PlayerBetReq.BetNum = gameData.BetPanelData.NowBasePoint;
            NetworkMgr.Instance.GameNetMgr.SendNetMessage(GameMsg.PLAYER_BET_REQ_MSG);
        }

        private void HandleCancelBet(int index)
        {
            if (GameData.Instance.BetPanelData.CancelEnable)
                SendConOrCancel(GameMsg.COC_CANCEL, index);
        }

        private void HandleCancel()
        {
            if (GameData.Instance.BetPanelData.CancelEnable)
                SendConOrCancel(GameMsg.COC_CANCEL, -1);
        }

        private void HandleContinue()
        {
            if (GameData.Instance.BetPanelData.ContinueEnable)
                SendConOrCancel(GameMsg.COC_CONTINUE, 0);
        }

        /// <summary>
        /// Auto bet places last round's stakes at once when it can, then at each new round.
        /// </summary>
        private void HandleAuto()
        {
            BetPanelData betPanelData = GameData.Instance.BetPanelData;
            if (!betPanelData.AutoEnable)
                return;

            betPanelData.AutoBet = true;
            HandleContinue();
            UpdateButtons();
        }

        private void HandleCancelAuto()
        {
            GameData.Instance.BetPanelData.AutoBet = false;
            UpdateButtons();
        }

        private void HandleCoin(int coin)
        {
            GameData.Instance.BetPanelData.CoinSelected = coin;
            UpdateButtons();
        }

        private void SendConOrCancel(sbyte reqType, int index)
        {
            GameData gameData = GameData.Instance;
            gameData.ConOrCancelReq.ReqType = reqType;
            gameData.ConOrCancelReq.CancleIndex = index;
            NetworkMgr.Instance.GameNetMgr.SendNetMessage(GameMsg.CON_OR_CANCEL_BET_REQ);
        }

        /// <summary>
        /// The room type (PlayerSingleInfo.RoomType) picks the row of chips.
        /// </summary>
        private void HandlePlayerSingleInfo()
        {
            BetPanelData betPanelData = GameData.Instance.BetPanelData;
            int roomType = GameData.Instance.PlayerSingleInfo.RoomType;
            for (int i = 0; i < betPanelData.BasePoint.Length; i++)
                betPanelData.BasePoint[i] = betPanelData.BasePoints[roomType, i];
            UpdateButtons();
        }

        private void HandleNewRound()
        {
            GameData gameData = GameData.Instance;
            BetPanelData betPanelData = gameData.BetPanelData;
            for (int i = 0; i < (int)ConstValue.BetGroupCount; i++)
            {
                betPanelData.Bets[i] = 0;
                betPanelData.BetWinFlag[i] = BetWinFlagType.None;
                betPanelData.Prizes[i] = gameData.StartGameInfo.CurPrizeTable[i];
            }
            betPanelData.TotalBet = 0;
            betPanelData.BetWinFlagShow = false;
            UpdateButtons();

            if (betPanelData.AutoBet)
                HandleContinue();
        }

        /// <summary>
        /// The server's answer to the player's own bet: an accepted one adds the stake.
        /// </summary>
        private void HandlePlayerBetNotice()
        {
            GameData gameData = GameData.Instance;
            GameMsg.PlayerBetNoticeDef notice = gameData.PlayerBetNotices;
            if (notice.Error != 0 || notice.BetIndex < 0 || notice.BetIndex >= (int)ConstValue.BetGroupCount)
                return;

            gameData.BetPanelData.Bets[notice.BetIndex] += notice.BetNum;
            gameData.BetPanelData.TotalBet += notice.BetNum;
            SystemMgr.Instance.UserInfoPanelSystem.AddRoomMoney(-notice.BetNum);
            UpdateButtons();
        }

        /// <summary>
        /// Continue places last round's stakes; cancel takes back one area's stake (or all, -1).
        /// </summary>
        private void HandleConOrCancelRes()
        {
            GameData gameData = GameData.Instance;
            BetPanelData betPanelData = gameData.BetPanelData;
            GameMsg.ConOrCancelResDef res = gameData.ConOrCancelRes;
            if (res.Error != 0)
                return;

            int change = 0;
            for (int i = 0; i < (int)ConstValue.BetGroupCount; i++)
            {
                if (res.ReqType == GameMsg.COC_CONTINUE)
                {
                    betPanelData.Bets[i] = betPanelData.LastBets[i];
                    change -= betPanelData.LastBets[i];
                }
                else if (res.CancleIndex == -1 || res.CancleIndex == i)
                {
                    change += betPanelData.Bets[i];
                    betPanelData.Bets[i] = 0;
                }
            }
            betPanelData.TotalBet -= change;
            SystemMgr.Instance.UserInfoPanelSystem.AddRoomMoney(change);
            UpdateButtons();
        }

        /// <summary>
        /// A round with stakes becomes the one continue and auto bet place again.
        /// </summary>
        private void HandleGameResultNotice()
        {
            GameData gameData = GameData.Instance;
            BetPanelData betPanelData = gameData.BetPanelData;
            if (gameData.WaitBegin || betPanelData.TotalBet == 0)
                return;

            betPanelData.Bets.CopyTo(betPanelData.LastBets, 0);
            betPanelData.LastTotalBet = betPanelData.TotalBet;
        }
    }
}
