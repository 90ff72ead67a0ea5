/*
 * Base of every game system. Systems are plain objects owned by SystemMgr, which reaches the
 * protected hooks through the public methods here.
 */
using Game.Scene;

namespace Game.GameSystem
{
    public class GameSystemBase
    {
        public void EnterScene(SceneManager sender)
        {
            HandleOnEnterScene(sender);
        }

        public void LeaveScene(SceneManager sender)
        {
            HandleOnLeaveScene(sender);
        }

        /// <summary>
        /// cMsgType is the received message's code; its content is already in GameData.
        /// </summary>
        public void RecvData(byte cMsgType)
        {
            HandleOnRecvData(cMsgType);
        }

        protected virtual void HandleOnEnterScene(SceneManager sender)
        {
        }

        protected virtual void HandleOnLeaveScene(SceneManager sender)
        {
        }

        protected virtual void HandleOnRecvData(byte cMsgType)
        {
        }

        /// <summary>
        /// Runs every frame.
        /// </summary>
        public virtual void Update()
        {
        }
    }
}
