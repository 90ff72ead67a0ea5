/*
 * Mirrors the table's twelve per-slot bet totals into TableBetPanelData and raises
 * OnTableBetUpdateShow so the table view can redraw, while a game result only triggers the redraw.
 * Both handlers do nothing when there is no local player node or NeedQuit equals 100.
 */
namespace Game.GameSystem.SubSystem
{
	using System;
	using Game;
    using Game.Data;
    using static Game.Network.Message.GameMsg;

    /// <summary>
    /// 下注桌界面系统
    /// </summary>
    public class TableBetPanelSystem : GameSystemBase
    {
        private bool debugEnable = false;

        //Delegate
        public delegate void TableBetUpdateShowEventHandler();
        public event TableBetUpdateShowEventHandler OnTableBetUpdateShow;

        /// <summary>
        /// Only the table info and game result notices matter here; other message types are
        /// ignored.
        /// </summary>
        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                case (byte)ERecvMessage.MESSAGE_BETTABLEINFO_NOTICE:
                    HandleBetTableInfoNotice();
                    break;
                case (byte)ERecvMessage.MESSAGE_GAMERESULT_NOTICE:
                    HandleGameResultNotice();
                    break;
                default:
                    break;
            }
        }

        private void HandleBetTableInfoNotice()
        {
            if (debugEnable)
                DEBUG.System("TableBetPanelSystem.HandleBetTableInfoNotice");

            GameData gameData = GameData.Instance;
            TableBetPanelData tableBetPanelData = gameData.TableBetPanelData;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            // While WaitBegin is set the totals are not copied; WaitPanelSystem clears it once the
            // waiting panel starts moving away.
            if (gameData.WaitBegin)
                return;

            BetTableInfoNoticeDef betTableInfo = gameData.BetTableInfo;
            // Copies indexes 0 to 11, so both BetMoney and TableBets must hold at least twelve
            // entries.
            for (int i = 0; i < (int)ConstValue.BetGroupCount; i++)
                tableBetPanelData.TableBets[i] = betTableInfo.BetMoney[i];

            OnTableBetUpdateShow();
        }

        private void HandleGameResultNotice()
        {
            if (debugEnable)
                DEBUG.System("TableBetPanelSystem.HandleGameResultNotice");

            GameData gameData = GameData.Instance;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            OnTableBetUpdateShow();
        }
    }
}
