// Stand-in lobby server: the community ("company") requests, answered from the companies of
// LobbyData. A join leaves an application in the owner's mailbox; a donation moves silver from
// the member to the funds and leaves a message for the owner; a relief moves funds to a member
// and leaves a message for the member; both are kept in the company's history.
using System;
using System.Collections.Generic;
using Common;
using Game.Network.Message;

public partial class LobbyServer
{
    // The most a donation or a relief may move, as the panels allow.
    private const int SOCIETY_MONEY_MAX = 200000;

    // Errors of the replies that the client shows by their number; SocietyMsg's SE_* are the others.
    private const sbyte SE_TOKEN_ERROR = 1;
    private const sbyte SE_NO_SOCIETY = 2;
    private const sbyte SE_NOT_OWNER = 3;
    private const sbyte SE_REFUSED = 9;
    private const sbyte SE_NO_MSG = 10;

    partial void RegisterSociety()
    {
        handlers[SocietyMsg.SOCIETY_ENTRY_REQ] = Answered<SocietyMsg.SocietyUserReqDef>(DescribeSociety);
        handlers[SocietyMsg.GET_MYCOMPANY_INFO_REQ] = Answered<SocietyMsg.SocietyUserReqDef>(DescribeSociety);
        handlers[SocietyMsg.GET_BOSS_COMPANY_INFO_REQ] = Answered<SocietyMsg.SocietyUserReqDef>(DescribeSociety);
        handlers[SocietyMsg.SOCIETY_JOIN_REQ] = Answered<SocietyMsg.SocietyJoinReqDef>(JoinSociety);
        handlers[SocietyMsg.SOCIETY_APPLY_EXIT_REQ] = Answered<SocietyMsg.SocietyUserReqDef>(QuitSociety);
        handlers[SocietyMsg.SOCIETY_MODIFY_MEMBER_REQ] = Answered<SocietyMsg.ModifyMemberReqDef>(ModifyMember);
        handlers[SocietyMsg.MODIFY_SOCIETY_INTRO_REQ] = Answered<SocietyMsg.ModifySocietyIntroReqDef>(ModifySocietyIntro);
        handlers[SocietyMsg.SOCIETY_DONATE_REQ] = Answered<SocietyMsg.SocietyDonateReqDef>(Donate);
        handlers[SocietyMsg.SOCIETY_SUCCOUR_REQ] = Answered<SocietyMsg.SocietySuccourReqDef>(Succour);
        handlers[SocietyMsg.REMOVE_MEMBER_REQ] = Answered<SocietyMsg.SocietyMemberReqDef>(RemoveMember);
        handlers[SocietyMsg.SOCIETY_APPLY_RESULT_REQ] = Answered<SocietyMsg.SocietyApplyResultReqDef>(AnswerApplication);
        handlers[SocietyMsg.SOCIETY_APPLY_RESULT_CLEAR_REQ] = Answered<SocietyMsg.SocietyUserReqDef>(RejectApplications);
        handlers[SocietyMsg.GET_ALL_COMPANY_LIST_REQ] = GetCompanyList;
        handlers[SocietyMsg.GET_ALL_SOCIETY_MEMBERS_REQ] = GetMembers;
        handlers[SocietyMsg.SEARCH_MEMBER_REQ] = SearchMember;
        handlers[SocietyMsg.GET_ALL_SOCIETYMSG_REQ] = GetSocietyMsgs;
        handlers[SocietyMsg.DELETE_SOCIETYMSG_REQ] = DeleteSocietyMsg;
        handlers[SocietyMsg.GET_ALL_DONATESUCCOUR_REQ] = GetHistory;
    }

    private static int Now()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    private LobbyData.Account FindAccount(string name)
    {
        return Data.Accounts.Find(a => a.Name == name);
    }

    private string NickOf(string name)
    {
        LobbyData.Account account = FindAccount(name);
        return account == null ? string.Empty : account.NickName ?? string.Empty;
    }

    private LobbyData.Company CompanyOf(string name)
    {
        return Data.Companies.Find(c => c.Members.Exists(m => m.Name == name));
    }

    private LobbyData.Company OwnedBy(LobbyData.Account account)
    {
        return Data.Companies.Find(c => c.Owner == account.Name);
    }

