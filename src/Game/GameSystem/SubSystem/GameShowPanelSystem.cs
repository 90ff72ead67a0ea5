/*
 * Runs the lights round the board's 28 cells to the round's results; cell c holds creature kind
 * c % 10. StartRun, which the timer calls about a second after the result, sets the pointer going
 * with a trail of six markers: for each result it runs TurnGap full laps, then on to the next cell
 * of the result's kind, where that creature lights up. Once every result is lit the board shows
 * them a moment, then the result panel takes over. A new round puts the lights out, and ends a run
 * it finds still going.
 */
using UnityEngine;
using Game.Data;
using Game.Scene;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 游戏表现界面系统
    /// </summary>
    public class GameShowPanelSystem : GameSystemBase
    {
        private const float StepTime = 0.04f;
        private const float HoldTime = 1.0f;

        private enum RunStatus
        {
            RS_NONE,
            RS_RUN,
            RS_HOLD,
        }

        private RunStatus runStatus = RunStatus.RS_NONE;
        private int resultIndex = 0;
        private int stepsLeft = 0;
        private float timer = 0;

        public delegate void GameShowUpdateShowEventHandler();
        public event GameShowUpdateShowEventHandler OnGameShowUpdateShow;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            if (sender.EnteringScene == ESCENE.GAME_SCENE)
                LightsOut();
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            GameData gameData = GameData.Instance;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            switch (cMsgType)
            {
                case GameMsg.PLAYER_SINGLE_INFO_MSG:
                    gameData.GameShowPanelData.FiveJokerPrize = gameData.PlayerSingleInfo.FiveJokerPrize;
                    OnGameShowUpdateShow();
                    break;
                case GameMsg.BET_TABLE_INFO_NOTICE_MSG:
                    if (gameData.BetTableInfo.WithExtraInfo == 1)
                    {
                        if (runStatus != RunStatus.RS_NONE)
                        {
                            runStatus = RunStatus.RS_NONE;
                            SystemMgr.Instance.GameResultPanelSystem.ShowResult();
                        }
                        LightsOut();
                    }
                    break;
                default:
                    break;
            }
        }

        public void StartRun()
        {
            GameShowPanelData gameShowPanelData = GameData.Instance.GameShowPanelData;
            for (int i = 0; i < gameShowPanelData.LightCreature.Length; i++)
                gameShowPanelData.LightCreature[i] = -1;
            gameShowPanelData.LightBgShow = false;
            gameShowPanelData.LightFrameShow = false;

            resultIndex = 0;
            stepsLeft = StepsTo(0);
            runStatus = RunStatus.RS_RUN;
            timer = Time.time;
            SystemMgr.Instance.BgmSystem.PlayBgm(BgmSystem.BgmType.BGM_RUN, true);
        }

        public override void Update()
        {
            base.Update();

            if (runStatus == RunStatus.RS_RUN && Time.time - timer >= StepTime)
            {
                timer = Time.time;
                Step();
            }
            else if (runStatus == RunStatus.RS_HOLD && Time.time - timer >= HoldTime)
            {
                runStatus = RunStatus.RS_NONE;
                SystemMgr.Instance.GameResultPanelSystem.ShowResult();
            }
        }

        /// <summary>
        /// Moves the pointer one cell on; on a result's cell its creature lights up.
        /// </summary>
        private void Step()
        {
            GameData gameData = GameData.Instance;
            GameShowPanelData gameShowPanelData = gameData.GameShowPanelData;
            GameMsg.GameResultNoticeDef result = gameData.GameResult;

            gameShowPanelData.PointerIndex = (gameShowPanelData.PointerIndex + 1) % (int)ConstValue.CellCount;
            for (int i = 0; i < gameShowPanelData.CellsSelectedIndex.Length; i++)
            {
                gameShowPanelData.CellsSelectedIndex[i] = (gameShowPanelData.PointerIndex - i + (int)ConstValue.CellCount) % (int)ConstValue.CellCount;
                gameShowPanelData.CellsSelectedShow[i] = true;
            }

            stepsLeft--;
            if (stepsLeft == 0)
            {
                gameShowPanelData.LightCreature[resultIndex] = result.Result[resultIndex];
                gameShowPanelData.LightBgShow = true;
                resultIndex++;
                if (resultIndex < result.PrizeCount)
                {
                    stepsLeft = StepsTo(resultIndex);
                }
                else
                {
                    gameShowPanelData.LightFrameShow = true;
                    runStatus = RunStatus.RS_HOLD;
                }
            }

            OnGameShowUpdateShow();
        }

        /// <summary>
        /// Steps from the pointer to result i: its laps, then the next cell of its kind.
        /// </summary>
        private int StepsTo(int i)
        {
            GameData gameData = GameData.Instance;
            GameMsg.GameResultNoticeDef result = gameData.GameResult;
            int pointer = gameData.GameShowPanelData.PointerIndex;
            int distance = 1;
            while (distance < (int)ConstValue.CellCount && (pointer + distance) % (int)ConstValue.CellCount % 10 != result.Result[i])
                distance++;
            return result.TurnGap[i] * (int)ConstValue.CellCount + distance;
        }

        /// <summary>
        /// Only the pointer's marker stays.
        /// </summary>
        private void LightsOut()
        {
            GameShowPanelData gameShowPanelData = GameData.Instance.GameShowPanelData;
            for (int i = 0; i < gameShowPanelData.CellsSelectedShow.Length; i++)
            {
                gameShowPanelData.CellsSelectedIndex[i] = gameShowPanelData.PointerIndex;
                gameShowPanelData.CellsSelectedShow[i] = i == 0;
            }
            for (int i = 0; i < gameShowPanelData.LightCreature.Length; i++)
                gameShowPanelData.LightCreature[i] = -1;
            gameShowPanelData.LightBgShow = false;
            gameShowPanelData.LightFrameShow = false;

            OnGameShowUpdateShow();
        }
    }
}
