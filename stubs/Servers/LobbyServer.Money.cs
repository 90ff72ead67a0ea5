// Stand-in lobby server: free coins and the other money requests.
using System;
using Game.Network.Message;

public partial class LobbyServer
{
    partial void RegisterMoney()
    {
        handlers[RadiusMsg.RADIUS_QUERY_FREE_MONEY_REQ] = QueryFreeMoney;
        handlers[RadiusMsg.RADIUS_ADD_FIRST_MONEY_REQ] = AddFirstMoney;
        handlers[RadiusMsg.RADIUS_FIRST_TO_SECOND_MONEY_REQ] = FirstToSecondMoney;
        handlers[RadiusMsg.RADIUS_USE_GIFT_BAG_REQ] = UseGiftBag;
        handlers[RadiusMsg.RADIUS_CHANGE_PASSWORD] = ChangePassword;
        handlers[RadiusMsg.RADIUS_SET_PASSWD_REQ] = SetPassword;
    }

    private static int FreeClaimsToday(LobbyData.Account account)
    {
        return account.FreeClaimDay == DateTime.Today ? account.FreeClaims : 0;
    }

    private void QueryFreeMoney(Session session, byte[] body)
    {
        RadiusMsg.RadiusQueryFreeMoneyReqDef req = Read<RadiusMsg.RadiusQueryFreeMoneyReqDef>(body);
        RadiusMsg.RadiusQueryFreeMoneyResDef res = new RadiusMsg.RadiusQueryFreeMoneyResDef();
        res.UserId = req.UserId;
        LobbyData.Account account = Authorized(req.UserId, req.UserToken);
        if (account == null)
        {
            res.Error = RadiusMsg.RUAR_TOKEN_ERROR;
        }
        else
        {
            res.Count = FreeClaimsToday(account);
        }
        res.Year = DateTime.Today.Year;
        res.Mon = DateTime.Today.Month;
        res.Day = DateTime.Today.Day;
        session.Send(RadiusMsg.RADIUS_QUERY_FREE_MONEY_RES, res.MsgHeadInfo, res);
    }

    /// <summary>
    /// Free silver, at most FreeClaimsPerDay a day (error 5 after), only while the account is as
    /// poor as the client's rules say: gold under 10, no new coins, silver under 5000.
    /// </summary>
    private void AddFirstMoney(Session session, byte[] body)
    {
        RadiusMsg.RadiusAddFirstMoneyReqDef req = Read<RadiusMsg.RadiusAddFirstMoneyReqDef>(body);
        RadiusMsg.RadiusAddFirstMoneyResDef res = new RadiusMsg.RadiusAddFirstMoneyResDef();
        LobbyData.Account account = Authorized(req.UserId, req.UserToken);
        res.UserId = req.UserId;
        int claims = account == null ? 0 : FreeClaimsToday(account);
        if (account == null)
        {
            res.Error = RadiusMsg.RUAR_TOKEN_ERROR;
        }
        else if (claims >= Data.FreeClaimsPerDay)
        {
            res.Error = 5;
        }
        else if (account.SecondMoney >= 10 || account.GoldYuan > 0 || account.FirstMoney >= 5000)
        {
            res.Error = 6;
        }
        else
        {
            claims++;
            account.FreeClaimDay = DateTime.Today;
            account.FreeClaims = claims;
            account.FirstMoney += Data.FreeSilver;
            res.AddFirstMoney = Data.FreeSilver;
        }
        res.Count = claims;
        session.Send(RadiusMsg.RADIUS_ADD_FIRST_MONEY_RES, res.MsgHeadInfo, res);
    }

