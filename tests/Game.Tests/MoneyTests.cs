/*
 * Tests the free-coin panel, changing silver to gold, the gift bag and the money buttons of the
 * user info. Most tests set an account's balances on the server's own account object before
 * world.LogIn, so the login answer carries them. Button states are read through UIButton.isEnabled
 * and labels through TestWorld.Text. Server outcomes are read back from the same account object.
 * Actions that reach the server are followed by WaitFor, while checks the panel makes itself are
 * asserted right away.
 */
using System;
using Xunit;

public class MoneyTests
{
    private const string FreeGet = "UILobbyView/FreeGetPanel";

    /// <summary>
    /// Returns the server's own account object. Edits to it before login reach the client, and the
    /// test reads what the server wrote back from it.
    /// </summary>
    private static LobbyData.Account Account(TestWorld world, string name)
    {
        return world.Lobby.Data.Accounts.Find(a => a.Name == name);
    }

    private static void OpenFreeCoins(TestWorld world)
    {
        world.Run("call UILobbyView/BottomButtonPanel OnBtnClick_GetFreeCoin");
        Assert.True(TestWorld.IsShown(FreeGet));
    }

    private static bool Enabled(string button)
    {
        return TestWorld.Find(button).GetComponent<UIButton>().isEnabled;
    }

    [Fact]
    public void FreeSilverIsClaimedAndTheHintFollows()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("erin", "erin1234");
            // erin's low balances make the free-get hint show at login; claiming is expected to
            // hide it.
            Assert.True(TestWorld.IsShown("UILobbyView/BottomButtonPanel/m_ObjFreeGetHint"));
            // The login's prompt offers the free silver; its OK opens the free coins.
            world.WaitFor(() => TestWorld.Message() != null);
            world.Run("call UIMessageView BtnOnClick_OK");
            Assert.True(TestWorld.IsShown(FreeGet));

