// Stand-in lobby server: log in (or refresh), create a player, announcements, grand awards.
using System;
using Game.Network.Message;

public partial class LobbyServer
{
    private void RegisterAccount()
    {
        handlers[RadiusMsg.RADIUS_USER_AUTHEN] = UserAuthen;
        handlers[RadiusMsg.RADIUS_CREATE_ROLE] = CreateRole;
        handlers[LobbyMsg.RADIUS_GET_LOBBY_BULL_REQ] = GetLobbyBull;
        handlers[LobbyMsg.RADIUS_GET_GRAND_AWARD_REQ] = GetGrandAward;
    }

    /// <summary>
    /// A login names the account and its password; a refresh names the account's id and the
    /// token of its login.
    /// </summary>
    private void UserAuthen(Session session, byte[] body)
    {
        RadiusMsg.RadiusUserAuthenDef req = Read<RadiusMsg.RadiusUserAuthenDef>(body);
        req.NormalizeMarshaledString();
        RadiusMsg.RadiusUserAuthenResDef res = new RadiusMsg.RadiusUserAuthenResDef();
        LobbyData.Account account;
        if (req.UserToken.Length > 0)
        {
            account = Authorized(req.UserId, req.UserToken);
            res.Error = account == null ? RadiusMsg.RUAR_TOKEN_ERROR : (sbyte)0;
        }
        else
        {
            account = Data.Accounts.Find(a => a.Name == req.UserName);
            if (account == null)
            {
                res.Error = RadiusMsg.RUAR_CAN_NOT_FIND_USER_NAME;
            }
            else if (account.Password != req.Password)
            {
                res.Error = RadiusMsg.RUAR_PASSWORD_ERROR;
                account = null;
            }
            else if (account.Disabled)
            {
                res.Error = RadiusMsg.RUAR_ACCOUNT_DISABLE;
                account = null;
            }
            else
            {
                account.Token = random.Next(0x10000000, int.MaxValue).ToString("x8") + random.Next(0x10000000, int.MaxValue).ToString("x8");
                if (!account.Player)
                {
                    res.Error = RadiusMsg.RUAR_CAN_NOT_FIND_USER_ID;
                }
            }
        }
        if (account != null)
        {
            session.UserId = account.UserId;
            Describe(account, res);
        }
        session.Send(RadiusMsg.RADIUS_USER_AUTHEN_RES, res.MsgHeadInfo, res);
    }

    private void Describe(LobbyData.Account account, RadiusMsg.RadiusUserAuthenResDef res)
    {
        res.UserId = account.UserId;
        res.UserName = account.Name;
        res.UserToken = account.Token;
        res.NickName = account.NickName ?? string.Empty;
        res.SexType = account.Sex;
        res.FirstMoney = account.FirstMoney;
        res.SecondMoney = account.SecondMoney;
        res.GoldYuan = account.GoldYuan;
        // The client shows level 1 + ExpValue / 1000.
        res.ExpValue = (account.Level - 1) * 1000;
        res.GiftBag = account.GiftBag;
        res.SetSecondPasswordPC = (byte)(account.SecondPassword.Length > 0 ? 1 : 0);
    }

    private void CreateRole(Session session, byte[] body)
    {
        RadiusMsg.RadiusCreateRoleDef req = Read<RadiusMsg.RadiusCreateRoleDef>(body);
        req.NormalizeMarshaledString();
        RadiusMsg.RadiusCreateRoleResDef res = new RadiusMsg.RadiusCreateRoleResDef();
        LobbyData.Account account = Authorized(req.UserId, req.UserToken);
        res.UserId = req.UserId;
        if (account == null)
        {
            res.Error = RadiusMsg.RUAR_TOKEN_ERROR;
        }
        else if (account.Player)
        {
            res.Error = RadiusMsg.RUAR_ALREADY_IN_GAME;
        }
        else if (req.NickName.Trim().Length == 0 || Data.Accounts.Exists(a => a.Player && a.NickName == req.NickName))
        {
            res.Error = RadiusMsg.RUAR_DB_ERROR1;
        }
        else
        {
            account.Player = true;
            account.NickName = req.NickName;
            account.Sex = req.SexType;
        }
        session.Send(RadiusMsg.RADIUS_CREATE_ROLE_RES, res.MsgHeadInfo, res);
    }

    private void GetLobbyBull(Session session, byte[] body)
    {
        LobbyMsg.GetLobbyBullResDef res = new LobbyMsg.GetLobbyBullResDef();
        res.iNum = Data.Bulls.Count;
        object[] records = Data.Bulls.ConvertAll(b => (object)new LobbyMsg.LobbyBullDef { szBullContent = b.Content, iWeight = b.Weight }).ToArray();
        session.Send(LobbyMsg.RADIUS_GET_LOBBY_BULL_RES, res.MsgHeadInfo, res, records);
    }

    private void GetGrandAward(Session session, byte[] body)
    {
        LobbyMsg.GetGrandAwardReqDef req = Read<LobbyMsg.GetGrandAwardReqDef>(body);
        LobbyMsg.GetGrandAwardResDef res = new LobbyMsg.GetGrandAwardResDef();
        res.iType = req.iType;
        res.iNum = Data.GrandAwards.Count;
        object[] records = Data.GrandAwards.ConvertAll(g => (object)new LobbyMsg.GrandAwardDef { szNickname = g.NickName, szContent = g.Content, szTime = g.Time }).ToArray();
        session.Send(LobbyMsg.RADIUS_GET_GRAND_AWARD_RES, res.MsgHeadInfo, res, records);
    }
}
