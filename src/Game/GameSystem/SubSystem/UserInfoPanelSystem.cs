using UnityEngine;
using System.Security.Cryptography;
using Game.Scene;
using Game.Data;
using Common;
using Helper;
using Game.Network.Message;
namespace Game.GameSystem.SubSystem
{
    public class UserInfoPanelSystem : GameSystemBase
    {
        /// <summary>
        /// These are the index values sent with MainViewUserInfoPanel.MessageAdd. Each one picks a
        /// top-up route.
        /// </summary>
        public const int MONEY_ADD_TYPE_FirstMoeny_YinBi = 1; //Shang du
        public const int MONEY_ADD_TYPE_SecondMoney_JinBi = 2; //jin bi
        public const int MONEY_ADD_TYPE_GoldYuan_TianTianBi = 9; //tian tian bi 
        private bool debugEnable = false;

        public UserInfoPanelSystem()
        {
        }
        //UserInfoUpdateShowEventHandler
        public event UserInfoUpdateShowEventHandler OnUserInfoUpdateShow;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            UnityEngine.Debug.Log("UserInfoPanelSystem HandleOnEnterScene " + sender.EnteringScene);
            // The log above prints EnteringScene. The switch uses the scene being entered, which
            // is correct here.
            switch (sender.EnteringScene)
            {
                case ESCENE.LOBBY_SCENE:
                    Messenger<int>.AddListener("MainViewUserInfoPanel.MessageAdd", HandleUserInfoPanelAdd);
                    Messenger.AddListener("LobbyNetMgr:MsgLoginSucess", HandleOnLoginSucess);
                    break;
                default:
                    break;
            }
        }

        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            // This logs EnteringScene, while the switch checks LeavingScene.
            UnityEngine.Debug.Log("UserInfoPanelSystem HandleOnLeaveScene " + sender.EnteringScene);
            switch (sender.LeavingScene)
            {
                case ESCENE.LOBBY_SCENE:
                    Messenger<int>.RemoveListener("MainViewUserInfoPanel.MessageAdd", HandleUserInfoPanelAdd);
                    Messenger.RemoveListener("LobbyNetMgr:MsgLoginSucess", HandleOnLoginSucess);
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

        /// <summary>
        /// Tells subscribers to redraw user info after the lobby login succeeds. It does nothing if
        /// there are no subscribers.
        /// </summary>
        private void HandleOnLoginSucess()
        {
            if (OnUserInfoUpdateShow != null)
            {
                OnUserInfoUpdateShow();
            }
        }

        /// <summary>
        /// Index 2 opens the get-money panel, 1 broadcasts the free-coin message, and 9 opens a web
        /// page. Any other value is ignored.
        /// </summary>
        private void HandleUserInfoPanelAdd(int index)
        {
            UnityEngine.Debug.Log("UserInfoPanelSystem HandleUserInfoPanelAdd " + index);
            if (debugEnable)
            {
                DEBUG.System("UserInfoPanelSystem.HandleUserInfoPanelAdd");
            }

            if (index == MONEY_ADD_TYPE_SecondMoney_JinBi)
            {
                UILobbyView lobbyView = UIMgr.GetInstance().GetUIPanel(UIPanelType.Panel_UIPanelPlane) as UILobbyView;
                lobbyView.OpenGetMoneyPanel();
            }
            else if (index == MONEY_ADD_TYPE_FirstMoeny_YinBi)
            {
                Messenger.Broadcast("MainViewBottomButtonPanel.MessageFreeCoin");
            }
            else if (index == MONEY_ADD_TYPE_GoldYuan_TianTianBi)
            {
                Application.OpenURL("http://www.homepage.example/ebank.htm");
            }
        }

        //delegate groups
        public delegate void UserInfoUpdateShowEventHandler();
    }
}
