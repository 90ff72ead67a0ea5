/*
 * Tests the community screens: the company list for a player in no company, the member home with
 * its player info, mail, neighbours, donation and quitting, and the entry for an owner. Social
 * holds the shared steps. Enter logs in and opens the community, EnterAsMember also waits for
 * mia's eleven messages, and the lookups read UILobbyView labels and inputs or the server's
 * companies and accounts. Server data is changed before a login or refresh to show it carried
 * through, and server results are awaited with WaitFor before they are read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Steps the community tests share: the players of data/lobby.json are nina (in no company),
/// mia and max (members of 星光商会) and olivia (its owner).
/// </summary>
public static class Social
{
    public const string View = "UILobbyView/";

    /// <summary>
    /// The community opens right after login; which panel shows depends on the account's place in a
    /// company.
    /// </summary>
    public static void Enter(TestWorld world, string name, string password)
    {
        world.LogIn(name, password);
        world.Run("call UILobbyView/BottomButtonPanel OnBtnClick_Social");
    }

    /// <summary>
    /// mia's member home, once its mailbox has come.
    /// </summary>
    public static void EnterAsMember(TestWorld world)
    {
        Enter(world, "mia", "mia12345");
        // The member home shows before its mailbox fills, so tests that count or page mail need
        // this wait. Eleven messages is one more than a mail page holds.
        world.WaitFor(() => GameData.Instance.SocietyMsgListData.msgList.Count == 11);
    }

    public static string Label(string path)
    {
        return TestWorld.Text(View + path);
    }

    public static string Input(string path)
    {
        return TestWorld.Find(View + path).GetComponent<UIInput>().value;
    }

    public static bool Enabled(string path)
    {
        return TestWorld.Find(View + path).GetComponent<UIButton>().isEnabled;
    }

    public static LobbyData.Company Company(TestWorld world, string name)
    {
        return world.Lobby.Data.Companies.Find(c => c.Name == name);
    }

    public static LobbyData.Account Account(TestWorld world, string name)
    {
        return world.Lobby.Data.Accounts.Find(a => a.Name == name);
    }

    public static bool IsMember(TestWorld world, string company, string name)
    {
        return Company(world, company).Members.Exists(m => m.Name == name);
    }

    /// <summary>
    /// The texts of the shown rows of a cloned list.
    /// </summary>
    public static string[] Rows(string list, string label)
    {
        // Looks at Item_0 to Item_9 and keeps only the shown rows in order, so hidden rows leave
        // no gaps and rows past Item_9 are not counted.
        return Enumerable.Range(0, 10).Where(i => TestWorld.IsShown(View + list + "/Item_" + i))
            .Select(i => Label(list + "/Item_" + i + "/" + label)).ToArray();
    }
}

public class SocialMemberTests
{
    private const string List = "CompanyListPanel";
    /// <summary>
    /// A list page holds twelve row slots, m_Item_0 to m_Item_11.
    /// </summary>
    private const string Rows = List + "/m_ObjPage/m_Item_";

    [Theory]
    [InlineData("nina", "nina1234", "CompanyListPanel")]
    [InlineData("mia", "mia12345", "HomeWelcomePanel")]
    [InlineData("olivia", "olivia123", "BossLogin")]
    public void EnteringTheCommunityShowsTheListTheMemberHomeOrTheOwnersLogin(string name, string password, string panel)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.Enter(world, name, password);
            world.WaitFor(() => TestWorld.IsShown(Social.View + panel));

            // Assert.Single proves that exactly one of the three entry panels is shown.
            Assert.Single(new[] { "CompanyListPanel", "HomeWelcomePanel", "BossLogin" }, p => TestWorld.IsShown(Social.View + p));
        }
    }

    [Fact]
    public void TheListShowsTwelveCompaniesAPageAndPagesAsTheButtonsAllow()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.Enter(world, "nina", "nina1234");
            world.WaitFor(() => TestWorld.IsShown(Social.View + Rows + "0"));

            // The data has thirteen companies, so page one fills rows 0 to 11 and page two holds
            // one row. The previous-page button starts disabled.
            Assert.Equal("星光商会", Social.Label(Rows + "0/name"));
            Assert.Equal("紫竹轩", Social.Label(Rows + "11/name"));
            Assert.False(Social.Enabled(List + "/m_ObjPrePage"));
            Assert.True(Social.Enabled(List + "/m_ObjNextPage"));

            world.Run("call " + Social.View + List + " OnBtnClick_NextPage");
            Assert.Equal("长城会", Social.Label(Rows + "0/name"));
            Assert.False(TestWorld.IsShown(Social.View + Rows + "1"));
            Assert.True(Social.Enabled(List + "/m_ObjPrePage"));
            Assert.False(Social.Enabled(List + "/m_ObjNextPage"));

            world.Run("call " + Social.View + List + " OnBtnClick_PrePage");
            Assert.Equal("星光商会", Social.Label(Rows + "0/name"));
            Assert.True(TestWorld.IsShown(Social.View + Rows + "11"));
        }
    }

    [Fact]
    public void TheServerSendsTheListUpToThePageAfterTheOneShownAndCountsEveryPage()
    {
        const int added = 30;
        const int pages = 3;
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            // Keeps the first company and adds 30, giving 31. At twelve a page that is 12, 12 and
            // 7, so three pages.
            world.Lobby.Data.Companies.RemoveRange(1, 12);
            for (int i = 0; i < added; i++)
            {
                world.Lobby.Data.Companies.Add(new LobbyData.Company { SocietyId = 100 + i, Name = "C" + i, Owner = "boss02" });
            }
            Social.Enter(world, "nina", "nina1234");
            world.WaitFor(() => TestWorld.IsShown(Social.View + Rows + "0"));
            // The stored page count is 3 after only the first answer.
            Assert.Equal(pages, GameData.Instance.s_SocialListPanel_MaxPageIndex);
            Assert.Equal(pages > 1, Social.Enabled(List + "/m_ObjNextPage"));

            for (int page = 1; page < pages; page++)
            {
                world.Run("call " + Social.View + List + " OnBtnClick_NextPage");
                // Page p (counting from 0) begins at list index 12p. The kept company is index 0,
                // so Cn sits at index n + 1 and the page begins with C(12p - 1); page 1 shows C11
                // first.
                world.WaitFor(() => Social.Label(Rows + "0/name") == "C" + (page * 12 - 1));
                Assert.Equal(page < pages - 1, Social.Enabled(List + "/m_ObjNextPage"));
            }
            // Once the last page is reached, all 31 companies are on the client.
            Assert.Equal(1 + added, GameData.Instance.CompanyListData.CompanyList.Count);
        }
    }

    [Fact]
    public void ACompanysDetailsOpenFromItsRowAndCloseCreateIsRefusedAndLobbyGoesBack()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.Enter(world, "nina", "nina1234");
            world.WaitFor(() => TestWorld.IsShown(Social.View + Rows + "0"));
            // The row's game object is passed as the argument; row 2 opens the third company's
            // details.
            world.Run("call " + Social.View + List + " HandleOnSelectGameObject " + Social.View + Rows + "2");

            Assert.Equal("金龙会馆", Social.Label("DialogComInfoPanel/m_CompanyName"));
            Assert.Equal("掌柜03", Social.Label("DialogComInfoPanel/m_OwnerContent"));
            Assert.Equal("1", Social.Label("DialogComInfoPanel/m_MemberNumContent"));
            Assert.Equal("金龙会馆欢迎您", Social.Label("DialogComInfoPanel/m_NoticeContent"));
            world.Run("call " + Social.View + "DialogComInfoPanel OnBtnClick_Close");
            Assert.False(TestWorld.IsShown(Social.View + "DialogComInfoPanel"));

            // nina may not create a company, so Create only shows a message. Lobby then returns to
            // the game area and hides the list.
            world.Run("call " + Social.View + List + " OnBtnClick_Create");
            Assert.Equal("您的权限暂时还不能创建社区！\n继续努力噢！", TestWorld.Message());
            world.Run("call UIMessageView BtnOnClick_OK", "call " + Social.View + List + " OnBtnClick_Lobby");
            Assert.True(TestWorld.IsShown(Social.View + "GameAreaPanel"));
            Assert.False(TestWorld.IsShown(Social.View + List));
        }
    }

    [Fact]
    public void ApplyingFromTheDetailsOrTheMemberHomeLeavesAnApplicationForTheOwner()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.Enter(world, "nina", "nina1234");
            world.WaitFor(() => TestWorld.IsShown(Social.View + Rows + "1"));
            // Join in the details dialog leaves an application to the company's owner and closes
            // the dialog.
            world.Run("call " + Social.View + List + " HandleOnSelectGameObject " + Social.View + Rows + "1",
                "call " + Social.View + "DialogComInfoPanel OnBtnClick_Join");
            world.WaitFor(() => Social.Company(world, "翡翠商行").Messages.Exists(m => m.From == "nina" && m.To == "boss02"));
            Assert.False(TestWorld.IsShown(Social.View + "DialogComInfoPanel"));

            world.Restart("lobby");
            Social.EnterAsMember(world);
            // A member can apply from the home panel too; the application is stored as a type 1
            // message from mia.
            world.Run("call " + Social.View + "HomeComInfoPanel OnBtnClick_Join");
            world.WaitFor(() => Social.Company(world, "星光商会").Messages.Exists(m => m.From == "mia" && m.Type == 1));

            // A second application to the same company is refused.
            world.Run("call " + Social.View + "HomeComInfoPanel OnBtnClick_Join");
            // The repeat is refused with a message, and Assert.Single shows that no second
            // application was stored.
            world.WaitFor(() => TestWorld.Message() != null);
            Assert.Single(Social.Company(world, "星光商会").Messages, m => m.From == "mia" && m.Type == 1);
        }
    }

    [Fact]
    public void TheMemberHomeShowsTheCompanyAndThePlayerAndRefreshBringsTheServersState()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.EnterAsMember(world);

            // The owner, level, member count and notice come from the company; the eleven in the
            // count label matches the mailbox wait.
            Assert.Equal("星光商会", Social.Label("HomeComInfoPanel/m_CompanyName"));
            Assert.Equal("奥莉", Social.Label("HomeComInfoPanel/m_OwnerContent"));
            Assert.Equal("3", Social.Label("HomeComInfoPanel/m_LevelContent"));
            Assert.Equal("3", Social.Label("HomeComInfoPanel/m_MemberNumContent"));
            Assert.Equal("欢迎加入星光商会，每周五晚八点活动！", Social.Label("HomeComInfoPanel/m_NoticeContent"));
            Assert.Equal("米娅", Social.Label("HomePlayerInfoPanel/m_LabelNick"));
            Assert.Equal("300000", Social.Label("HomePlayerInfoPanel/m_LabelMoney"));
            Assert.Equal("13800138000", Social.Input("HomePlayerInfoPanel/m_InputContact"));
            Assert.Equal("欢迎进入星光商会", Social.Label("HomeWelcomePanel/m_LabelWelcome"));
            Assert.Equal("11", Social.Label("HomeWelcomePanel/m_MsgCount"));

            Social.Account(world, "mia").FirstMoney = 4321;
            Social.Account(world, "mia").SecondMoney = 123456;
            Social.Company(world, "星光商会").Notice = "新公告";
            // The refresh is called with its own panel as the argument. One refresh brings back
            // the home's gold, the company notice and the lobby's silver label, and the welcome
            // panel stays.
            world.Run("call " + Social.View + "HomePlayerInfoPanel OnBtnClick_Refresh " + Social.View + "HomePlayerInfoPanel");
            world.WaitFor(() => Social.Label("HomePlayerInfoPanel/m_LabelMoney") == "123456" && Social.Label("HomeComInfoPanel/m_NoticeContent") == "新公告");
            world.WaitFor(() => TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_FirstMoney") == "4321");
            Assert.True(TestWorld.IsShown(Social.View + "HomeWelcomePanel"));
        }
    }

    [Fact]
    public void DigitsOfTheContactAreKeptAndAnythingElseIsRefusedWithTheOldValueBack()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.EnterAsMember(world);
            string contact = "HomePlayerInfoPanel/m_InputContact";

            // A contact made of digits is sent and stored both as the member's contact and as
            // MemberIntro of the self-info answer.
            world.Run("set " + Social.View + contact + " 5550123");
            world.WaitFor(() => GameData.Instance.SocietySelfInfoRes.MemberIntro == "5550123");
            Assert.Equal("5550123", Social.Company(world, "星光商会").Members.Find(m => m.Name == "mia").Contact);

            // Any non-digit is refused by the panel: the message shows and the input gets the last
            // accepted value back. After 0.3 seconds the server still holds that value.
            world.Run("set " + Social.View + contact + " qq555");
            Assert.Equal("联系方式只能输入数字!", TestWorld.Message());
            Assert.Equal("5550123", Social.Input(contact));
            world.Run("wait 0.3");
            Assert.Equal("5550123", Social.Company(world, "星光商会").Members.Find(m => m.Name == "mia").Contact);
        }
    }

    [Fact]
    public void NeighboursListTheCompanysMembers()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.EnterAsMember(world);
            world.Run("call " + Social.View + "HomeComInfoPanel OnBtnClick_Neighbour");
            world.WaitFor(() => TestWorld.IsShown(Social.View + "NeighbourListPanel/m_ScrollPanel/Item_0"));

            // Neighbour rows show user ids rather than names, in the order olivia, mia, max.
            string[] ids = new[] { "olivia", "mia", "max" }.Select(n => "" + Social.Account(world, n).UserId).ToArray();
            Assert.Equal(ids, Social.Rows("NeighbourListPanel/m_ScrollPanel", "name"));
            // The neighbour list opens while the company info stays shown.
            Assert.True(TestWorld.IsShown(Social.View + "HomeComInfoPanel"));
        }
    }

    [Fact]
    public void ADonationLowersTheBalanceAndRaisesTheFunds()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.EnterAsMember(world);
            string donate = Social.View + "HomeDonatePanel";
            world.Run("call " + Social.View + "HomePlayerInfoPanel OnBtnClick_Donate");
            Assert.Equal("星光商会", Social.Label("HomeDonatePanel/m_LabelCompanyName"));

            // Three Adds and one Reduce leave 20000, a step of 10000 each.
            world.Run("call " + donate + " OnBtnClick_Add", "call " + donate + " OnBtnClick_Add", "call " + donate + " OnBtnClick_Add",
                "call " + donate + " OnBtnClick_Reduce");
            Assert.Equal("20000", Social.Label("HomeDonatePanel/m_Label_Money"));
            // OK takes no click in the first three seconds.
            world.Run("wait 3", "set " + donate + "/m_InputPasswordOther miasecret", "call " + donate + " OnBtnClick_OK");

            // mia had 300000 gold and the company 500000 funds, so 20000 moves them to 280000 and
            // 520000. The server also stores a type 3 notice to the owner and a history entry.
            world.WaitFor(() => Social.Label("HomePlayerInfoPanel/m_LabelMoney") == "280000");
            Assert.Equal(280000, Social.Account(world, "mia").SecondMoney);
            Assert.Equal(520000, Social.Company(world, "星光商会").Funds);
            LobbyData.Message notice = Social.Company(world, "星光商会").Messages.Last();
            Assert.Equal(new object[] { 3, "olivia", "mia", 20000 }, new object[] { notice.Type, notice.To, notice.From, notice.Amount });
            Assert.Equal(20000, Social.Company(world, "星光商会").History.Last().Money);
        }
    }

    /// <summary>
    /// The maximum is the smaller of 200000 and the balance rounded down to 10000: 300000 gives
    /// 200000, 57300 gives 50000 and 7000 gives 0. A Reduce straight after opening shows 10000
    /// whenever a donation is possible.
    /// </summary>
    [Theory]
    [InlineData(300000, 200000)]
    [InlineData(57300, 50000)]
    [InlineData(7000, 0)]
    public void TheDonationMovesBy10000WithinTheBalanceAnd200000(int balance, int max)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.Account(world, "mia").SecondMoney = balance;
            Social.EnterAsMember(world);
            string donate = Social.View + "HomeDonatePanel";
            world.Run("call " + Social.View + "HomePlayerInfoPanel OnBtnClick_Donate", "call " + donate + " OnBtnClick_Reduce");
            Assert.Equal(max == 0 ? "0" : "10000", Social.Label("HomeDonatePanel/m_Label_Money"));

            world.Run("call " + donate + " OnBtnClick_Max");
            Assert.Equal("" + max, Social.Label("HomeDonatePanel/m_Label_Money"));
            // Add at the maximum leaves the amount unchanged.
            world.Run("call " + donate + " OnBtnClick_Add");
            Assert.Equal("" + max, Social.Label("HomeDonatePanel/m_Label_Money"));

            world.Run("wait 3", "set " + donate + "/m_InputPasswordOther miasecret", "call " + donate + " OnBtnClick_OK");
            // An amount of 0 is refused by the panel with the wrong-amount text; otherwise the
            // server takes exactly the maximum from the balance.
            if (max == 0)
            {
                Assert.Equal("抱歉，您输入的金额不正确，请重新输入", TestWorld.Message());
            }
            else
            {
                world.WaitFor(() => Social.Account(world, "mia").SecondMoney == balance - max);
            }
        }
    }

    /// <summary>
    /// mia has a contact but types a wrong second password, while max has no contact set. Both are
    /// refused, and the funds stay at 500000.
    /// </summary>
    [Theory]
    [InlineData("mia", "mia12345", "wrongpass", "抱歉,二级密码错误,不能捐赠")]
    [InlineData("max", "max12345", "anything", "抱歉,QQ未设置,不能捐赠")]
    public void ADonationWithoutTheSecondPasswordOrAContactIsRefused(string name, string password, string second, string message)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.Enter(world, name, password);
            world.WaitFor(() => TestWorld.IsShown(Social.View + "HomeWelcomePanel"));
            string donate = Social.View + "HomeDonatePanel";
            world.Run("call " + Social.View + "HomePlayerInfoPanel OnBtnClick_Donate", "call " + donate + " OnBtnClick_Add");
            world.Run("wait 3", "set " + donate + "/m_InputPasswordOther " + second, "call " + donate + " OnBtnClick_OK");

            world.WaitFor(() => TestWorld.Message() != null);
            Assert.Equal(message, TestWorld.Message());
            Assert.Equal(500000, Social.Company(world, "星光商会").Funds);
        }
    }

    [Fact]
    public void TheMailboxShowsTenAPageAndDeletesOneOrAll()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.EnterAsMember(world);
            string mail = Social.View + "MailListPanel";
            world.Run("call " + Social.View + "HomePlayerInfoPanel OnBtnClick_Mail");

            // The first page holds ten of the eleven messages. A row's time label is
            // Misc.FormatTime of the message time, with its space turned into a line break.
            string[] contents = Social.Rows("MailListPanel/m_ScrollPanel", "m_Content");
            Assert.Equal(10, contents.Length);
            Assert.Equal("【米娅】救济【星光商会】 10000 金币，已经成功!谢谢!", contents[0]);
            Assert.Equal(Misc.FormatTime(1796113800).Replace(" ", "\n"), Social.Label("MailListPanel/m_ScrollPanel/Item_0/m_Time"));
            world.Run("call " + mail + " OnBtnClick_NextPage");
            // The next page holds the one remaining message, and it is awaited.
            world.WaitFor(() => Social.Rows("MailListPanel/m_ScrollPanel", "m_Content").Length == 1);

            // msgList[1] is the message shown in Item_1 after going back a page. Delete receives
            // that row's m_Time object and removes its message on the server.
            int second = GameData.Instance.SocietyMsgListData.msgList[1].MsgId;
            world.Run("call " + mail + " OnBtnClick_PrePage", "call " + mail + " OnBtnClick_Delete " + mail + "/m_ScrollPanel/Item_1/m_Time");
            world.WaitFor(() => GameData.Instance.SocietyMsgListData.msgList.Count == 10);
            Assert.DoesNotContain(Social.Company(world, "星光商会").Messages, m => m.Id == second);
            Assert.Equal(10, Social.Rows("MailListPanel/m_ScrollPanel", "m_Content").Length);

            // Delete-all removes every message to mia on the server and brings the stored message
            // count to 0.
            world.Run("call " + mail + " OnBtnClick_DeleteAll");
            world.WaitFor(() => Social.Rows("MailListPanel/m_ScrollPanel", "m_Content").Length == 0);
            Assert.DoesNotContain(Social.Company(world, "星光商会").Messages, m => m.To == "mia");
            Assert.Equal(0, GameData.Instance.SocietyMsgCountRes.Count);
        }
    }

    [Fact]
    public void QuittingAfterTheConfirmationLeavesTheCompany()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Social.EnterAsMember(world);
            // Cancel on the confirmation keeps mia a member, and this is checked after 0.3 seconds
            // of run time.
            world.Run("call " + Social.View + "HomeComInfoPanel OnBtnClick_Quit", "call UIMessageView BtnOnClick_Cancel");
            world.Run("wait 0.3");
            Assert.True(Social.IsMember(world, "星光商会", "mia"));

            world.Run("call " + Social.View + "HomeComInfoPanel OnBtnClick_Quit");
            Assert.Equal("亲，您确定要退出社区吗？", TestWorld.Message());
            // OK confirms: the view returns to the company list and the server removes mia from
            // the members.
            world.Run("call UIMessageView BtnOnClick_OK");
            world.WaitFor(() => TestWorld.IsShown(Social.View + Rows + "0"));
            Assert.False(Social.IsMember(world, "星光商会", "mia"));
        }
    }
}
