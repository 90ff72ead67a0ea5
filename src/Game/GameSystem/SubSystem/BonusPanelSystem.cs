/*
 * Plays the round's bonus after its result. A round brings up to three dials of five slots
 * (StartGameInfo's Dial0 to Dial2, taken when the result arrives; a dial starting with -1 is none).
 * The word scales in, then each dial shows with its first longest line of equal slots and the
 * line's prize from the player's line prizes (a line of 2, 3, 4 or 5), then the sum. The view's
 * scale-finished message moves the show on. The sum goes to the balance when the show ends, or
 * when a new round cuts it short.
 */
using Game.Data;
using Game.Scene;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 奖励界面系统
    /// </summary>
    public class BonusPanelSystem : GameSystemBase
    {
        private sbyte[][] dials = new sbyte[3][];
        private int dialIndex = 0;
        private int bonusTotal = 0;
        private bool playing = false;

        public delegate void BonusUpdateShowEventHandler();
        public event BonusUpdateShowEventHandler OnBonusUpdateShow;
        public delegate void BonusScaleEventHandler(int type, bool big);
        public event BonusScaleEventHandler OnBonusScale;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            if (sender.EnteringScene != ESCENE.GAME_SCENE)
                return;

            Messenger<int>.AddListener("MainViewBonusPanel.MESSAGE_SCALE_FINISHED", HandleScaleFinished);
            OnBonusUpdateShow();
        }

        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            if (sender.LeavingScene == ESCENE.GAME_SCENE)
                Messenger<int>.RemoveListener("MainViewBonusPanel.MESSAGE_SCALE_FINISHED", HandleScaleFinished);
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            GameData gameData = GameData.Instance;
            if (gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            switch (cMsgType)
            {
                case GameMsg.PLAYER_SINGLE_INFO_MSG:
                    gameData.PlayerSingleInfo.BgLinePrizeTable.CopyTo(gameData.BonusPanelData.LinePrize, 0);
                    break;
                case GameMsg.GAME_RESULT_NOTICE_MSG:
                    if (!gameData.WaitBegin)
                    {
                        dials[0] = (sbyte[])gameData.StartGameInfo.Dial0.Clone();
                        dials[1] = (sbyte[])gameData.StartGameInfo.Dial1.Clone();
                        dials[2] = (sbyte[])gameData.StartGameInfo.Dial2.Clone();
                    }
                    break;
                case GameMsg.BET_TABLE_INFO_NOTICE_MSG:
                    if (gameData.BetTableInfo.WithExtraInfo == 1 && playing)
                        EndBonus();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Called once the result panel has gone: plays the bonus if the round brought one.
        /// </summary>
        public void StartBonus()
        {
            if (dials[0] == null || dials[0][0] < 0)
                return;

            BonusPanelData bonusPanelData = GameData.Instance.BonusPanelData;
            bonusTotal = 0;
            foreach (sbyte[] dial in dials)
            {
                if (dial[0] >= 0)
                {
                    int start, length;
                    bonusTotal += LinePrize(dial, out start, out length);
                }
            }
            playing = true;
            dialIndex = 0;
            bonusPanelData.BonusScore = 0;
            bonusPanelData.PanelShow = true;
            bonusPanelData.WordShow = true;
            bonusPanelData.FrameShow = false;
            bonusPanelData.ResultShow = false;
            OnBonusUpdateShow();
            OnBonusScale((int)BonusScaleType.Word, true);
        }

        /// <summary>
        /// The prize of a dial's first longest line of equal slots (none below two).
        /// </summary>
        private int LinePrize(sbyte[] dial, out int start, out int length)
        {
            start = 0;
            length = 1;
            for (int s = 0; s < dial.Length; s++)
            {
                int e = s + 1;
                while (e < dial.Length && dial[e] == dial[s])
                    e++;
                if (e - s > length)
                {
                    start = s;
                    length = e - s;
                }
            }
            return length >= 2 ? GameData.Instance.BonusPanelData.LinePrize[length - 2] : 0;
        }

        private void HandleScaleFinished(int type)
        {
            if (!playing)
                return;

            BonusPanelData bonusPanelData = GameData.Instance.BonusPanelData;
            if (type == (int)BonusScaleType.Result)
            {
                EndBonus();
            }
            else if (dialIndex < dials.Length && dials[dialIndex][0] >= 0)
            {
                ShowDial(dials[dialIndex]);
                dialIndex++;
                OnBonusUpdateShow();
                OnBonusScale((int)BonusScaleType.Frame, true);
            }
            else
            {
                bonusPanelData.ResultShow = true;
                OnBonusUpdateShow();
                OnBonusScale((int)BonusScaleType.Result, true);
            }
        }

        private void ShowDial(sbyte[] dial)
        {
            BonusPanelData bonusPanelData = GameData.Instance.BonusPanelData;
            int start, length;
            bonusPanelData.WinScore = LinePrize(dial, out start, out length);
            bonusPanelData.BonusScore += bonusPanelData.WinScore;
            bonusPanelData.FrameShow = true;
            bonusPanelData.LineShow = length >= 2;
            bonusPanelData.LineStart = start;
            bonusPanelData.LineNum = length;
            for (int i = 0; i < dial.Length; i++)
            {
                bool won = length >= 2 && i >= start && i < start + length;
                bonusPanelData.ItemsType[i] = dial[i];
                bonusPanelData.ItemsFrame[i] = won ? 1 : 0;
                bonusPanelData.BonusWinShow[i] = won;
            }
        }

        private void EndBonus()
        {
            BonusPanelData bonusPanelData = GameData.Instance.BonusPanelData;
            playing = false;
            dials[0] = null;
            bonusPanelData.PanelShow = false;
            bonusPanelData.WordShow = false;
            bonusPanelData.FrameShow = false;
            bonusPanelData.ResultShow = false;
            OnBonusUpdateShow();
            SystemMgr.Instance.UserInfoPanelSystem.AddRoomMoney(bonusTotal);
        }
    }
}
