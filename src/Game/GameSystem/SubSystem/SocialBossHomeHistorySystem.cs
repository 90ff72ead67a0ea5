/*
 * A GameSystemBase subsystem with scene-enter, scene-leave and received-data overrides. Each
 * override switches on its input, but every case, the lobby scene's included, is an empty branch,
 * so the hooks leave all state as it was.
 */
using UnityEngine;
using System.Security.Cryptography;
using Game.Scene;
using Game.Data;
using Game.Network.Message;
namespace Game.GameSystem.SubSystem
{
    public class SocialBossHomeHistorySystem : GameSystemBase
    {
        private bool debugEnable = false;

        public SocialBossHomeHistorySystem()
        {
        }

        
        protected override void HandleOnEnterScene(SceneManager sender)
        {
            switch (sender.EnteringScene)
            {
                case ESCENE.LOBBY_SCENE:
                    break;
                default:
                    break;
            }
        }
        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            switch (sender.LeavingScene)
            {
                case ESCENE.LOBBY_SCENE:
                    break;
                default:
                    break;
            }
        }
        //注意HandleOnRecvData 需要发送通知
        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                default:
                    break;
            }
        }
    }
}
