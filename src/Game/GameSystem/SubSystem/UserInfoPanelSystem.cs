/*
 * Keeps the player's money balances and account details in step with the info panel. In the lobby
 * it listens for the panel's add-money button (an int money type) and for login success. The game
 * server's PLAYER_SINGLE_INFO message copies the player's identity into the shared account record
 * and refreshes balances. RoomMoney and AddRoomMoney pick one of three balances in
 * GameData.UserInfoPanelData by the room's money type, mirror all three into
 * GameData.UserAuthenRes, and raise OnUserInfoUpdateShow so the panel redraws.
 */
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
        /// These values serve both as the add button's index and as PlayerSingleInfo.RoomMoneyType;
        /// a room type other than 2 or 9 is treated as the first money.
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
            switch (sender.EnteringScene)
            {
                case ESCENE.LOBBY_SCENE:
                    // A typed Messenger<int> listener; its removal in HandleOnLeaveScene must use
                    // the same generic type and method to match.
                    Messenger<int>.AddListener("MainViewUserInfoPanel.MessageAdd", HandleUserInfoPanelAdd);
                    Messenger.AddListener("LobbyNetMgr:MsgLoginSucess", HandleOnLoginSucess);
                    break;
                default:
                    break;
            }
        }

        protected override void HandleOnLeaveScene(SceneManager sender)
        {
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
                case GameMsg.PLAYER_SINGLE_INFO_MSG:
                    HandlePlayerSingleInfo();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// At the table the panel shows the player's info from the game server: the account record
        /// it reads takes the player's name, sex, experience and balances.
        /// </summary>
        private void HandlePlayerSingleInfo()
        {
            GameData gameData = GameData.Instance;
            GameMsg.PlayerSingleInfoDef info = gameData.PlayerSingleInfo;
            RadiusMsg.RadiusUserAuthenResDef account = gameData.UserAuthenRes;
            account.UserId = info.UserId;
            account.UserName = info.UserName;
            account.NickName = info.NickName;
            // The cast keeps the low byte in C#'s default unchecked context, so 256 would become
            // 0.
            account.SexType = (byte)info.SexType;
            account.ExpValue = info.ExpValue;
            // Adding 0 changes no balance but still mirrors the balances into the account record
            // and raises the update event, so it works as a refresh.
            AddRoomMoney(0);
        }

        /// <summary>
        /// The balance the table plays with: the money type of the player's room (the same values
        /// as MessageAdd's), kept in UserInfoPanelData.
        /// </summary>
        public int RoomMoney()
        {
            UserInfoPanelData userInfo = GameData.Instance.UserInfoPanelData;
            // RoomMoneyType 2 selects the second money and 9 the gold yuan; 1, 0 and any other
            // value select the first money.
            switch (GameData.Instance.PlayerSingleInfo.RoomMoneyType)
            {
                case MONEY_ADD_TYPE_SecondMoney_JinBi:
                    return userInfo.Money_SecondMoney;
                case MONEY_ADD_TYPE_GoldYuan_TianTianBi:
                    return userInfo.Money_GoldYuan;
                default:
                    return userInfo.Money_FirstMoney;
            }
        }

        /// <summary>
        /// Adds amount (a stake is negative) to the room's balance and shows the balances.
        /// </summary>
        public void AddRoomMoney(int amount)
        {
            GameData gameData = GameData.Instance;
            UserInfoPanelData userInfo = gameData.UserInfoPanelData;
            switch (gameData.PlayerSingleInfo.RoomMoneyType)
            {
                case MONEY_ADD_TYPE_SecondMoney_JinBi:
                    // Plain int addition with no lower bound: a balance of 500 with a stake of
                    // -120 becomes 380, and a larger stake can take it below zero.
                    userInfo.Money_SecondMoney += amount;
                    break;
                case MONEY_ADD_TYPE_GoldYuan_TianTianBi:
                    userInfo.Money_GoldYuan += amount;
                    break;
                default:
                    userInfo.Money_FirstMoney += amount;
                    break;
            }
            // All three balances are copied, not just the changed one, so the account record
            // always matches the panel data after this call.
            gameData.UserAuthenRes.FirstMoney = userInfo.Money_FirstMoney;
            gameData.UserAuthenRes.SecondMoney = userInfo.Money_SecondMoney;
            gameData.UserAuthenRes.GoldYuan = userInfo.Money_GoldYuan;
            // The event is null when nothing has subscribed, so it is raised only when a listener
            // exists.
            if (OnUserInfoUpdateShow != null)
            {
                OnUserInfoUpdateShow();
            }
        }

        private void HandleOnLoginSucess()
        {
            // Login success changes no data here; it only asks subscribers to redraw.
            if (OnUserInfoUpdateShow != null)
            {
                OnUserInfoUpdateShow();
            }
        }

        private void HandleUserInfoPanelAdd(int index)
        {
            UnityEngine.Debug.Log("UserInfoPanelSystem HandleUserInfoPanelAdd " + index);
            if (debugEnable)
            {
                DEBUG.System("UserInfoPanelSystem.HandleUserInfoPanelAdd");
            }

            // Index 2 opens the get-money panel, 1 broadcasts the free-coin message to the bottom
            // button panel, and 9 opens a web page in the browser; any other index does nothing.
            if (index == MONEY_ADD_TYPE_SecondMoney_JinBi)
            {
                UILobbyView lobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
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