    /// <summary>
    /// The request's player, or null when its id and token do not match.
    /// </summary>
    private LobbyData.Account Player<T>(byte[] body, out T req) where T : SocietyMsg.SocietyUserReqDef, new()
    {
        req = Read<T>(body);
        req.NormalizeMarshaledString();
        return Authorized(req.UserId, req.UserToken);
    }

    /// <summary>
    /// A request answered with where its player stands after it (the reply's code is the
    /// request's plus one): rule does what it asks and gives its error, 0 when done; a request
    /// without a valid token gets a token error.
    /// </summary>
    private Handler Answered<T>(Func<LobbyData.Account, T, sbyte> rule) where T : SocietyMsg.SocietyUserReqDef, new()
    {
        return (session, body) =>
        {
            T req;
            LobbyData.Account account = Player(body, out req);
            SocietyMsg.SocietyInfoResDef res = new SocietyMsg.SocietyInfoResDef();
            res.Error = account == null ? SE_TOKEN_ERROR : rule(account, req);
            if (account != null)
            {
                Describe(account, res);
            }
            session.Send((byte)(body[1] + 1), res.MsgHeadInfo, res);
        };
    }

    private void Describe(LobbyData.Account account, SocietyMsg.SocietyInfoResDef res)
    {
        res.SecondMoney = account.SecondMoney;
        LobbyData.Company company = CompanyOf(account.Name);
        if (company == null)
        {
            return;
        }
        res.Role = company.Owner == account.Name ? SocietyMsg.ROLE_OWNER : SocietyMsg.ROLE_MEMBER;
        res.SocietyInfo.SocietyId = company.SocietyId;
        res.SocietyInfo.SocietyName = company.Name;
        res.SocietyInfo.NickName = NickOf(company.Owner);
        res.SocietyInfo.SocietyExp = company.Level;
        res.SocietyInfo.MemberCount = company.Members.Count;
        res.SocietyInfo.SocietyMoney = company.Funds;
        res.SocietyInfo.SocietyIntro = company.Notice;
        res.SelfInfo.MemberIntro = company.Members.Find(m => m.Name == account.Name).Contact;
    }

    private sbyte DescribeSociety(LobbyData.Account account, SocietyMsg.SocietyUserReqDef req)
    {
        return 0;
    }

    /// <summary>
    /// The companies from the first up to the end of the page after the one asked for, so the
    /// client holds the next page before it shows it; PageCount counts every page (at least one).
    /// </summary>
    private void GetCompanyList(Session session, byte[] body)
    {
        SocietyMsg.GetCompanyListReqDef req;
        Player(body, out req);
        int perPage = SocialListPanel.COMPANY_NUM_PER_PAGE;
        List<object> records = new List<object>();
        for (int i = 0; i < Data.Companies.Count && i < (req.PageIndex + 2) * perPage; i++)
        {
            LobbyData.Company company = Data.Companies[i];
            records.Add(new SocietyMsg.SocietySimpleInfoItemDef
            {
                SocietyId = company.SocietyId,
                SocietyName = company.Name,
                NickName = NickOf(company.Owner),
                SocietyExp = company.Level,
                MemberCount = company.Members.Count,
                SocietyIntro = company.Notice,
            });
        }
        SocietyMsg.CompanyListResDef res = new SocietyMsg.CompanyListResDef();
        res.PageCount = Math.Max(1, (Data.Companies.Count + perPage - 1) / perPage);
        res.iNum = records.Count;
        session.Send(SocietyMsg.GET_ALL_COMPANY_LIST_RES, res.MsgHeadInfo, res, records.ToArray());
    }

    /// <summary>
    /// Leaves an application in the owner's mailbox; an owner cannot apply, nor anyone twice to
    /// one company.
    /// </summary>
    private sbyte JoinSociety(LobbyData.Account account, SocietyMsg.SocietyJoinReqDef req)
    {
        LobbyData.Company company = Data.Companies.Find(c => c.SocietyId == req.SocietyId);
        if (company == null)
        {
            return SE_NO_SOCIETY;
        }
        if (OwnedBy(account) != null || company.Messages.Exists(m => m.Type == (int)SocietyMsgType.COMPANY_MSG_APPLY && m.From == account.Name))
        {
            return SE_REFUSED;
        }
        company.Messages.Add(new LobbyData.Message { Id = Data.NewMessageId(), Type = (int)SocietyMsgType.COMPANY_MSG_APPLY, To = company.Owner, From = account.Name, Time = Now() });
        return 0;
    }

