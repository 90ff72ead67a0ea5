/*
 * Overrides the scene enter, scene leave and network message hooks of GameSystemBase for the lobby
 * scene; the lobby cases only break. The game server's announcement, stored in BullPanelData, is
 * passed on to the table's banner; every other received type is dropped.
 */
using UnityEngine;
using Game.Scene;
using Game.Network.Message;

namespace Game.GameSystem.SubSystem
{
    public class BullPanelSystem : GameSystemBase
    {
        private bool debugEnable = false;

        public delegate void BullUpdateShowEventHandler();
        public event BullUpdateShowEventHandler OnBullUpdateShow;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            ESCENE enterScene = sender.EnteringScene;
            switch (enterScene)
            {
                case ESCENE.LOBBY_SCENE:
                    {

                        break;
                    }
            }
        }

        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            ESCENE leaveScene = sender.LeavingScene;
            switch (leaveScene)
            {
                case ESCENE.LOBBY_SCENE:
                    {

                        break;
                    }
            }
        }

        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                case GameMsg.BULL_SERVER_BULL_NOTICE:
                    OnBullUpdateShow();
                    break;
            }
        }
    }
}
