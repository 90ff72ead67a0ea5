/*
 * Turns two incoming lobby network message types into C# events that other code can subscribe to.
 * A received type 214 raises OnGetGrandAward and type 212 raises OnGetLobbyBull, with no data
 * passed along. Entering and leaving the lobby scene are observed but do nothing.
 */
using UnityEngine;
using Game.Scene;
using Game.Network.Message;
using Game.Network;

namespace Game.GameSystem.SubSystem
{
    public class LobbyMainSystem : GameSystemBase
    {
        private bool debugEnable = false;

        public delegate void GetGrandAwardEventHandler();    
        public event GetGrandAwardEventHandler OnGetGrandAward;

        public delegate void GetLobbyBullHandler();
        public event GetLobbyBullHandler OnGetLobbyBull;
    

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

        /// <summary>
        /// Called with the message type byte. Any type other than 214 or 212 falls through the
        /// switch, so subscribers hear nothing for it.
        /// </summary>
        protected override void HandleOnRecvData(byte cMsgType)
        {
            switch (cMsgType)
            {
                case LobbyMsg.RADIUS_GET_GRAND_AWARD_RES:
                    {
                        HandleOnRecv_GetGrandAward();
                        break;
                    }
                case LobbyMsg.RADIUS_GET_LOBBY_BULL_RES:
                    {
                        HandleOnRecv_LobbyBullRes();
                        break;
                    }
            }
        }

        void HandleOnRecv_GetGrandAward()
        {
            // The null check skips the raise when nobody has subscribed, since invoking a null
            // event would throw.
            if (OnGetGrandAward != null)
                OnGetGrandAward();
        }

        void HandleOnRecv_LobbyBullRes()
        {
            if (OnGetLobbyBull != null)
                OnGetLobbyBull();
        }
    }
}
