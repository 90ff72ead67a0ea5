/*
 * Checks the lobby's login panel against the servers. The tests cover a successful login, Enter as
 * a login key, refusals from the server and from the panel, the saved user names, the
 * create-player step, refresh, external links and what follows a login. Most tests either call
 * world.LogIn or type into the panel with "set" commands and click with "call". They then use
 * WaitFor for results that come back from the server. Each message is dismissed with
 * UIMessageView's BtnOnClick_OK before the test goes on.
 */
using Game.Network.Message;
using UnityEngine;
using Xunit;

public class LobbyAccountTests
{
    private const string Login = "UILobbyView/LoginPanel";

    [Fact]
    public void LoginShowsTheAccountAndGreetsIt()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");

            // After login the panel hides and the user info holds the server account's values.
            // Money labels show plain integers, such as 20000.
            Assert.False(TestWorld.IsShown(Login));
            Assert.True(TestWorld.IsShown("UILobbyView/GameAreaPanel"));
            Assert.Equal("小爱", TestWorld.Find("UILobbyView/UserInfoPanel/Input_Nickname").GetComponent<UIInput>().value);
            Assert.Equal("3", TestWorld.Text("UILobbyView/UserInfoPanel/LblLevel"));
            Assert.Equal("20000", TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_FirstMoney"));
            Assert.Equal("3000", TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_SecondMoney"));
            Assert.Equal("50", TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_GoldYuan"));
            Assert.Contains("小爱", TestWorld.Text("UILobbyView/BullPanel/m_Welcome"));
        }
    }

    [Fact]
    public void EnterLogsInLikeTheButton()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            // "key Return" is sent once both inputs hold values. Login answers come back
            // asynchronously, so the test waits for the user info panel before reading the stored
            // user name.
            world.Run("set " + Login + "/m_Username alice", "set " + Login + "/m_Password alice123", "key Return");
            world.WaitFor(() => TestWorld.IsShown("UILobbyView/UserInfoPanel"));
            Assert.Equal("alice", GameData.Instance.UserAuthenRes.UserName);
        }
    }

    [Fact]
    public void AWrongPasswordShowsItsErrorAndClosingItBringsTheLoginBack()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.Run("set " + Login + "/m_Username alice", "set " + Login + "/m_Password wrongpass",
                "call " + Login + " BtnOnClick_Login");
            world.WaitFor(() => TestWorld.Message() != null);

            // The expected text is whatever LobbyNetMgr.AuthenErrorText returns for the
            // password-error code. The message replaces the login panel until OK is clicked, and
            // no login is recorded.
            Assert.Equal(Game.Network.SiteMessage.LobbyNetMgr.AuthenErrorText(RadiusMsg.RUAR_PASSWORD_ERROR), TestWorld.Message());
            Assert.False(TestWorld.IsShown(Login));
            Assert.False(GameData.Instance.UserLoginSucess);
            world.Run("call UIMessageView BtnOnClick_OK");
            Assert.True(TestWorld.IsShown(Login));
        }
    }

    [Fact]
    public void AnEmptyNameOrPasswordGetsThePanelsOwnMessage()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            // Both messages are asserted without waiting, so empty inputs are caught by the panel
            // itself. The name is checked before the password.
            world.Run("call " + Login + " BtnOnClick_Login");
            Assert.Equal("用户名不能为空！", TestWorld.Message());
            world.Run("call UIMessageView BtnOnClick_OK", "set " + Login + "/m_Username alice", "call " + Login + " BtnOnClick_Login");
            Assert.Equal("密码不能为空！", TestWorld.Message());
        }
    }

    [Fact]
    public void SavedAccountsAreListedNewestFirstChosenDeletedAndKept()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            // Eleven refused logins under distinct names each leave a saved user name. Each
            // refusal is awaited and dismissed so the next login starts from the panel again.
            for (int i = 0; i < 11; i++)
            {
                world.Run("set " + Login + "/m_Username user" + i, "set " + Login + "/m_Password secret" + i,
                    "call " + Login + " BtnOnClick_Login");
                world.WaitFor(() => TestWorld.Message() != null);
                world.Run("call UIMessageView BtnOnClick_OK");
            }
            // The stand-in's blank dropdown starts open; the first click closes it.
            world.Run("call " + Login + " BtnOnClick_ChooseAccount", "call " + Login + " BtnOnClick_ChooseAccount");
            string list = Login + "/m_ScrollList";
            Assert.True(TestWorld.IsShown(list));
            string rows = Login + "/m_ScrollPanel/Item_";
            // Rows are newest first: Item_0 holds user10, Item_9 holds user1 and there is no
            // Item_10. Only ten names are kept, and user0 was dropped.
            Assert.Equal("user10", TestWorld.Find(rows + "0").GetComponent<SavedUsernameItem>().m_Username.text);
            Assert.Equal("user1", TestWorld.Find(rows + "9").GetComponent<SavedUsernameItem>().m_Username.text);
            Assert.False(TestWorld.IsShown(rows + "10"));

            // Clicking Item_2, the third newest name (user8), copies it into the name input and
            // closes the list.
            world.Run("call " + Login + "/m_ScrollPanel OnClickItem " + rows + "2");
            Assert.Equal("user8", TestWorld.Find(Login + "/m_Username").GetComponent<UIInput>().value);
            Assert.False(TestWorld.IsShown(list));

            // The list is reopened and Item_0's delete button removes user10, so user9 moves to
            // the top.
            world.Run("call " + Login + " BtnOnClick_ChooseAccount", "call " + Login + " BtnOnClick_DelAccount " + rows + "0/m_BtnDelete");
            Assert.Equal("user9", TestWorld.Find(rows + "0").GetComponent<SavedUsernameItem>().m_Username.text);

            // After the restart nine rows remain (Item_0 to Item_8), which shows the deletion was
            // stored and not only displayed.
            world.Restart("lobby");
            world.Run("call " + Login + " BtnOnClick_ChooseAccount", "call " + Login + " BtnOnClick_ChooseAccount");
            Assert.Equal("user9", TestWorld.Find(rows + "0").GetComponent<SavedUsernameItem>().m_Username.text);
            Assert.True(TestWorld.IsShown(rows + "8"));
            Assert.False(TestWorld.IsShown(rows + "9"));
        }
    }

    [Fact]
    public void AnAccountWithoutAPlayerCreatesOneAndIsLoggedIn()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            string create = "UILobbyView/CreatePlayerPanel";
            // This account exists but has no player, so the login leads to the create-player panel
            // instead of the user info.
            world.Run("set " + Login + "/m_Username newbie", "set " + Login + "/m_Password newbie12", "call " + Login + " BtnOnClick_Login");
            world.WaitFor(() => TestWorld.IsShown(create));

            // An empty nickname is refused by the panel at once.
            world.Run("call " + create + " BtnOnClick_Create");
            Assert.Equal("请输入昵称！", TestWorld.Message());
            world.Run("call UIMessageView BtnOnClick_OK", "set " + create + "/m_Nick 新人", "call " + create + " BtnOnClick_Create");
            world.WaitFor(() => TestWorld.IsShown("UILobbyView/UserInfoPanel") && GameData.Instance.UserAuthenRes.Error == 0);

            Assert.True(GameData.Instance.UserLoginSucess);
            Assert.Equal("新人", GameData.Instance.UserAuthenRes.NickName);
            // The server now marks the account as having a player. The lobby welcome label is the
            // new nickname followed by a full-width space and the greeting.
            Assert.True(world.Lobby.Data.Accounts.Find(a => a.Name == "newbie").Player);
            world.WaitFor(() => TestWorld.Text("MainViewMiscPanel/m_LabelWelcome") == "新人　欢迎您！");
            Assert.Contains("新人", TestWorld.Text("UILobbyView/BullPanel/m_Welcome"));
        }
    }

    [Fact]
    public void RefreshBringsTheServersBalancesWithoutLoggingInAgain()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            // The free-coin panel is opened first so the test can show that the refresh leaves the
            // player on it.
            world.Run("call UILobbyView/BottomButtonPanel OnBtnClick_GetFreeCoin");
            Assert.True(TestWorld.IsShown("UILobbyView/FreeGetPanel"));
            // The balance is changed only on the server after login, so the label can reach 4321
            // only through the refresh.
            world.Lobby.Data.Accounts.Find(a => a.Name == "alice").SecondMoney = 4321;

            world.Run("call UILobbyView/SysButtonPanel OnBtnClick_Refresh");
            world.WaitFor(() => TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_SecondMoney") == "4321");
            // A refresh is no new login: the screen the player is on stays.
            Assert.True(TestWorld.IsShown("UILobbyView/FreeGetPanel"));
        }
    }

    [Fact]
    public void RegisterAndForgottenPasswordLinksOpenTheirPages()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            // Printed gathers the console output of the commands, where opening a page prints an
            // OpenURL line. Carriage returns are removed so the check ending in a newline matches
            // only the bare site root on either line ending.
            string printed = world.Printed("call " + Login + " BtnOnClick_Register", "call " + Login + " BtnOnClick_ForgetPassword",
                "call UILobbyView/RegisterPanel BtnOnClick_Register");
            Assert.Contains("OpenURL: http://www.playhall.example/account.htm", printed);
            Assert.Contains("OpenURL: http://www.playhall.example/\n", printed.Replace("\r", ""));
        }
    }

    [Fact]
    public void AfterLoginAnnouncementsRotateAndGrandAwardsAreListed()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            // Grand awards arrive after login, so the test waits for both of them; the
            // announcement list then holds four entries.
            world.WaitFor(() => GameData.Instance.GrandAwardData.GrandAwardList.Count == 2);

            Assert.Equal(4, GameData.Instance.LobbyBullData.bullList.Count);
            string first = TestWorld.Text("UILobbyView/BullPanel/m_Content");
            // Waiting for the label to change shows that the announcements rotate without any
            // click.
            world.WaitFor(() => TestWorld.Text("UILobbyView/BullPanel/m_Content") != first);
            // Item_1 is the second award row: nickname, game, amount and coin word, then the time.
            Assert.Equal("阿博 在深海鲨鱼赢得 50000 金币 2026-12-02 21:40:12",
                TestWorld.Text("UILobbyView/GrandAwardPanel/m_ScrollPanel/Item_1"));
        }
    }

    [Theory]
    [InlineData("bob", "bob12345", "银币已超过100000")]
    [InlineData("erin", "erin1234", "免费领取30000银币")]
    public void ThePostLoginPromptFollowsTheBalances(string name, string password, string prompt)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            // The balances decide the prompt. bob's 150000 silver is over 100000 and gets the
            // change hint, while erin's 1000 silver gets the free silver offer.
            world.LogIn(name, password);
            world.WaitFor(() => TestWorld.Message() != null);
            Assert.Contains(prompt, TestWorld.Message());
        }
    }
}
