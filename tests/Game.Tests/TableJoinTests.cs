/*
 * Tests for the table program, run through TestWorld. Each test builds a world whose servers serve
 * the account "alice" and starts the "table" program. It then runs frames with WaitFor until
 * GameData or the UI reaches the awaited state, and asserts on labels, GameData fields and
 * Player.IsQuitting. A test that needs the servers to answer differently changes world.Table or
 * the lobby account before calling Start. Some tests hook SystemMgr subsystem events to record
 * what was shown on each update.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Game.Data;
using Game.GameSystem.SubSystem;
using Game.Network.Message;
using Game.Scene;
using UnityEngine;
using Xunit;

/// <summary>
/// The table program: joining, waiting, the timer, the table's totals, the banner and the forced
/// leaves. The stand-in game server starts its first round when it starts, so a table started
/// right after it joins during that round and waits for the next.
/// </summary>
public class TableJoinTests
{
    /// <summary>
    /// Path prefix of the main view's objects, which TestWorld.Find and TestWorld.Text look up by
    /// full path.
    /// </summary>
    private const string View = "UIMainView/";

    /// <summary>
    /// Returns the lobby server's own account record, so a change made to it before Start alters
    /// what the servers send to the program.
    /// </summary>
    private static LobbyData.Account Account(TestWorld world, string name)
    {
        return world.Lobby.Data.Accounts.Find(a => a.Name == name);
    }

    [Fact]
    public void TheTableSignsUpAuthenticatesAndJoinsAsTheProfileSays()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            // Joining counts as done only when the player node exists and the group connection is
            // up; waiting on one alone could assert too early.
            world.WaitFor(() => GameData.Instance.MyPlayerNode != null && NetworkMgr.Instance.GroupNetMgr.IsConnected);

            Assert.Equal(ESCENE.GAME_SCENE, SceneManager.Instance.CurrentScene);
            Assert.Equal("小爱", TestWorld.Find(View + "UserInfoPanel/Input_Nickname").GetComponent<UIInput>().value);
            Assert.Equal("20000", TestWorld.Text(View + "UserInfoPanel/LblMoney_FirstMoney"));
            Assert.Null(TestWorld.Message());
        }
    }

    [Fact]
    public void ARefusedSignupShowsItsMessageAndOkEndsTheTable()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice"))
        {
            // Set before Start so that the first signup is answered with this refusal code.
            world.Table.SignupRefusal = (int)USER_SIGNUP_RESULT.SR_WEIHU;
            world.Start("table");
            world.WaitFor(() => TestWorld.Message() != null);

            Assert.Equal("游戏正在维护中!", TestWorld.Message());
            Assert.False(NetworkMgr.Instance.GameNetMgr.IsConnected);
            world.Run("call UIMessageView BtnOnClick_OK");
            Assert.True(Player.IsQuitting);
        }
    }

    [Fact]
    public void AWrongTokenIsRefusedWithItsMessage()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice"))
        {
            // Differs from the token that WithTableServers saved in the profile, so authentication
            // fails. The program keeps the lobby scene and never creates a player node.
            Account(world, "alice").Token = "another";
            world.Start("table");
            world.WaitFor(() => TestWorld.Message() != null);

            Assert.Equal("TOKEN错误", TestWorld.Message());
            Assert.Null(GameData.Instance.MyPlayerNode);
            Assert.Equal(ESCENE.LOBBY_SCENE, SceneManager.Instance.CurrentScene);
        }
    }

    /// <summary>
    /// With LockServerID 0 the program starts at the dead head entry and CurrentGameServerIndex
    /// ends at 2; with LockServerID 4201 it connects to that server directly and the index stays 0.
    /// </summary>
    [Theory]
    [InlineData(0, 2)]
    [InlineData(4201, 0)]
    public void TheGameServerIsTheLockedOneElseTheFirstOfTheListThatAnswers(int lockServerId, int serversTried)
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice", 4201, lockServerId))
        {
            // Binding to port 0 takes a free port, and stopping the listener leaves that port with
            // nothing listening, so connecting to it is refused.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            // Inserted at the head of the list so that, without a lock, it is the first server
            // tried and the first to fail.
            world.Signup.GameServers.Insert(0, new SignupMsg.SignupGameServerItemDef { GameServerId = 1, Ip1 = SignupServer.Loopback, Port1 = port });
            world.Start("table");
            world.WaitFor(() => GameData.Instance.MyPlayerNode != null);

            Assert.Equal(serversTried, GameData.Instance.CurrentGameServerIndex);
        }
    }

    [Fact]
    public void TheWaitingPanelCyclesItsDotsAndSlidesAwayWhenTheFirstRoundBegins()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            world.WaitFor(() => GameData.Instance.MyPlayerNode != null);
            HashSet<int> dots = new HashSet<int>();
            // Records each DotNum the wait panel shows; over the 4.5 s wait the dots must pass
            // through every value from 0 to 3.
            SystemMgr.Instance.WaitPanelSystem.OnWaitUpdateShow += () => dots.Add(GameData.Instance.WaitPanelData.DotNum);
            world.Run("wait 4.5");

            // The player joined during a round already running, so it waits with the bet buttons
            // disabled until the next round begins.
            Assert.True(GameData.Instance.WaitBegin);
            Assert.Equal(new HashSet<int> { 0, 1, 2, 3 }, dots);
            Assert.False(TestWorld.Find(View + "BetPanel/BtnBet_0").GetComponent<UIButton>().isEnabled);

            world.WaitFor(() => !TestWorld.IsShown(View + "WaitPanel"));
            Assert.False(GameData.Instance.WaitBegin);
            Assert.True(TestWorld.Find(View + "BetPanel/BtnBet_0").GetComponent<UIButton>().isEnabled);
        }
    }

    [Fact]
    public void TheTimerCountsDownSoundsTheLastFiveTipsAtTenAndTheRunStartsASecondAfterTheResult()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            // Waiting for a fresh round makes the timer start from the full 12 s set in
            // WithTableServers.
            world.WaitForRound();
            UILabel label = TestWorld.Find(View + "TimerPanel/LblTimer").GetComponent<UILabel>();
            List<string> shown = new List<string>();
            List<string> tips = new List<string>();
            int beeps = 0;
            float result = 0;
            float run = 0;
            SystemMgr.Instance.TimerPanelSystem.OnTimerUpdateShow += () => shown.Add(label.text);
            SystemMgr.Instance.TimerPanelSystem.OnTimerTipMove += type => tips.Add(type + "@" + GameData.Instance.TimerPanelData.TimerNum);
            // Keeps the time of the last tip of type 2, the result.
            SystemMgr.Instance.TimerPanelSystem.OnTimerTipMove += type => result = type == 2 ? Time.time : result;
            SystemMgr.Instance.AudioSystem.OnPlayAuto += sound => beeps += sound == AudioSystem.AudioType.A07 ? 1 : 0;
            // Keeps only the time of the first game-show update, the start of the run.
            SystemMgr.Instance.GameShowPanelSystem.OnGameShowUpdateShow += () => run = run == 0 ? Time.time : run;
            world.WaitFor(() => run > 0);

            // The value 12 may be shown more than once, so it is dropped, and the next eleven
            // values must count down 11 to 1 without gaps.
            Assert.Equal(new[] { "11", "10", "9", "8", "7", "6", "5", "4", "3", "2", "1" }, shown.FindAll(s => s != "12").GetRange(0, 11));
            // Exactly two tips: type 1 when TimerNum is 10, and type 2 when it is 0.
            Assert.Equal(new[] { "1@10", "2@0" }, tips);
            Assert.Equal(5, beeps);
            // Both times come from Time.time, so the run starts 1 to 1.2 s after the result tip.
            Assert.InRange(run - result, 1f, 1.2f);
        }
    }

    [Fact]
    public void EachAreaShowsTheTablesTotalStake()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            world.WaitForRound();
            // Selects area 3, then presses key Alpha4; the assertions expect this to stake 100 on
            // that area.
            world.Run("call " + View + "BetPanel BtnBetOnClick " + View + "BetPanel/BtnBet_3", "key Alpha4");
            world.WaitFor(() => TestWorld.Text(View + "TableBetPanel/LblTableBet_3") == "100");

            // Label 11 is awaited separately; the loop checks only areas 0 to 10, where only area
            // 3 holds a stake.
            world.WaitFor(() => TestWorld.Text(View + "TableBetPanel/LblTableBet_11") == "100");
            for (int i = 0; i < 11; i++)
            {
                Assert.Equal(i == 3 ? "100" : "0", TestWorld.Text(View + "TableBetPanel/LblTableBet_" + i));
            }
        }
    }

    [Fact]
    public void TheBannerShowsTheServersAnnouncement()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            // WaitFor fails after 5 s if the banner never shows the announcement.
            world.WaitFor(() => TestWorld.Text(View + "BullPanel/m_Content") == world.Table.Bull);
        }
    }

    [Theory]
    [InlineData(2, TextConst.ROOM_WILL_CLOSE)]
    [InlineData(3, TextConst.GAME_WILL_MAINTAIN)]
    [InlineData(1, TextConst.LESS_LIMIT)]
    public void AQuitCodeShowsItsMessageAndOkEndsTheTable(int code, string message)
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice"))
        {
            // The server never sends code 1. Instead, money of 999 lets the program itself show
            // LESS_LIMIT, while QuitCode stays 0.
            if (code == 1)
            {
                Account(world, "alice").FirstMoney = 999;
            }
            world.Table.QuitCode = code == 1 ? 0 : code;
            world.Start("table");
            world.WaitFor(() => TestWorld.Message() != null);

            Assert.Equal(message, TestWorld.Message());
            world.Run("call UIMessageView BtnOnClick_OK");
            Assert.True(Player.IsQuitting);
        }
    }

    [Theory]
    [InlineData(100000, true)]
    [InlineData(99999, false)]
    public void SilverOf100000OrMoreShowsItsMessageAndOkEndsTheTable(int silver, bool shown)
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice"))
        {
            Account(world, "alice").FirstMoney = silver;
            world.Start("table");
            // Read right after Start, so the wait below ends only once the next round's notice
            // arrives.
            string round = GameData.Instance.StartGameInfo.GameNum;
            world.WaitFor(() => GameData.Instance.StartGameInfo.GameNum != round);

            // 100000 shows MORE_FIRST_MONEY and 99999 shows nothing, so the limit includes 100000.
            Assert.Equal(shown ? TextConst.MORE_FIRST_MONEY : null, TestWorld.Message());
            // OK is pressed in both cases; only a shown message makes it quit the program.
            world.Run("call UIMessageView BtnOnClick_OK");
            Assert.Equal(shown, Player.IsQuitting);
        }
    }

    [Fact]
    public void StartGameInfoIsReadOnlyFromANewRoundsNotice()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            world.WaitForRound();
            string round = GameData.Instance.StartGameInfo.GameNum;
            // A clone, so that any later in-place change to the array would be caught by the
            // comparison.
            sbyte[] odds = (sbyte[])GameData.Instance.StartGameInfo.CurPrizeTable.Clone();
            // Waits until fewer than 10 s are left, well after the round's notice, to show that
            // nothing later rewrites StartGameInfo.
            world.WaitFor(() => GameData.Instance.BetTableInfo.TimeCount < 10);

            Assert.StartsWith("4201-", round);
            Assert.Equal(round, GameData.Instance.StartGameInfo.GameNum);
            Assert.Equal(odds, GameData.Instance.StartGameInfo.CurPrizeTable);
        }
    }
}