    /// <summary>
    /// A member leaves its company; the owner cannot.
    /// </summary>
    private sbyte QuitSociety(LobbyData.Account account, SocietyMsg.SocietyUserReqDef req)
    {
        LobbyData.Company company = CompanyOf(account.Name);
        if (company == null)
        {
            return SE_NO_SOCIETY;
        }
        if (company.Owner == account.Name)
        {
            return SE_REFUSED;
        }
        company.Members.RemoveAll(m => m.Name == account.Name);
        return 0;
    }

    private void SendMembers(Session session, byte type, IEnumerable<LobbyData.Member> members, bool simple)
    {
        List<object> records = new List<object>();
        foreach (LobbyData.Member member in members)
        {
            LobbyData.Account account = FindAccount(member.Name);
            records.Add(new SocietyMsg.SocietyMemberInfoItemDef { UserId = account.UserId, NickName = simple ? string.Empty : NickOf(member.Name) });
        }
        SocietyMsg.SocietyMemberListResDef res = new SocietyMsg.SocietyMemberListResDef();
        res.iNum = records.Count;
        session.Send(type, res.MsgHeadInfo, res, records.ToArray());
    }

    private void GetMembers(Session session, byte[] body)
    {
        SocietyMsg.GetSocietyMembersReqDef req;
        LobbyData.Account account = Player(body, out req);
        LobbyData.Company company = account == null ? null : CompanyOf(account.Name);
        SendMembers(session, SocietyMsg.GET_ALL_SOCIETY_MEMBERS_RES, company == null ? new List<LobbyData.Member>() : company.Members, req.SimpleStyle != 0);
    }

    /// <summary>
    /// The owner's members with the nickname asked for.
    /// </summary>
    private void SearchMember(Session session, byte[] body)
    {
        SocietyMsg.SearchMemberReqDef req;
        LobbyData.Account account = Player(body, out req);
        LobbyData.Company company = account == null ? null : OwnedBy(account);
        SendMembers(session, SocietyMsg.SEARCH_MEMBER_RES,
            company == null ? new List<LobbyData.Member>() : company.Members.FindAll(m => NickOf(m.Name) == req.NickName), false);
    }

    private sbyte ModifyMember(LobbyData.Account account, SocietyMsg.ModifyMemberReqDef req)
    {
        LobbyData.Company company = CompanyOf(account.Name);
        if (company == null)
        {
            return SE_NO_SOCIETY;
        }
        company.Members.Find(m => m.Name == account.Name).Contact = req.MemberIntro;
        return 0;
    }

    private sbyte ModifySocietyIntro(LobbyData.Account account, SocietyMsg.ModifySocietyIntroReqDef req)
    {
        LobbyData.Company company = OwnedBy(account);
        if (company == null)
        {
            return SE_NOT_OWNER;
        }
        company.Notice = req.SocietyIntro;
        return 0;
    }

    /// <summary>
    /// A member with a numeric contact gives silver to the funds with the second password.
    /// </summary>
    private sbyte Donate(LobbyData.Account account, SocietyMsg.SocietyDonateReqDef req)
    {
        LobbyData.Company company = CompanyOf(account.Name);
        if (company == null)
        {
            return SE_NO_SOCIETY;
        }
        string contact = company.Members.Find(m => m.Name == account.Name).Contact;
        sbyte error = account.SecondPassword.Length == 0 || account.SecondPassword != req.SecondPassword ? SocietyMsg.SE_SECOND_PASSWORD
            : string.IsNullOrEmpty(contact) || !StringUtil.IsNumber(contact) ? SocietyMsg.SE_NO_CONTACT
            : MoneyError(req.Money, account.SecondMoney);
        if (error == 0)
        {
            account.SecondMoney -= req.Money;
            company.Funds += req.Money;
            company.History.Add(new LobbyData.Record { Name = account.Name, Money = req.Money, Time = Now() });
            company.Messages.Add(new LobbyData.Message { Id = Data.NewMessageId(), Type = (int)SocietyMsgType.COMPANY_MSG_DONATION, To = company.Owner, From = account.Name, Amount = req.Money, Time = Now() });
        }
        return error;
    }