            world.Run("call " + FreeGet + " BtnOnClick_Silver");
            world.WaitFor(() => TestWorld.Message() != null);
            // One claim adds 30000 to erin's 1000 silver, giving 31000. The message says four
            // claims are left today.
            Assert.Equal("恭喜，成功领取银币！\n今天还有4次免费领取机会！", TestWorld.Message());
            Assert.Equal("31000", TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_FirstMoney"));
            Assert.Equal(31000, Account(world, "erin").FirstMoney);
            Assert.False(TestWorld.IsShown("UILobbyView/BottomButtonPanel/m_ObjFreeGetHint"));
        }
    }

    /// <summary>
    /// Each row changes one condition from the allowed first row: silver under 5000, gold under 10,
    /// no new coins and fewer than five claims today. A refusal disables the silver button and
    /// writes its reason into the description label.
    /// </summary>
    [Theory]
    [InlineData(4999, 9, 0, 4, null)]
    [InlineData(5000, 9, 0, 4, "亲，您的银币不低于5000，暂时不能领取！")]
    [InlineData(4999, 10, 0, 4, "亲，您的金币大于等于10，暂时不能领取！")]
    [InlineData(4999, 9, 1, 4, "亲，您的新币不为0，暂时不能领取！")]
    [InlineData(4999, 9, 0, 5, "亲，您今天的免费领取银币次数已用完！")]
    public void FreeSilverFollowsTheBalancesAndTheDaysClaims(int silver, int gold, int newCoins, int claims, string refusal)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            LobbyData.Account erin = Account(world, "erin");
            erin.FirstMoney = silver;
            erin.SecondMoney = gold;
            erin.GoldYuan = newCoins;
            // Setting FreeClaimDay to today makes FreeClaims count as today's claims.
            erin.FreeClaimDay = DateTime.Today;
            erin.FreeClaims = claims;
            world.LogIn("erin", "erin1234");
            OpenFreeCoins(world);

            Assert.Equal(refusal == null, Enabled(FreeGet + "/m_Btn_1stMoney"));
            if (refusal != null)
            {
                Assert.Equal(refusal, TestWorld.Text(FreeGet + "/m_Label_1stMoney_Des"));
            }
        }
    }

    [Fact]
    public void TheServerRefusesASixthClaimWithTheCodesMessage()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("erin", "erin1234");
            world.WaitFor(() => TestWorld.Message() != null);
            world.Run("call UIMessageView BtnOnClick_OK");
            // Claims made elsewhere since the login.
            LobbyData.Account erin = Account(world, "erin");
            // The claims are raised only after the panel was set up from the login answer, so the
            // button stays usable and only the server refuses.
            erin.FreeClaimDay = DateTime.Today;
            erin.FreeClaims = 5;

            // The server's refusal shows TextConst.GOT_FREE_MONEY_ERROR5, and erin keeps her 1000
            // silver.
            world.Run("call " + FreeGet + " BtnOnClick_Silver");
            world.WaitFor(() => TestWorld.Message() != null);
            Assert.Equal(Game.Data.TextConst.GOT_FREE_MONEY_ERROR5, TestWorld.Message());
            Assert.Equal(1000, erin.FirstMoney);
        }
    }

    /// <summary>
    /// At 100000 silver the gold button is enabled, and the change turns all 100000 silver into 100
    /// gold: silver goes to 0 and bob's gold goes from 800 to 900. At 99999 the click is still
    /// made, and the server's gold must stay 800.
    /// </summary>
    [Theory]
    [InlineData(99999, false)]
    [InlineData(100000, true)]
    public void SilverChangesToGoldFrom100000(int silver, bool changes)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            Account(world, "bob").FirstMoney = silver;
            world.LogIn("bob", "bob12345");
            OpenFreeCoins(world);
            Assert.Equal(changes, Enabled(FreeGet + "/m_Btn_2ndMoney"));

            world.Run("call " + FreeGet + " BtnOnClick_Gold");
            if (changes)
            {
                world.WaitFor(() => TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_SecondMoney") == "900");
                Assert.Equal("0", TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_FirstMoney"));
            }
            Assert.Equal(changes ? 900 : 800, Account(world, "bob").SecondMoney);
        }
    }

    [Fact]
    public void AGiftBagOpensAndTheGoldCountsUp()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            LobbyData.Account alice = Account(world, "alice");
            // Gives alice one gift bag on the server before login.
            alice.GiftBag = 1;
            world.LogIn("alice", "alice123");
            OpenFreeCoins(world);

            world.Run("call " + FreeGet + " BtnOnClick_Gift");
            // EndSecondMoney is set when the answer arrives, and the gold label then counts up to
            // it; the test lets four seconds pass before comparing.
            world.WaitFor(() => GameData.Instance.UseGiftbagRes.EndSecondMoney > 0);
            Assert.True(TestWorld.IsShown(FreeGet + "/m_ObjGiftOpen"));
            world.Run("wait 4");
            Assert.Equal(alice.SecondMoney.ToString(), TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_SecondMoney"));
            // alice logs in with 3000 gold, so at least 3100 means the bag added at least 100.
            Assert.True(alice.SecondMoney >= 3100);
            Assert.Equal("0", TestWorld.Text(FreeGet + "/m_Label_Gift_Count"));
            Assert.False(Enabled(FreeGet + "/m_Btn_Gift"));
        }
    }

    [Fact]
    public void TheUserInfoPlusButtonsLeadWhereTheirSystemSendsThem()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            // Each plus button leads elsewhere: gold opens the get-money panel, silver opens the
            // free-coin panel, and new coins print an OpenURL line.
            world.Run("call UILobbyView/UserInfoPanel BtnOnClick_SecondMoney");
            Assert.True(TestWorld.IsShown("UILobbyView/GetMoneyPanel"));
            world.Run("call UILobbyView/GetMoneyPanel BtnOnClick_Close");
            Assert.False(TestWorld.IsShown("UILobbyView/GetMoneyPanel"));

            world.Run("call UILobbyView/UserInfoPanel BtnOnClick_FirstMoney");
            Assert.True(TestWorld.IsShown(FreeGet));
            Assert.Contains("OpenURL: http://www.homepage.example/ebank.htm", world.Printed("call UILobbyView/UserInfoPanel BtnOnClick_GoldYuan"));
        }
    }

    [Fact]
    public void TheBagOpensAndClosesAndItsPagesOpen()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            world.Run("call UILobbyView/SysButtonPanel OnBtnClick_Bag");
            Assert.True(TestWorld.IsShown("UILobbyView/MyBagPanel"));
            // The exchange, promotion and recharge buttons each print an OpenURL line, and Printed
            // collects all three.
            string printed = world.Printed("call UILobbyView/MyBagPanel BtnOnClick_Exchange", "call UILobbyView/SysButtonPanel OnBtnClick_Promotion",
                "call UILobbyView/BottomButtonPanel OnBtnClick_Recharge");
            Assert.Contains("OpenURL: http://www.playhall.example/daoju.htm", printed);
            Assert.Contains("OpenURL: http://www.gameportal.example/spread.htm", printed);
            Assert.Contains("OpenURL: http://www.gameportal.example/ebank.htm", printed);
            world.Run("call UILobbyView/MyBagPanel BtnOnClick_Close");
            Assert.False(TestWorld.IsShown("UILobbyView/MyBagPanel"));
        }
    }
}
