using Game.Network.Message;
using Game.Network.SiteMessage;
using Helper;

/// <summary>
/// The table program's signup connection, which ServerSystem opens as its lobby connection: the
/// signup server at Settings.ini's game address and the room's port the lobby saved in the
/// profile. Once it is up it signs up; the server list and the signup reply are stored in
/// GameData, then their types are handed to the systems (the signup reply's as
/// LOBBYMSG.LC_USER_SIGNUP_RES).
/// </summary>
public class SignupNetMgr : LobbyNetMgr
{
    public override void Connect()
    {
        // LobbyNetMgr connects to the lobby address, which in the table program is the signup
        // server's.
        AppInfo.szLobbyServerIP = AppInfo.szServerIP;
        AppInfo.iLobbyServerPort = PlayerProfile.s_Settings.SignupPort;
        base.Connect();
    }

    protected override void OnConnected()
    {
        SignupMsg.UserSignUpReqDef req = new SignupMsg.UserSignUpReqDef();
        req.LockServerID = AppInfo.iLockServerID;
        Send(SignupMsg.USER_SIGN_UP_REQ, req.MsgHeadInfo, req);
    }

    protected override void OnReceive(byte[] body)
    {
        GameData gameData = GameData.Instance;
        byte type = body[1];
        int offset = 0;
        switch (type)
        {
            case SignupMsg.USER_SIGN_UP_RES:
                gameData.UserSignUpRes = SerializeHelper.BytesToStruct<SignupMsg.UserSignUpResDef>(body, ref offset);
                type = LOBBYMSG.LC_USER_SIGNUP_RES;
                break;
            case SignupMsg.SIGNUP_GAME_SERVER_LIST_NOTICE:
                SignupMsg.SignupGameServerListNoticeDef list = SerializeHelper.BytesToStruct<SignupMsg.SignupGameServerListNoticeDef>(body, ref offset);
                gameData.GameServersList.Clear();
                for (int i = 0; i < list.GameServerCount; i++)
                {
                    gameData.GameServersList.Add(SerializeHelper.BytesToStruct<SignupMsg.SignupGameServerItemDef>(body, ref offset));
                }
                gameData.CurrentGameServerIndex = 0;
                break;
            default:
                DEBUG.System("SignupNetMgr: unknown reply " + type);
                return;
        }
        SystemMgr.Instance.RecvData(type);
    }
}
