// Stand-in for the lobby server: answers the lobby client's requests from LobbyData. Each area of
// requests (account, money, community) registers its handlers from its own file.
using System;
using System.Collections.Generic;
using Game.Network.Message;

public partial class LobbyServer : ServerBase
{
    private delegate void Handler(Session session, byte[] body);

    public readonly LobbyData Data;
    private readonly Dictionary<byte, Handler> handlers = new Dictionary<byte, Handler>();
    private readonly Random random = new Random();

    public LobbyServer(LobbyData data)
    {
        Data = data;
        RegisterAccount();
        RegisterMoney();
        RegisterSociety();
    }

    partial void RegisterMoney();
    partial void RegisterSociety();

    protected override void Handle(Session session, byte type, byte[] body)
    {
        Handler handler;
        if (handlers.TryGetValue(type, out handler))
        {
            handler(session, body);
        }
        else
        {
            Console.WriteLine("LobbyServer: no handler for message " + type);
        }
    }

    private LobbyData.Account FindAccount(int userId)
    {
        return Data.Accounts.Find(a => a.UserId == userId);
    }

    /// <summary>
    /// The account of a request that names its id and token, or null when they do not match.
    /// </summary>
    private LobbyData.Account Authorized(int userId, string token)
    {
        LobbyData.Account account = FindAccount(userId);
        return account != null && account.Token.Length > 0 && account.Token == token ? account : null;
    }
}
