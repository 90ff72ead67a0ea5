/*
 * Keeps the guide panel's GuidePanelData. A round whose StartGameInfo has HelpUserNum above 0
 * (the server's new players) opens the guide at its first step; the guide's button steps it on,
 * and past the last step (ConstValue.MaxGuideCount) it closes.
 */
using Game.Data;
using Game.Scene;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// 引导界面系统
    /// </summary>
    public class GuidePanelSystem : GameSystemBase
    {
        public delegate void GuideUpdateShowEventHandler();
        public event GuideUpdateShowEventHandler OnGuideUpdateShow;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            if (sender.EnteringScene != ESCENE.GAME_SCENE)
                return;

            // The listener is added on every entry to the game scene and removed on leaving it
            // (206). The pair keeps at most one registration during a stay in the scene.
            Messenger.AddListener("MainViewGuidePanel.MessageNext", HandleGuideNext);
            // The view redraws from whatever GuidePanelData already holds. A guide left open on
            // leaving therefore shows again at the same step.
            OnGuideUpdateShow();
        }

        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            if (sender.LeavingScene == ESCENE.GAME_SCENE)
                Messenger.RemoveListener("MainViewGuidePanel.MessageNext", HandleGuideNext);
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            GameData gameData = GameData.Instance;
            if (cMsgType != GameMsg.BET_TABLE_INFO_NOTICE_MSG || gameData.MyPlayerNode == null || gameData.NeedQuit == 100)
                return;

            GuidePanelData guidePanelData = gameData.GuidePanelData;
            // The !PanelShow test stops a round start from sending an open guide back to step 1.
            if (gameData.BetTableInfo.WithExtraInfo == 1 && gameData.StartGameInfo.HelpUserNum > 0 && !guidePanelData.PanelShow)
            {
                guidePanelData.PanelShow = true;
                guidePanelData.CurGuideIndex = 1;
                OnGuideUpdateShow();
            }
        }

        private void HandleGuideNext()
        {
            GuidePanelData guidePanelData = GameData.Instance.GuidePanelData;
            if (!guidePanelData.PanelShow)
                return;

            // Say MaxGuideCount is 3: a press on step 3 moves the index to 4, which closes the
            // guide and resets it to 0. Presses while it is closed were already dropped at 228.
            guidePanelData.CurGuideIndex++;
            if (guidePanelData.CurGuideIndex > (int)ConstValue.MaxGuideCount)
            {
                guidePanelData.PanelShow = false;
                guidePanelData.CurGuideIndex = 0;
            }
            OnGuideUpdateShow();
        }
    }
}
