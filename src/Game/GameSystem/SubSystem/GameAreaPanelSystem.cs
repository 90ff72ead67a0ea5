/*
 * Drives the two-step choice of game then room in the lobby, and starts the chosen game. Entering
 * the lobby scene subscribes two int-carrying Messenger handlers and resets the lobby status to
 * game selection. Choosing a game stores its id in GameData.Lobby, moves the status to room
 * selection and raises OnGameAreaUpdateShow. Choosing a room reads that stored game id, so a game
 * must be picked first; it then checks login, whether the room is open and the player's balance,
 * writes the session settings, saves the profile and launches the game.
 */
using UnityEngine;
using Game.Scene;
using static Game.Network.Message.RadiusMsg;

namespace Game.GameSystem.SubSystem
{
    public class GameAreaPanelSystem : GameSystemBase
    {
        /// <summary>
        /// Set to true here, so both selection handlers always log the index they receive.
        /// </summary>
        private bool debugEnable = true;

        public delegate void GameAreaUpdateShowEventHandler();
        public event GameAreaUpdateShowEventHandler OnGameAreaUpdateShow;

        protected override void HandleOnEnterScene(SceneManager sender)
        {
            ESCENE enterScene = sender.EnteringScene;
            switch (enterScene)
            {
                case ESCENE.LOBBY_SCENE:
                    {
                        Messenger<int>.AddListener("MainViewGameAreaPanel.MessageGame", HandleOnSelectGame);
                        Messenger<int>.AddListener("MainViewGameAreaPanel.MessageRoom", HandleOnSelectRoom);
                        // 将各种Lobby状态值初始化
                        GameData.Instance.Lobby.m_LobbyStatus = GameData.LobbyStatus.LS_SELECT_GAME;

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
                        Messenger<int>.RemoveListener("MainViewGameAreaPanel.MessageGame", HandleOnSelectGame);
                        Messenger<int>.RemoveListener("MainViewGameAreaPanel.MessageRoom", HandleOnSelectRoom);

                        break;
                    }
            }
        }

        public void HandleOnSelectGame(int gameIndex)
        {
            if (debugEnable)
            {
                Debug.Log("HelpPanelSystem.HandleOnSelectGame. GameIndex: " + gameIndex);
            }

            // 将得到的GameID保存于GameData中，对于同一个游戏的房间列表的获得，只需请求以此GameID为变量的房间列表数据即可
            GameData.Instance.Lobby.gameID = GameConfig.Instance.GetGameSummaryInfoByIndex(gameIndex).id;

            // 将LobbyStatus值置为 LS_SELECT_ROOM 使房间列表能够根据第一步中已经获得的数据显示出来
            GameData.Instance.Lobby.m_LobbyStatus = GameData.LobbyStatus.LS_SELECT_ROOM;

            if (OnGameAreaUpdateShow != null)
                OnGameAreaUpdateShow();
        }

        public void HandleOnSelectRoom(int roomIndex)
        {
            if (debugEnable)
            {
                Debug.Log("HelpPanelSystem.HandleOnSelectRoom. RoomIndex: " + roomIndex);
            }

            GameData gameData = GameData.Instance;
            // A player who is not logged in gets the login panel, and none of the room checks run.
            if (gameData.UserLoginSucess)
            {
                GameSummaryInfo gsi = GameConfig.Instance.GetGameSummaryInfoByID(gameData.Lobby.gameID);
                GameDetailInfo gdi = GameConfig.Instance.GetGameDetailInfoByGameID(gameData.Lobby.gameID);
                // roomIndex indexes the room list of the selected game's detail info, so it must
                // lie within gdi.room. That room's id then keys the summary lookup (ip, port) and
                // the detail lookup (entry limit).
                RoomSummaryInfo rsi = GameConfig.Instance.GetRoomSummaryInfoByID(gameData.Lobby.gameID, gdi.room[roomIndex].id);
                RoomDetailInfo rdi = GameConfig.Instance.GetRoomDetailInfoByID(gdi.room[roomIndex].id);

                // 将房间ID保存至GameData里
                GameData.Instance.Lobby.roomID = rsi.id;

                // 金币/银币 判断
                RadiusUserAuthenResDef authen = GameData.Instance.UserAuthenRes;
                // A closed room only logs and returns, so the player sees no on-screen message.
                if (!gdi.room[roomIndex].ifOpen)
                {
                    Debug.Log("Room is Closed!");
                    return;
                }
                else if (rdi.romm_limit_money_type == UserInfoPanelSystem.MONEY_ADD_TYPE_SecondMoney_JinBi)
                {
                    // romm_limit_money_type chooses the balance to compare: 2 uses SecondMoney, 1
                    // uses FirstMoney, 9 uses GoldYuan, and any other type skips the check. Entry
                    // needs balance >= room_limit_money. For example, with a limit of 1000,
                    // SecondMoney 999 is refused and 1000 is let in.
                    if (authen.SecondMoney < rdi.room_limit_money)
                    {
                        UIMgr.GetInstance().GetUIMessageView().Show("温馨提示", "亲，您的金币数不满足进入条件！");
                        return;
                    }
                }
                else if (rdi.romm_limit_money_type == UserInfoPanelSystem.MONEY_ADD_TYPE_FirstMoeny_YinBi)
                {
                    if (authen.FirstMoney < rdi.room_limit_money)
                    {
                        UIMgr.GetInstance().GetUIMessageView().Show("温馨提示", "亲，您的银币数不满足进入条件！");
                        return;
                    }
                }
                else if (rdi.romm_limit_money_type == UserInfoPanelSystem.MONEY_ADD_TYPE_GoldYuan_TianTianBi)
                {
                    if (authen.GoldYuan < rdi.room_limit_money)
                    {
                        UIMgr.GetInstance().GetUIMessageView().Show("温馨提示", "亲，您的新币数不满足进入条件！");
                        return;
                    }
                }

                DEBUG.Log_Lobby("Start Game Step 1: " +
                    gsi.name +
                    " userId: " + authen.UserId +
                    " with room: " + rdi.roomName +
                    " IP: " + rsi.ip +
                    " Port: " + rsi.port);
                // The user id and token from the authentication reply, and the room port parsed
                // from its string, go into the shared profile settings. int.Parse throws if
                // rsi.port is not a whole number, which stops the launch before saving.
                PlayerProfile.s_Settings.UserID = authen.UserId;
                PlayerProfile.s_Settings.UserToken = authen.UserToken;
                PlayerProfile.s_Settings.SignupIP = "9d215dd978cfaff57a26446b12da0d4167d29052b76e155532e2e0769ee1";
                PlayerProfile.s_Settings.SignupPort = int.Parse(rsi.port);

                // The profile is saved under the user id before StartGame is called.
                PlayerProfile.Save(gameData.UserAuthenRes.UserId);
                GameInvoker.StartGame(gsi.name);
                // After launch, the lobby's own window is hidden through the CustomWndProc on the
                // __GameLauncher object. If that object or component is absent, the lobby simply
                // stays visible.
                GameObject launcher = GameObject.Find("__GameLauncher");

                if (launcher != null)
                {
                    CustomWndProc proc = launcher.GetComponent<CustomWndProc>();
                    if (proc != null)
                    {
                        proc.ShowWindow(false);
                    }
                }
            }
            else
            {
                UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
                uiLobbyView.OpenLoginPanel();
            }
        }
    }
}