    /// <summary>
    /// A donation or a relief is above 0, at most SOCIETY_MONEY_MAX and at most what it comes from.
    /// </summary>
    private static sbyte MoneyError(int money, int from)
    {
        return money <= 0 || money > SOCIETY_MONEY_MAX ? SocietyMsg.SE_AMOUNT : money > from ? SocietyMsg.SE_NOT_ENOUGH : (sbyte)0;
    }

    /// <summary>
    /// The owner's member named by user id and nickname; null when there is no such member.
    /// </summary>
    private LobbyData.Account MemberOf(LobbyData.Company company, SocietyMsg.SocietyMemberReqDef req)
    {
        LobbyData.Account member = FindAccount(company.Members.Find(m => FindAccount(m.Name).UserId == req.MemberId)?.Name);
        return member != null && member.NickName == req.NickName ? member : null;
    }

    /// <summary>
    /// The owner gives a member silver from the funds with the owner's second password.
    /// </summary>
    private sbyte Succour(LobbyData.Account account, SocietyMsg.SocietySuccourReqDef req)
    {
        LobbyData.Company company = OwnedBy(account);
        LobbyData.Account member = company == null ? null : MemberOf(company, req);
        sbyte error = company == null ? SE_NOT_OWNER
            : member == null ? SocietyMsg.SE_NO_MEMBER
            : account.SecondPassword.Length == 0 || account.SecondPassword != req.SecondPassword ? SocietyMsg.SE_SECOND_PASSWORD
            : MoneyError(req.Money, company.Funds);
        if (error == 0)
        {
            company.Funds -= req.Money;
            member.SecondMoney += req.Money;
            company.History.Add(new LobbyData.Record { Name = member.Name, Money = -req.Money, Time = Now() });
            company.Messages.Add(new LobbyData.Message { Id = Data.NewMessageId(), Type = (int)SocietyMsgType.COMPANY_MSG_RELIEF, To = member.Name, From = account.Name, Amount = req.Money, Time = Now() });
        }
        return error;
    }

    /// <summary>
    /// The owner removes a member other than the owner.
    /// </summary>
    private sbyte RemoveMember(LobbyData.Account account, SocietyMsg.SocietyMemberReqDef req)
    {
        LobbyData.Company company = OwnedBy(account);
        LobbyData.Account member = company == null ? null : MemberOf(company, req);
        if (company == null)
        {
            return SE_NOT_OWNER;
        }
        if (member == null || member == account)
        {
            return SocietyMsg.SE_NO_MEMBER;
        }
        company.Members.RemoveAll(m => m.Name == member.Name);
        return 0;
    }

    /// <summary>
    /// The player's mailbox of its company, or (ReqType 1) the owner's applications.
    /// </summary>
    private List<LobbyData.Message> Mailbox(LobbyData.Account account, int reqType)
    {
        LobbyData.Company company = account == null ? null : CompanyOf(account.Name);
        if (company == null)
        {
            return new List<LobbyData.Message>();
        }
        bool applications = reqType == (int)SocietyMsgType.COMPANY_MSG_APPLY;
        return company.Messages.FindAll(m => m.To == account.Name && (m.Type == (int)SocietyMsgType.COMPANY_MSG_APPLY) == applications);
    }

    /// <summary>
    /// The messages of the mailbox (or the applications) after the first offset ones.
    /// </summary>
    private void SendMailbox(Session session, byte type, sbyte error, LobbyData.Account account, int reqType, int offset)
    {
        List<LobbyData.Message> mailbox = Mailbox(account, reqType);
        LobbyData.Company company = mailbox.Count == 0 ? null : CompanyOf(account.Name);
        List<object> records = new List<object>();
        for (int i = Math.Max(0, offset); i < mailbox.Count; i++)
        {
            LobbyData.Message m = mailbox[i];
            records.Add(new SocietyMsg.SocietyMsgItemDef
            {
                MsgId = m.Id,
                MsgType = (sbyte)m.Type,
                LogTime = m.Time,
                SendNickName = NickOf(m.From),
                RecvNickName = NickOf(m.To),
                MsgContent = company.Name,
                ExtraInfo1 = m.Amount,
            });
        }
        SocietyMsg.SocietyMsgListResDef res = new SocietyMsg.SocietyMsgListResDef();
        res.Error = error;
        res.ReqType = reqType;
        res.Count = mailbox.Count;
        res.iNum = records.Count;
        session.Send(type, res.MsgHeadInfo, res, records.ToArray());
    }

