/*
 * Keeps the history panel's HistoryPanelData: the last ten results, newest first, and the room
 * type. The game server's table history comes with joining; a round's result joins the history
 * when the next round begins, so the run does not give it away. One result is shown as its
 * creature kind (0 to 9); several as 8 plus their count (10 to 18).
 */
using Game.Data;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 历史界面系统
    /// </summary>
    public class HistoryPanelSystem : GameSystemBase
    {
        /// <summary>
        /// The last result not shown yet, or -1.
        /// </summary>
        private int pending = -1;

        public delegate void HistoryUpdateShowEventHandler();
        public event HistoryUpdateShowEventHandler OnHistoryUpdateShow;

        protected override void HandleOnRecvData(byte cMsgType)
        {
            GameData gameData = GameData.Instance;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            HistoryPanelData historyPanelData = gameData.HistoryPanelData;
            switch (cMsgType)
            {
                case GameMsg.TABLE_HISTORY_INFO_MSG:
                    for (int i = 0; i < (int)ConstValue.HistoryCount; i++)
                        historyPanelData.Histories[i] = gameData.TableHistoryInfo.LastResult[i];
                    historyPanelData.RoomType = gameData.PlayerSingleInfo.RoomType;
                    pending = -1;
                    OnHistoryUpdateShow();
                    break;
                case GameMsg.GAME_RESULT_NOTICE_MSG:
                    GameMsg.GameResultNoticeDef result = gameData.GameResult;
                    pending = result.PrizeCount == 1 ? result.Result[0] : 8 + result.PrizeCount;
                    break;
                case GameMsg.BET_TABLE_INFO_NOTICE_MSG:
                    if (gameData.BetTableInfo.WithExtraInfo == 1 && pending >= 0)
                    {
                        System.Array.Copy(historyPanelData.Histories, 0, historyPanelData.Histories, 1, (int)ConstValue.HistoryCount - 1);
                        historyPanelData.Histories[0] = pending;
                        pending = -1;
                        OnHistoryUpdateShow();
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
