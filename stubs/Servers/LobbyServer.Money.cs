// Stand-in lobby server: free coins and the other money requests.
using System;
using System.Collections.Generic;
using Game.Network.Message;

public partial class LobbyServer
{
    // Free silver claimed per account today: the day, then the count.
    private readonly Dictionary<int, KeyValuePair<DateTime, int>> freeClaims = new Dictionary<int, KeyValuePair<DateTime, int>>();

    partial void RegisterMoney()
    {
        handlers[RadiusMsg.RADIUS_QUERY_FREE_MONEY_REQ] = QueryFreeMoney;
    }

    private int FreeClaimsToday(int userId)
    {
        KeyValuePair<DateTime, int> claims;
        return freeClaims.TryGetValue(userId, out claims) && claims.Key == DateTime.Today ? claims.Value : 0;
    }

    private void QueryFreeMoney(Session session, byte[] body)
    {
        RadiusMsg.RadiusQueryFreeMoneyReqDef req = Read<RadiusMsg.RadiusQueryFreeMoneyReqDef>(body);
        RadiusMsg.RadiusQueryFreeMoneyResDef res = new RadiusMsg.RadiusQueryFreeMoneyResDef();
        res.UserId = req.UserId;
        if (Authorized(req.UserId, req.UserToken) == null)
        {
            res.Error = RadiusMsg.RUAR_TOKEN_ERROR;
        }
        else
        {
            res.Count = FreeClaimsToday(req.UserId);
        }
        res.Year = DateTime.Today.Year;
        res.Mon = DateTime.Today.Month;
        res.Day = DateTime.Today.Day;
        session.Send(RadiusMsg.RADIUS_QUERY_FREE_MONEY_RES, res.MsgHeadInfo, res);
    }
}
