/*
 * Shows the round's result once the run has stopped. The payout is worked out when the result
 * arrives: each result's creature kind wins its own area and its half's area (10 for kinds 0-4,
 * 11 for 5-9), and pays the player's stakes there times the round's odds. The panel slides down,
 * reveals the results one by one with what each paid, then the total; after a moment it slides
 * away, the payout goes to the balance and the round's bonus plays. The areas won are marked on
 * the bet panel. A new round sends a panel still shown away at once.
 */
using UnityEngine;
using Game.Data;
using Game.Scene;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 游戏结果界面系统
    /// </summary>
    public class GameResultPanelSystem : GameSystemBase
    {
        private const float RevealTime = 0.25f;
        private const float HoldTime = 1.5f;

        private enum ResultStatus
        {
            RS_END,
            RS_MOVE_DOWN,
            RS_REVEAL,
            RS_HOLD,
            RS_MOVE_UP,
        }

        private ResultStatus resultStatus = ResultStatus.RS_END;
        private float timer = 0;

        public delegate void GameResultUpdateShowEventHandler();
        public event GameResultUpdateShowEventHandler OnGameResultUpdateShow;
        public delegate void GameResultMoveEventHandler(bool down);
        public event GameResultMoveEventHandler OnGameResultMove;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            if (sender.EnteringScene != ESCENE.GAME_SCENE)
                return;

            Messenger.AddListener("MainViewGameResultPanel.MESSAGE_MOVE_FINISHED", HandleMoveFinished);
            OnGameResultUpdateShow();
        }

        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            if (sender.LeavingScene == ESCENE.GAME_SCENE)
                Messenger.RemoveListener("MainViewGameResultPanel.MESSAGE_MOVE_FINISHED", HandleMoveFinished);
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            GameData gameData = GameData.Instance;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            switch (cMsgType)
            {
                case GameMsg.GAME_RESULT_NOTICE_MSG:
                    if (!gameData.WaitBegin)
                        HandleGameResultNotice();
                    break;
                case GameMsg.BET_TABLE_INFO_NOTICE_MSG:
                    if (gameData.BetTableInfo.WithExtraInfo == 1 && resultStatus != ResultStatus.RS_END && resultStatus != ResultStatus.RS_MOVE_UP)
                        MoveUp();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creature kind k wins area k and the area of its half of the board, 10 or 11.
        /// </summary>
        private static int[] Areas(int kind)
        {
            return new int[] { kind, 10 + kind / 5 };
        }

        private void HandleGameResultNotice()
        {
            GameData gameData = GameData.Instance;
            GameResultPanelData gameResultPanelData = gameData.GameResultPanelData;
            BetPanelData betPanelData = gameData.BetPanelData;
            GameMsg.GameResultNoticeDef result = gameData.GameResult;

            gameResultPanelData.IconCount = result.PrizeCount;
            gameResultPanelData.ResultScore = 0;
            for (int i = 0; i < result.PrizeCount; i++)
            {
                gameResultPanelData.Results[i] = result.Result[i];
                gameResultPanelData.Prizes[i] = 0;
                foreach (int area in Areas(result.Result[i]))
                    gameResultPanelData.Prizes[i] += betPanelData.Bets[area] * betPanelData.Prizes[area];
                gameResultPanelData.ResultsWin[i] = gameResultPanelData.Prizes[i] > 0;
                gameResultPanelData.ResultScore += gameResultPanelData.Prizes[i];
            }
        }

        /// <summary>
        /// Called when the run has stopped: marks the areas won and slides the panel down.
        /// </summary>
        public void ShowResult()
        {
            GameData gameData = GameData.Instance;
            GameResultPanelData gameResultPanelData = gameData.GameResultPanelData;
            BetPanelData betPanelData = gameData.BetPanelData;

            for (int i = 0; i < gameResultPanelData.IconCount; i++)
            {
                foreach (int area in Areas(gameResultPanelData.Results[i]))
                    betPanelData.BetWinFlag[area] = betPanelData.Bets[area] > 0 ? BetWinFlagType.Win : BetWinFlagType.Hit;
            }
            SystemMgr.Instance.BetPanelSystem.UpdateButtons();
            SystemMgr.Instance.BgmSystem.PlayBgm(gameResultPanelData.ResultScore > 0 ? BgmSystem.BgmType.BGM_RESULT_WIN : BgmSystem.BgmType.BGM_RESULT, false);

            gameResultPanelData.PanelShow = true;
            gameResultPanelData.ResultShow = true;
            gameResultPanelData.ScoreShow = false;
            gameResultPanelData.CurResult = 0;
            OnGameResultUpdateShow();

            resultStatus = ResultStatus.RS_MOVE_DOWN;
            OnGameResultMove(true);
        }

        public override void Update()
        {
            base.Update();

            GameData gameData = GameData.Instance;
            GameResultPanelData gameResultPanelData = gameData.GameResultPanelData;
            if (resultStatus == ResultStatus.RS_REVEAL && Time.time - timer >= RevealTime)
            {
                timer = Time.time;
                gameResultPanelData.CurResult++;
                if (gameResultPanelData.CurResult >= gameResultPanelData.IconCount)
                {
                    gameResultPanelData.ScoreShow = true;
                    resultStatus = ResultStatus.RS_HOLD;
                }
                OnGameResultUpdateShow();
            }
            else if (resultStatus == ResultStatus.RS_HOLD && Time.time - timer >= HoldTime)
            {
                MoveUp();
            }
        }

        private void MoveUp()
        {
            resultStatus = ResultStatus.RS_MOVE_UP;
            OnGameResultMove(false);
        }

        /// <summary>
        /// The view's slide has ended: down starts the reveal; up hides the panel and pays.
        /// </summary>
        private void HandleMoveFinished()
        {
            if (resultStatus == ResultStatus.RS_MOVE_DOWN)
            {
                resultStatus = ResultStatus.RS_REVEAL;
                timer = Time.time;
            }
            else if (resultStatus == ResultStatus.RS_MOVE_UP)
            {
                GameResultPanelData gameResultPanelData = GameData.Instance.GameResultPanelData;
                gameResultPanelData.PanelShow = false;
                OnGameResultUpdateShow();
                resultStatus = ResultStatus.RS_END;

                SystemMgr.Instance.UserInfoPanelSystem.AddRoomMoney(gameResultPanelData.ResultScore);
                SystemMgr.Instance.BonusPanelSystem.StartBonus();
            }
        }
    }
}
