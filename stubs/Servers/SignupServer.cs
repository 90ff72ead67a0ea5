// Stand-in for a room's signup server: answers a signup with the room's game server (the list of
// game servers, then the reply naming the locked one or the first), or with the refusal TableData
// sets.
using System;
using System.Collections.Generic;
using Game.Network.Message;

public class SignupServer : ServerBase
{
    // 127.0.0.1 as the client reads addresses.
    public const uint Loopback = 0x0100007F;

    private readonly TableData data;
    public readonly List<SignupMsg.SignupGameServerItemDef> GameServers = new List<SignupMsg.SignupGameServerItemDef>();

    public SignupServer(TableData data, GameServer game)
    {
        this.data = data;
        GameServers.Add(new SignupMsg.SignupGameServerItemDef { GameServerId = game.Room.id, Ip1 = Loopback, Port1 = game.Port, MaxPlayerNum = 100 });
    }

    protected override void Handle(Session session, byte type, byte[] body)
    {
        if (type != SignupMsg.USER_SIGN_UP_REQ)
        {
            Console.WriteLine("SignupServer: no handler for message " + type);
            return;
        }
        SignupMsg.UserSignUpReqDef req = Read<SignupMsg.UserSignUpReqDef>(body);
        SignupMsg.UserSignUpResDef res = new SignupMsg.UserSignUpResDef();
        res.Error = (sbyte)data.SignupRefusal;
        if (res.Error == 0)
        {
            SignupMsg.SignupGameServerListNoticeDef list = new SignupMsg.SignupGameServerListNoticeDef();
            list.GameServerCount = GameServers.Count;
            session.Send(SignupMsg.SIGNUP_GAME_SERVER_LIST_NOTICE, list.MsgHeadInfo, list, GameServers.ToArray());
            SignupMsg.SignupGameServerItemDef server = GameServers.Find(s => s.GameServerId == req.LockServerID) ?? GameServers[0];
            res.Ip1 = server.Ip1;
            res.Port1 = server.Port1;
        }
        session.Send(SignupMsg.USER_SIGN_UP_RES, res.MsgHeadInfo, res);
    }
}
