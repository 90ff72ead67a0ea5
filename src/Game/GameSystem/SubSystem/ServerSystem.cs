/*
 * Drives the client's hand-off from the lobby server to a game server through shared singletons.
 * GameData.Instance holds each decoded reply and the game-server list, AppInfo holds the values
 * read from Settings.ini, and NetworkMgr.Instance owns the lobby, game and group connections.
 * Entering the lobby removes the splash screen, loads the settings and opens the lobby connection.
 * A successful signup reply then starts a game-server connection, either to the address in the
 * reply or to the next entry of the server list. A successful authentication on that connection
 * opens the group connection and switches to the game scene, while each named failure code shows a
 * message that quits.
 */
using System.IO;
using UnityEngine;
using System;
using System.Security.Cryptography;
using Game.Scene;
using Game.Data;
using Game.Network.Message;
namespace Game.GameSystem.SubSystem
{
    /// <summary>
    /// Lobby connection flow. On entering the lobby it connects to the lobby server, then handles
    /// the signup result by connecting to a game server, and a successful authentication there by
    /// entering the game scene.
    /// </summary>
    public class ServerSystem : GameSystemBase
    {

        public ServerSystem()
        {
        }

        /// <summary>
        /// Only entering the lobby starts the connection chain; entering any other scene does
        /// nothing here.
        /// </summary>
        protected override void HandleOnEnterScene(SceneManager sender)
        {
            switch (sender.EnteringScene)
            {
                case ESCENE.LOBBY_SCENE:
                    GameSceneInit();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Leaving any scene, the lobby included, changes nothing here.
        /// </summary>
        protected override void HandleOnLeaveScene(SceneManager sender)
        {
            switch (sender.LeavingScene)
            {
                case ESCENE.LOBBY_SCENE:
                    // do nothing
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
                case LOBBYMSG.LC_USER_SIGNUP_RES:
                    HandleUserSignUpRes();
                    break;
                // Code 161 is also the lobby's create-player reply: only the game connection's is
                // an authentication result.
                case GameMsg.AUTHEN_RES_MSG:
                    if (NetworkMgr.Instance.GameNetMgr.IsConnected)
                    {
                        HandleAuthenRes();
                    }
                    break;
                default:
                    break;
            }
        }
        //处理用户注册
        private void HandleUserSignUpRes()
        {
            DEBUG.System("ServerSystem.HandleUserSignUpRes");
            GameData gameData = GameData.Instance;
            // The reply is read from the shared GameData object, not passed in, so it holds
            // whatever was last stored in UserSignUpRes.
            SignupMsg.UserSignUpResDef msg = gameData.UserSignUpRes;
            switch (msg.Error)
            {
                case (int)USER_SIGNUP_RESULT.SR_SUCCEED:
                    DEBUG.System("报名成功!");
                    // A positive iLockServerID connects straight to Ip1/Port1 from the signup
                    // reply, and zero or a negative value falls back to the server list. The port
                    // cast to ushort wraps in C#'s default unchecked context, so 65536 would
                    // become 0.
                    if (AppInfo.iLockServerID > 0)
                    {
                        NetworkMgr.Instance.GameNetMgr.Init(msg.Ip1, (ushort)msg.Port1);
                        NetworkMgr.Instance.GameNetMgr.Connect();
                    }
                    else 
                    {
                        ChooseGameServerToConnect();
                    }                    
                    break;
                case (int)USER_SIGNUP_RESULT.SR_ROOM_FULL:
                    // Every failure shows a message whose callback is QuitGame, which quits the
                    // program.
                    UIMgr.GetInstance().GetUIMessageView().Show("房间满员!",TitlePanelSystem.QuitGame);
                    break;
                case (int)USER_SIGNUP_RESULT.SR_CLOSE:
                    UIMgr.GetInstance().GetUIMessageView().Show("房间未开放!", TitlePanelSystem.QuitGame);
                    break;
                case (int)USER_SIGNUP_RESULT.SR_TIMEOUT:
                    UIMgr.GetInstance().GetUIMessageView().Show("房间未到开放时间!", TitlePanelSystem.QuitGame);
                    break;
                case (int)USER_SIGNUP_RESULT.SR_FAILED:
                    UIMgr.GetInstance().GetUIMessageView().Show("发生未知错误, 请重新登录!", TitlePanelSystem.QuitGame);
                    break;
                case (int)USER_SIGNUP_RESULT.SR_WEIHU:
                    UIMgr.GetInstance().GetUIMessageView().Show("游戏正在维护中!", TitlePanelSystem.QuitGame);
                    break;
                // An error code with no case here shows nothing and starts no connection, so the
                // client stays in the lobby.
                default:
                    break;
            }
        }

        private void HandleAuthenRes()
        {
            DEBUG.System("ServerSystem.HandleAuthenRes");

            // Like the signup reply, this reply comes from GameData rather than from the message
            // that triggered the call.
            GameMsg.AuthenResDef msg = GameData.Instance.AuthenRes ;

            switch (msg.Error)
            {
                case (int)GAME_AUTHEN_RESULT.SR_SUCCEED:
                    DEBUG.System("成功登录!");
                    // The group connection reuses the settings file's server IP with the next port
                    // up, so iServerPort 8000 gives 8001. The sum is formed before the ushort
                    // cast, so 65535 gives 65536 and wraps to 0.
                    NetworkMgr.Instance.GroupNetMgr.Init(AppInfo.szServerIP, (ushort)(AppInfo.iServerPort + 1));
                    // Connect is only started here; the scene switch below does not wait for the
                    // group connection to open.
                    NetworkMgr.Instance.GroupNetMgr.Connect();
                    // The player has joined the table.
                    SceneManager.Instance.EnterScene(ESCENE.GAME_SCENE);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_ROOM_CLOSE:
                    UIMgr.GetInstance().GetUIMessageView().Show("房间被关闭", TitlePanelSystem.QuitGame);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_ROOM_FULL:
                    UIMgr.GetInstance().GetUIMessageView().Show("房间满员", TitlePanelSystem.QuitGame);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_ROOM_WEIHU:
                // Both maintenance codes share one message.
                case (int)GAME_AUTHEN_RESULT.SR_WEIHU:
                    UIMgr.GetInstance().GetUIMessageView().Show("房间维护中", TitlePanelSystem.QuitGame);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_NO_NAME:
                    UIMgr.GetInstance().GetUIMessageView().Show("用户名不存在", TitlePanelSystem.QuitGame);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_BAD_PWD:
                    UIMgr.GetInstance().GetUIMessageView().Show("密码错误", TitlePanelSystem.QuitGame);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_NO_USERID:
                    UIMgr.GetInstance().GetUIMessageView().Show("账号被禁用", TitlePanelSystem.QuitGame);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_NO_PLAYER:
                    UIMgr.GetInstance().GetUIMessageView().Show("用户ID不存在，人物未创建", TitlePanelSystem.QuitGame);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_BAD_TOKEN:
                    UIMgr.GetInstance().GetUIMessageView().Show("TOKEN错误", TitlePanelSystem.QuitGame);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_ALREADY_IN_GAME:
                    UIMgr.GetInstance().GetUIMessageView().Show("账号已经在游戏中", TitlePanelSystem.QuitGame);
                    break;
                case (int)GAME_AUTHEN_RESULT.SR_DBOPERATE_ERR:
                    UIMgr.GetInstance().GetUIMessageView().Show("数据操作异常1", TitlePanelSystem.QuitGame);
                    break;
                default:
                    // Unlisted codes still end the session, but show the raw number, for example
                    // "ErrorCode:42".
                    UIMgr.GetInstance().GetUIMessageView().Show("ErrorCode:"+msg.Error, TitlePanelSystem.QuitGame);
                    break;
            }
        }

        /// <summary>
        /// Tries the listed game servers in order, and CurrentGameServerIndex always points at the
        /// next untried entry. With three servers and the index at 0, successive calls connect to
        /// entries 0, 1 and 2. A fourth call returns without connecting or showing anything.
        /// </summary>
        public void ChooseGameServerToConnect()
        {
            GameData gameData = GameData.Instance;
            if (gameData.CurrentGameServerIndex >= gameData.GameServersList.Count)
            {
                return;
            }

            NetworkMgr.Instance.GameNetMgr.Init(gameData.GameServersList[gameData.CurrentGameServerIndex].Ip1,
                (ushort)gameData.GameServersList[gameData.CurrentGameServerIndex].Port1);

            // The index is advanced before Connect runs, so even if Connect throws, the next call
            // moves on to the following server.
            gameData.CurrentGameServerIndex += 1;

            NetworkMgr.Instance.GameNetMgr.Connect();
        }

        private void GameSceneInit()
        {
            // GameObject.Find returns null when no active object has that name, and GetComponent
            // returns null when the component is absent; either way the splash step is skipped.
            GameObject splashScreenObj = GameObject.Find("SplashScreen");
            if (splashScreenObj != null)
            {
                SplashScreen splashScreen = splashScreenObj.GetComponent<SplashScreen>();
                if (splashScreen != null)
                {
                    splashScreen.Destroy();
                }
            }

            //start net connection
            LoadSettings();
            NetworkMgr.Instance.LobbyNetMgr.Connect();
        }

        private void LoadSettings()
        {
            // Takes dataPath up to, but not including, its last "/". For example,
            // "D:/Play/Client_Data" gives "D:/Play", and the file becomes
            // "D:/Play/Data/Config/Settings.ini".
            string fileName = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/", System.StringComparison.Ordinal));

            fileName += @"/Data/Config/Settings.ini";
            DEBUG.System("Settings.ini Path: " + fileName);

            GameData gameData = GameData.Instance;

            // The server addresses and the table's settings ([Setting], which SetPanelSystem
            // writes) are read from the file; a missing key leaves the value as it is.
            AppInfo.Load(fileName);
            SetPanelData setPanelData = gameData.SetPanelData;
            SysButtonPanelData sysButtonPanelData = gameData.SysButtonPanelData;
            // Each current value is passed as the default, so Get returns it unchanged when the
            // key is absent.
            setPanelData.Quality = AppInfo.Get("Setting.Quality", setPanelData.Quality);
            setPanelData.SoundVolume = AppInfo.Get("Setting.SoundVolume", setPanelData.SoundVolume);
            setPanelData.MusicVolume = AppInfo.Get("Setting.MusicVolume", setPanelData.MusicVolume);
            // SoundOn is stored as an integer: the bool default goes in as 1 or 0, and any nonzero
            // value read back, such as 2, counts as on.
            sysButtonPanelData.SoundOn = AppInfo.Get("Setting.SoundOn", sysButtonPanelData.SoundOn ? 1 : 0) != 0;
        }
    }
}