    /// <summary>
    /// Exchanges all whole SilverPerGold of the account's silver for gold; needs 100000 silver.
    /// </summary>
    private void FirstToSecondMoney(Session session, byte[] body)
    {
        RadiusMsg.RadiusFirstToSecondMoneyReqDef req = Read<RadiusMsg.RadiusFirstToSecondMoneyReqDef>(body);
        RadiusMsg.RadiusFirstToSecondMoneyResDef res = new RadiusMsg.RadiusFirstToSecondMoneyResDef();
        LobbyData.Account account = Authorized(req.UserId, req.UserToken);
        res.UserId = req.UserId;
        if (account == null)
        {
            res.Error = RadiusMsg.RUAR_TOKEN_ERROR;
        }
        else if (account.FirstMoney < 100000)
        {
            res.Error = 6;
        }
        else
        {
            int gold = account.FirstMoney / Data.SilverPerGold;
            account.FirstMoney -= gold * Data.SilverPerGold;
            account.SecondMoney += gold;
        }
        if (account != null)
        {
            res.EndFirstMoney = account.FirstMoney;
            res.EndSecondMoney = account.SecondMoney;
        }
        session.Send(RadiusMsg.RADIUS_FIRST_TO_SECOND_MONEY_RES, res.MsgHeadInfo, res);
    }

    /// <summary>
    /// Opens one of the account's gift bags: gold between GiftBagGoldMin and GiftBagGoldMax.
    /// </summary>
    private void UseGiftBag(Session session, byte[] body)
    {
        RadiusMsg.RadiusUseGiftBagReqDef req = Read<RadiusMsg.RadiusUseGiftBagReqDef>(body);
        RadiusMsg.RadiusUseGiftBagResDef res = new RadiusMsg.RadiusUseGiftBagResDef();
        LobbyData.Account account = Authorized(req.UserId, req.UserToken);
        res.UserId = req.UserId;
        if (account == null)
        {
            res.Error = RadiusMsg.RUAR_TOKEN_ERROR;
        }
        else if (account.GiftBag <= 0)
        {
            res.Error = 6;
        }
        else
        {
            account.GiftBag--;
            res.AddSecondMoney = random.Next(Data.GiftBagGoldMin, Data.GiftBagGoldMax + 1);
            account.SecondMoney += res.AddSecondMoney;
        }
        if (account != null)
        {
            res.EndGiftBag = account.GiftBag;
            res.EndSecondMoney = account.SecondMoney;
        }
        session.Send(RadiusMsg.RADIUS_USE_GIFT_BAG_RES, res.MsgHeadInfo, res);
    }

    private void ChangePassword(Session session, byte[] body)
    {
        RadiusMsg.RadiusChangePasswordDef req = Read<RadiusMsg.RadiusChangePasswordDef>(body);
        req.NormalizeMarshaledString();
        RadiusMsg.RadiusChangePasswordResDef res = new RadiusMsg.RadiusChangePasswordResDef();
        // The request carries no token: it is taken from the connection's logged-in account.
        LobbyData.Account account = FindAccount(session.UserId);
        res.UserId = req.UserId;
        if (account == null || account.UserId != req.UserId || account.Password != req.OldPassword)
        {
            res.Error = RadiusMsg.RUAR_PASSWORD_ERROR;
        }
        else
        {
            account.Password = req.NewPassword;
        }
        session.Send(RadiusMsg.RADIUS_CHANGE_PASSWORD_RES, res.MsgHeadInfo, res);
    }

    /// <summary>
    /// An empty old password sets the second password, which only an account without one may do;
    /// otherwise the old one must match.
    /// </summary>
    private void SetPassword(Session session, byte[] body)
    {
        RadiusMsg.RadiusSetPasswdReqDef req = Read<RadiusMsg.RadiusSetPasswdReqDef>(body);
        req.NormalizeMarshaledString();
        RadiusMsg.RadiusSetPasswdResDef res = new RadiusMsg.RadiusSetPasswdResDef();
        LobbyData.Account account = Authorized(req.UserId, req.UserToken);
        res.UserId = req.UserId;
        if (account == null || account.SecondPassword != req.OldPasswd)
        {
            res.Error = RadiusMsg.RUAR_PASSWORD_ERROR;
        }
        else
        {
            account.SecondPassword = req.Passwd;
        }
        session.Send(RadiusMsg.RADIUS_SET_PASSWD_RES, res.MsgHeadInfo, res);
    }
}