    private void GetSocietyMsgs(Session session, byte[] body)
    {
        SocietyMsg.GetSocietyMsgReqDef req;
        LobbyData.Account account = Player(body, out req);
        SendMailbox(session, SocietyMsg.GET_ALL_SOCIETYMSG_RES, 0, account, req.ReqType, req.Offset);
    }

    /// <summary>
    /// Deletes one message of the player's mailbox, or all of them (MsgIndex -2).
    /// </summary>
    private void DeleteSocietyMsg(Session session, byte[] body)
    {
        SocietyMsg.DeleteSocietyMsgReqDef req;
        LobbyData.Account account = Player(body, out req);
        List<LobbyData.Message> mailbox = Mailbox(account, -1);
        List<LobbyData.Message> deleted = req.MsgIndex == -2 ? mailbox : mailbox.FindAll(m => m.Id == req.MsgId);
        LobbyData.Company company = account == null ? null : CompanyOf(account.Name);
        if (company != null)
        {
            company.Messages.RemoveAll(m => deleted.Contains(m));
        }
        sbyte error = account == null ? SE_TOKEN_ERROR : deleted.Count == 0 && req.MsgIndex != -2 ? SE_NO_MSG : (sbyte)0;
        SendMailbox(session, SocietyMsg.DELETE_SOCIETYMSG_RES, error, account, -1, int.MaxValue);
    }

    /// <summary>
    /// The owner's donations and reliefs after the first Offset ones.
    /// </summary>
    private void GetHistory(Session session, byte[] body)
    {
        SocietyMsg.GetDonateSuccourReqDef req;
        LobbyData.Account account = Player(body, out req);
        LobbyData.Company company = account == null ? null : OwnedBy(account);
        List<object> records = new List<object>();
        for (int i = Math.Max(0, req.Offset); company != null && i < company.History.Count; i++)
        {
            LobbyData.Record record = company.History[i];
            LobbyData.Account player = FindAccount(record.Name);
            records.Add(new SocietyMsg.SocietyDonateItemDef { UserId = player.UserId, NickName = NickOf(record.Name), SecondMoney = record.Money, RecordTime = record.Time });
        }
        SocietyMsg.DonateSuccourListResDef res = new SocietyMsg.DonateSuccourListResDef();
        res.iNum = records.Count;
        session.Send(SocietyMsg.GET_ALL_DONATESUCCOUR_RES, res.MsgHeadInfo, res, records.ToArray());
    }

    /// <summary>
    /// The owner accepts or rejects an application; an accepted player leaves its company, if
    /// any, and becomes a member (an owner stays where it is).
    /// </summary>
    private sbyte AnswerApplication(LobbyData.Account account, SocietyMsg.SocietyApplyResultReqDef req)
    {
        LobbyData.Company company = OwnedBy(account);
        LobbyData.Message application = company == null ? null
            : company.Messages.Find(m => m.Id == req.MsgId && m.Type == (int)SocietyMsgType.COMPANY_MSG_APPLY);
        if (company == null)
        {
            return SE_NOT_OWNER;
        }
        if (application == null)
        {
            return SE_NO_MSG;
        }
        company.Messages.Remove(application);
        LobbyData.Account player = FindAccount(application.From);
        if (req.Agree != 0 && player != null && OwnedBy(player) == null)
        {
            foreach (LobbyData.Company other in Data.Companies)
            {
                other.Members.RemoveAll(m => m.Name == player.Name);
            }
            company.Members.Add(new LobbyData.Member { Name = player.Name });
        }
        return 0;
    }

    private sbyte RejectApplications(LobbyData.Account account, SocietyMsg.SocietyUserReqDef req)
    {
        LobbyData.Company company = OwnedBy(account);
        if (company == null)
        {
            return SE_NOT_OWNER;
        }
        company.Messages.RemoveAll(m => m.Type == (int)SocietyMsgType.COMPANY_MSG_APPLY);
        return 0;
    }
}
