/*
 * Overrides the scene enter, scene leave and network message hooks of GameSystemBase for the lobby
 * scene, but every path does nothing. The lobby cases only break, and the message switch has no
 * cases, so every received type is dropped.
 */
using UnityEngine;
using Game.Scene;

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
            }
        }
    }
}
