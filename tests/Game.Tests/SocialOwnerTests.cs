/*
 * Drives the social owner screens end to end through a TestWorld started in the lobby with its
 * servers. Each test sends string commands to world.Run: "set" a widget value, "call" a method on
 * a view, press a key or "wait". It then checks panel text through Social and TestWorld and the
 * server-side company and account records through Social.Company and Social.Account. Server
 * replies arrive asynchronously, so most checks that depend on a reply go through world.WaitFor.
 * GameData.Instance is the shared state that both the UI and the assertions read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SocialOwnerTests
{
    /// <summary>
    /// Login, Menu and Relief hold full view paths with the Social.View prefix. Home holds no
    /// prefix: the code passes it bare to Social.Label and Social.Input, and adds Social.View by
    /// hand where it calls a view method or checks visibility.
    /// </summary>
    private const string Login = Social.View + "BossLogin";
    private const string Home = "BossHomeComInfoPanel";
    private const string Menu = Social.View + "BossHomePlayerInfoPanel";
    private const string Relief = Social.View + "BossHomeSuccourPanel";

    /// <summary>
    /// olivia's owner home, once its mailbox and members have come.
    /// </summary>
    private static void EnterAsOwner(TestWorld world)
    {
        // The login panel opens once the company is entered; the password is typed into it and
        // confirmed.
        Social.Enter(world, "olivia", "olivia123");
        world.WaitFor(() => TestWorld.IsShown(Login));
        world.Run("set " + Login + "/m_Password olivia123", "call " + Login + " BtnOnClick_OK");
        // Both counts are awaited, 11 owner messages and 3 members. Later tests page, delete and
        // search against these loaded lists, so returning before both replies land would race
        // them.
        world.WaitFor(() => GameData.Instance.SocietyMsgListData.msgList.Count == 11 && GameData.Instance.SocietyMemberListData.memberList.Count == 3);
    }

    /// <summary>
    /// Rows cover an empty password, a 5-character one below the 6 to 16 range, and one of valid
    /// length that is wrong. The message box hides the login prompt until its OK is pressed, which
    /// brings the prompt back; Cancel then returns to the game area panel.
    /// </summary>
    [Theory]
    [InlineData("", "密码不能为空！")]
    [InlineData("olive", "密码长度为6到16位，请重新输入！")]
    [InlineData("olivia124", "密码错误！")]
    public void AWrongOwnerPasswordGetsItsMessageThenThePromptAgainAndCancelGoesBack(string password, string message)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.Enter(world, "olivia", "olivia123");
            world.WaitFor(() => TestWorld.IsShown(Login));
            Assert.Equal("星光商会", TestWorld.Text(Login + "/m_SocialName"));

            // A refused password shows its message at once, with no wait, so the length and empty
            // checks run on the client before anything is sent.
            world.Run("set " + Login + "/m_Password " + password, "call " + Login + " BtnOnClick_OK");
            Assert.Equal(message, TestWorld.Message());
            Assert.False(TestWorld.IsShown(Login));
            world.Run("call UIMessageView BtnOnClick_OK");
            Assert.True(TestWorld.IsShown(Login));

            world.Run("call " + Login + " BtnOnClick_Cancel");
            Assert.False(TestWorld.IsShown(Login));
            Assert.True(TestWorld.IsShown(Social.View + "GameAreaPanel"));
        }
    }

    [Fact]
    public void TheLoginPasswordOpensTheOwnerHomeWhichTheCommunityThenOpensStraight()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            EnterAsOwner(world);

            // Each home field is filled from the server data loaded at login: the welcome text,
            // the 11 messages, the owner name, the contact, level 3, 3 members, funds 500000 and
            // the notice.
            Assert.Equal("欢迎进入星光商会", Social.Label("BossHomeWelcomePanel/m_LabelWelcome"));
            Assert.Equal("11", Social.Label("BossHomeWelcomePanel/m_LabelMessageCount"));
            Assert.Equal("奥莉", Social.Input(Home + "/m_InputOwnerContent"));
            Assert.Equal("13900139000", Social.Input(Home + "/m_InputContactContent"));
            Assert.Equal("3", Social.Label(Home + "/m_LevelContent"));
            Assert.Equal("3", Social.Label(Home + "/m_MemberNumContent"));
            Assert.Equal("500000", Social.Label(Home + "/m_CompanyFortuneContent"));
            Assert.Equal("欢迎加入星光商会，每周五晚八点活动！", Social.Input(Home + "/m_InputNoticeContent"));

            // Leaving for the lobby and coming back through the bottom bar's social button opens
            // the home directly. After a successful login, the prompt is not shown again on
            // re-entry.
            world.Run("call " + Social.View + Home + " OnBtnClick_Lobby");
            Assert.True(TestWorld.IsShown(Social.View + "GameAreaPanel"));
            world.Run("call UILobbyView/BottomButtonPanel OnBtnClick_Social");
            Assert.True(TestWorld.IsShown(Social.View + Home));
            Assert.False(TestWorld.IsShown(Login));
        }
    }

    [Fact]
    public void TheNoticeIsCutTo40CharactersAndKeptByTheServer()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            EnterAsOwner(world);
            // The phrase is six characters repeated 8 times, 48 in all. Only the first 40 reach
            // the server record and stay in the input. Only "set" is run here, so setting the
            // input is what sends the notice.
            string notice = string.Concat(Enumerable.Repeat("周末一起来玩", 8));
            world.Run("set " + Social.View + Home + "/m_InputNoticeContent " + notice);

            world.WaitFor(() => Social.Company(world, "星光商会").Notice == notice.Substring(0, 40));
            Assert.Equal(notice.Substring(0, 40), Social.Input(Home + "/m_InputNoticeContent"));

            // A refresh that comes while the owner types keeps the typed text, which the edit's end sends.
            UIInput input = TestWorld.Find(Social.View + Home + "/m_InputNoticeContent").GetComponent<UIInput>();
            input.isSelected = true;
            input.value = "周五见";
            // The current SocietyComplexInfo object is kept so the wait below can tell, by
            // reference, when the refresh reply has replaced it.
            object shown = GameData.Instance.SocietyComplexInfo;
            world.Run("call " + Menu + " OnBtnClick_Refresh " + Menu);
            world.WaitFor(() => GameData.Instance.SocietyComplexInfo != shown);
            // Deselecting ends the edit. Only then does the typed text, which survived the
            // refresh, reach the server.
            input.isSelected = false;
            world.WaitFor(() => Social.Company(world, "星光商会").Notice == "周五见");
        }
    }

    [Fact]
    public void TheMemberViewListsTheMembers()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            EnterAsOwner(world);
            // Opens the member view from the home.
            world.Run("call " + Social.View + Home + " OnBtnClick_Manage");

            // The list's "name" column shows user ids, not nicknames, in the order owner then the
            // two members. The ids come from the server accounts and are turned into strings by
            // concatenation with "".
            string[] ids = new[] { "olivia", "mia", "max" }.Select(n => "" + Social.Account(world, n).UserId).ToArray();
            Assert.Equal(ids, Social.Rows("NeighbourListPanel/m_ScrollPanel", "name"));
        }
    }

    [Fact]
    public void AReliefMovesFundsToTheMemberFoundByNickname()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            EnterAsOwner(world);
            // Opens the relief panel from the menu, types a nickname and searches. The found
            // member's nickname and account id fill the panel's labels.
            world.Run("call " + Menu + " OnBtnClick_Succour", "set " + Relief + "/m_InputNickname 米娅", "call " + Relief + " OnBtnClick_SearchNick");
            world.WaitFor(() => Social.Label("BossHomeSuccourPanel/m_LabelNickname") == "米娅");
            Assert.Equal("" + Social.Account(world, "mia").UserId, Social.Label("BossHomeSuccourPanel/m_LabelAccount"));

            // Two Add clicks set 20000, at 10000 each. The second password is then typed and the
            // relief confirmed.
            world.Run("call " + Relief + " OnBtnClick_Add", "call " + Relief + " OnBtnClick_Add", "wait 3",
                "set " + Relief + "/m_PasswordOther oliviapw2", "call " + Relief + " OnBtnClick_OK");
            // Funds go from 500000 to 480000. The member's second money rises to 320000. The
            // company history's last entry records -20000, and the account label is cleared once
            // the relief is done.
            world.WaitFor(() => Social.Label(Home + "/m_CompanyFortuneContent") == "480000");
            Assert.Equal(320000, Social.Account(world, "mia").SecondMoney);
            Assert.Equal(-20000, Social.Company(world, "星光商会").History.Last().Money);
            Assert.Equal("", Social.Label("BossHomeSuccourPanel/m_LabelAccount"));
        }
    }

    /// <summary>
    /// Each Add click raises the amount by 10000, up to the funds and up to 200000. The amount is
    /// shown in capital numerals in brackets. With 500000 funds, 21 clicks would reach 210000 but
    /// stop at 200000. With 115000 funds, 12 clicks would reach 120000 but stop at 110000, the last
    /// step within the funds. With 5000 funds, no step fits and the amount stays zero.
    /// </summary>
    [Theory]
    [InlineData(500000, 21, "[ 贰拾万 ]")]
    [InlineData(115000, 12, "[ 壹拾壹万 ]")]
    [InlineData(5000, 1, "[ 零 ]")]
    public void TheReliefMovesBy10000WithinTheFundsAnd200000InCapitalNumerals(int funds, int adds, string shown)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            // The funds are changed on the server record before login, so the home and the relief
            // panel load the new value.
            Social.Company(world, "星光商会").Funds = funds;
            EnterAsOwner(world);
            world.Run("call " + Menu + " OnBtnClick_Succour");
            for (int i = 0; i < adds; i++)
            {
                world.Run("call " + Relief + " OnBtnClick_Add");
            }
            Assert.Equal(shown, Social.Label("BossHomeSuccourPanel/m_LabelMoneyNum"));
        }
    }

    /// <summary>
    /// Rows: an empty nickname, where the 3 members the home loaded remain; an unknown nickname,
    /// whose search empties the member list; and a found member with a wrong second password. Each
    /// row is refused with its own message, and the funds stay at 500000.
    /// </summary>
    [Theory]
    [InlineData("", 3, "oliviapw2", "抱歉，您输入的昵称不正确，请重新输入")]
    [InlineData("无名氏", 0, "oliviapw2", "抱歉，您输入的帐号不正确，请重新输入")]
    [InlineData("米娅", 1, "olivia000", "抱歉,二级密码错误,不能救济")]
    public void AReliefToNoMemberOrWithAWrongSecondPasswordIsRefused(string nick, int found, string second, string message)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            EnterAsOwner(world);
            world.Run("call " + Menu + " OnBtnClick_Succour", "set " + Relief + "/m_InputNickname " + nick, "call " + Relief + " OnBtnClick_SearchNick");
            // Without a nickname nothing is searched, and the members stay as the home loaded them.
            world.WaitFor(() => GameData.Instance.SocietyMemberListData.memberList.Count == found);
            world.Run("call " + Relief + " OnBtnClick_Add", "wait 3", "set " + Relief + "/m_PasswordOther " + second, "call " + Relief + " OnBtnClick_OK");

            // The refusal arrives as a server reply, so the message box is awaited before its text
            // is compared.
            world.WaitFor(() => TestWorld.Message() != null);
            Assert.Equal(message, TestWorld.Message());
            Assert.Equal(500000, Social.Company(world, "星光商会").Funds);
        }
    }

    [Fact]
    public void RemovingTheFoundMemberTakesItOutOfTheCompany()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            EnterAsOwner(world);
            // Kicking out before any member is found shows an error message at once, with no
            // server round trip awaited.
            world.Run("call " + Menu + " OnBtnClick_Succour", "call " + Relief + " OnBtnClick_KickOut");
            Assert.Equal("游戏帐号或者呢称错误!", TestWorld.Message());

            // After the message is dismissed, a member is searched by nickname and kicked. The
            // home's member count falls from 3 to 2, and the server record no longer lists that
            // account.
            world.Run("call UIMessageView BtnOnClick_OK", "set " + Relief + "/m_InputNickname 麦克斯", "call " + Relief + " OnBtnClick_SearchNick");
            world.WaitFor(() => Social.Label("BossHomeSuccourPanel/m_LabelNickname") == "麦克斯");
            world.Run("call " + Relief + " OnBtnClick_KickOut");
            world.WaitFor(() => Social.Label(Home + "/m_MemberNumContent") == "2");
            Assert.False(Social.IsMember(world, "星光商会", "max"));
        }
    }

    [Fact]
    public void TheHistoryShowsTenAPageAndKeepsItsReadMarksAfterARestart()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            EnterAsOwner(world);
            string history = Social.View + "BossHomeHistoryPanel";
            world.Run("call " + Menu + " OnBtnClick_History");
            // Item_9 appearing means ten rows have been laid out, which is one full page.
            world.WaitFor(() => TestWorld.IsShown(history + "/m_ScollPanel/Item_9"));

            string rows = "BossHomeHistoryPanel/m_ScollPanel";
            // The first three rows are a donation of 10000, a relief of 20000 and a donation of
            // 30000. Each row fills either the donate or the relief column and leaves the other
            // empty.
            Assert.Equal(new[] { "米娅", "米娅", "麦克斯" }, Social.Rows(rows, "m_Nick").Take(3));
            Assert.Equal(new[] { "10000", "", "30000" }, Social.Rows(rows, "m_Donate").Take(3));
            Assert.Equal(new[] { "", "20000", "" }, Social.Rows(rows, "m_Succour").Take(3));
            // The time label is the record's stored time passed through Misc.FormatTime.
            Assert.Equal(Misc.FormatTime(1796112000), Social.Label(rows + "/Item_0/m_Time"));
            Assert.All(Social.Rows(rows, "m_Flag"), flag => Assert.Equal("未", flag));
            // Tagging the second row marks it read. The next page then holds 2 rows, so the
            // history has 12 entries.
            world.Run("call " + history + " BtnOnClick_Tag " + history + "/m_ScollPanel/Item_1/m_Flag", "call " + history + " OnBtnClick_NextPage");
            Assert.Equal(2, Social.Rows(rows, "m_Nick").Length);

            // After the restart and a fresh login, only the second row shows as read, so the mark
            // outlives the client restart.
            world.Restart("lobby");
            EnterAsOwner(world);
            world.Run("call " + Menu + " OnBtnClick_History");
            world.WaitFor(() => TestWorld.IsShown(history + "/m_ScollPanel/Item_9"));
            Assert.Equal(new[] { "未", "已", "未" }, Social.Rows(rows, "m_Flag").Take(3));
        }
    }

    [Fact]
    public void ApplicationsShowTenAPageAndAreAcceptedOrRejectedOnAnyPage()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            LobbyData data = world.Lobby.Data;
            // Range(2, 10) yields 2 to 11, formatted with two digits as boss02 to boss11, plus one
            // more applicant: 11 applications of Type 1. They are added before login so the home
            // loads them.
            foreach (string name in Enumerable.Range(2, 10).Select(i => "boss" + i.ToString("00")).Append("nina"))
            {
                Social.Company(world, "星光商会").Messages.Add(new LobbyData.Message { Id = data.NewMessageId(), Type = 1, To = "olivia", From = name, Time = 1796112000 });
            }
            EnterAsOwner(world);
            string apply = Social.View + "BossHomeApplyListPanel";
            string rows = "BossHomeApplyListPanel/m_ScrollPanel";
            world.Run("call " + Menu + " OnBtnClick_ApplyList");
            world.WaitFor(() => Social.Rows(rows, "m_PlayerNick").Length == 10);
            // The first row shows message id 1 and the applicant's nickname, not the account name.
            Assert.Equal(new[] { "1", "掌柜02" }, new[] { Social.Label(rows + "/Item_0/m_MsgID"), Social.Label(rows + "/Item_0/m_PlayerNick") });

            // The second page holds only the eleventh application.
            world.Run("call " + apply + " OnBtnClick_NextPage");
            Assert.Equal(new[] { "妮娜" }, Social.Rows(rows, "m_PlayerNick"));
            // Accepting from page two makes that applicant a member, and the home's count goes
            // from 3 to 4. The local list keeps the other 10, and the view returns to the first
            // page.
            world.Run("call " + apply + " OnBtnClick_Accept " + apply + "/m_ScrollPanel/Item_0/m_PlayerNick");
            world.WaitFor(() => Social.IsMember(world, "星光商会", "nina"));
            world.WaitFor(() => Social.Label(Home + "/m_MemberNumContent") == "4");
            Assert.Equal(10, GameData.Instance.SocietyApplyMsgListData.applyMsgList.Count);
            Assert.Equal("掌柜02", Social.Rows(rows, "m_PlayerNick")[0]);

            // Rejecting the first row removes that application without adding the member. The next
            // applicant moves up, and 9 applications remain on the server.
            world.Run("call " + apply + " OnBtnClick_Reject " + apply + "/m_ScrollPanel/Item_0/m_PlayerNick");
            world.WaitFor(() => Social.Rows(rows, "m_PlayerNick")[0] == "掌柜03");
            Assert.False(Social.IsMember(world, "星光商会", "boss02"));
            Assert.Equal(9, Social.Company(world, "星光商会").Messages.Count(m => m.Type == 1));

            // RejectAll empties both the panel and the server's applications.
            world.Run("call " + apply + " OnBtnClick_RejectAll");
            world.WaitFor(() => Social.Rows(rows, "m_PlayerNick").Length == 0);
            Assert.DoesNotContain(Social.Company(world, "星光商会").Messages, m => m.Type == 1);
        }
    }

    [Fact]
    public void TheOwnersMailShowsTenAPageAndDeletesOneOrAll()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            EnterAsOwner(world);
            string mail = Social.View + "BossMailListPanel";
            string rows = "BossMailListPanel/m_ScrollPanel";
            world.Run("call " + Menu + " OnBtnClick_Mail");
            // The first page shows 10 of the 11 loaded mails. The text is built from the company
            // name, the donor's nickname and the amount.
            Assert.Equal(10, Social.Rows(rows, "m_Content").Length);
            Assert.Equal("【星光商会】捐赠【米娅】 10000 金币，已经成功!谢谢!", Social.Rows(rows, "m_Content")[0]);

            world.Run("call " + mail + " OnBtnClick_NextPage");
            Assert.Single(Social.Rows(rows, "m_Content"));
            // Past the loaded ones the next page asks the server for what came since.
            Social.Company(world, "星光商会").Messages.Add(new LobbyData.Message { Id = 999, Type = 3, To = "olivia", From = "max", Amount = 50000, Time = 1796200000 });
            // The second page then shows the one loaded mail plus the newly fetched one.
            world.Run("call " + mail + " OnBtnClick_NextPage");
            world.WaitFor(() => Social.Rows(rows, "m_Content").Length == 2);
            Assert.Equal("【星光商会】捐赠【麦克斯】 50000 金币，已经成功!谢谢!", Social.Rows(rows, "m_Content")[1]);

            // msgList[10] is the eleventh mail, which sits at Item_0 on the second page. Deleting
            // it leaves 11 owner mails on the server, with a full page of 10 shown.
            int deleted = GameData.Instance.SocietyMsgListData.msgList[10].MsgId;
            world.Run("call " + mail + " OnBtnClick_Delete " + mail + "/m_ScrollPanel/Item_0/m_Time");
            world.WaitFor(() => Social.Rows(rows, "m_Content").Length == 10);
            Assert.Equal(11, Social.Company(world, "星光商会").Messages.Count(m => m.To == "olivia"));
            Assert.DoesNotContain(Social.Company(world, "星光商会").Messages, m => m.Id == deleted);

            // DeleteAll removes every mail addressed to the owner from both the panel and the
            // server.
            world.Run("call " + mail + " OnBtnClick_DeleteAll");
            world.WaitFor(() => Social.Rows(rows, "m_Content").Length == 0);
            Assert.DoesNotContain(Social.Company(world, "星光商会").Messages, m => m.To == "olivia");
        }
    }

    [Fact]
    public void RefreshBringsTheServersStateToTheOwnerHome()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            EnterAsOwner(world);
            // The server values are changed after login, so only the refresh can bring them to the
            // funds label and to UserAuthenRes.SecondMoney. The refresh also shows the welcome
            // panel again.
            Social.Company(world, "星光商会").Funds = 654321;
            Social.Account(world, "olivia").SecondMoney = 777;

            world.Run("call " + Menu + " OnBtnClick_Refresh " + Menu);
            world.WaitFor(() => Social.Label(Home + "/m_CompanyFortuneContent") == "654321" && GameData.Instance.UserAuthenRes.SecondMoney == 777);
            Assert.True(TestWorld.IsShown(Social.View + "BossHomeWelcomePanel"));
        }
    }
}
