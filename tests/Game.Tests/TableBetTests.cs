/*
 * Runs the table client in the "table" scene against table servers holding one named account, with
 * an optional room number. Bets are placed through BetOn commands or keys and read back from the
 * shared BetPanelData through Bets(). They are checked against panel labels and the server
 * account's balance. world.Table lets a test fix upcoming results or the bonus chance before
 * Start. WaitForRound waits for the next betting round, which most checks need before any bet
 * counts.
 */
using System.IO;
using Game.Data;
using UnityEngine;
using Xunit;

/// <summary>
/// Betting at the table, the round's run, result, payout, history, bonus and guide, the in-game
/// panels and leaving. Stakes and balances are checked against the stand-in servers' accounts.
/// </summary>
public class TableBetTests
{
    private const string View = "UIMainView/";
    private const string Bet = "UIMainView/BetPanel";

    /// <summary>
    /// Builds a call of BtnBetOnClick with the area's button as argument. Appending " right" to the
    /// command makes the click a right click.
    /// </summary>
    private static string BetOn(int area)
    {
        return "call " + Bet + " BtnBetOnClick " + Bet + "/BtnBet_" + area;
    }

    private static BetPanelData Bets()
    {
        return GameData.Instance.BetPanelData;
    }

    [Fact]
    public void ABetByClickOrKeyShowsItsStakeAndTheServersTotalsButNothingIsBetWhileWaiting()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            world.WaitFor(() => GameData.Instance.MyPlayerNode != null);
            // Before the first round, neither the click nor the Q key places anything, so TotalBet
            // stays 0.
            world.Run(BetOn(3), "key Q");
            Assert.Equal(0, Bets().TotalBet);

            world.WaitForRound();
            // In a round, the click bets on area 3 and Q bets on area 0, 100 each with the default
            // chip. The balance becomes 20000 - 200 = 19800, both on the label and on the server.
            world.Run(BetOn(3), "key Q");
            world.WaitFor(() => TestWorld.Text(View + "TableBetPanel/LblTableBet_0") == "100" && TestWorld.Text(View + "TableBetPanel/LblTableBet_3") == "100");
            Assert.Equal("100", TestWorld.Text(Bet + "/LblBetB_3"));
            Assert.Equal("100", TestWorld.Text(Bet + "/LblBetB_0"));
            Assert.Equal("19800", TestWorld.Text(View + "UserInfoPanel/LblMoney_FirstMoney"));
            Assert.Equal(19800, Social.Account(world, "alice").FirstMoney);
        }
    }

    [Fact]
    public void ARightClickTakesBackOneAreasStakeAndCancelTakesBackAll()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            world.WaitForRound();
            // Two chips on area 3 and one on area 5 make 300. The right click on area 5 withdraws
            // its 100, leaving 200.
            world.Run(BetOn(3), BetOn(3), BetOn(5));
            world.WaitFor(() => Bets().TotalBet == 300);
            world.Run(BetOn(5) + " right");
            world.WaitFor(() => Bets().TotalBet == 200);

            Assert.Equal(200, Bets().Bets[3]);
            Assert.Equal("0", TestWorld.Text(Bet + "/LblBetB_5"));
            // The server balance of 19800 is 20000 - 200, so the withdrawal reached the server.
            Assert.Equal(19800, Social.Account(world, "alice").FirstMoney);
            // Cancel withdraws all stakes and restores 20000.
            world.Run("call " + Bet + " BtnCancelOnClick");
            world.WaitFor(() => Bets().TotalBet == 0);
            Assert.Equal("20000", TestWorld.Text(View + "UserInfoPanel/LblMoney_FirstMoney"));
            Assert.Equal(20000, Social.Account(world, "alice").FirstMoney);
        }
    }

    [Fact]
    public void ContinuePlacesLastRoundsStakesAndAutoBetDoesSoEachRoundUntilCancelled()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            world.WaitForRound();
            world.Run(BetOn(3), BetOn(8));
            world.WaitFor(() => Bets().TotalBet == 200);
            // Continue stays disabled in the round the stakes were placed and becomes enabled in
            // the next round.
            Assert.False(Bets().ContinueEnable);

            world.WaitForRound();
            Assert.True(Bets().ContinueEnable);
            // The down arrow repeats the last round's stakes, 100 on area 3 and 100 on area 8.
            world.Run("key DownArrow");
            world.WaitFor(() => Bets().TotalBet == 200);
            Assert.Equal(100, Bets().Bets[8]);

            // The right arrow turns auto bet on and shows its cancel button. The following round
            // then repeats 200 without any input.
            world.Run("key RightArrow");
            Assert.True(TestWorld.IsShown(Bet + "/BtnCancelAuto"));
            world.WaitForRound();
            world.WaitFor(() => Bets().TotalBet == 200);
            world.Run("call " + Bet + " BtnCancelAutoOnClick");
            Assert.False(Bets().AutoBet);
            world.WaitForRound();
            // After auto bet is cancelled, the check waits until TimeCount is below 8, well into
            // the betting time, before asserting that nothing was staked.
            world.WaitFor(() => GameData.Instance.BetTableInfo.TimeCount < 8);
            Assert.Equal(0, Bets().TotalBet);
        }
    }

    [Fact]
    public void TheChipIsChosenFromTheRoomsChipsByClickOrTheUpArrow()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice", 4201).Start("table"))
        {
            world.WaitForRound();
            // Room 4201's first chip shows sprite "10_0" with its toggle on, and a bet then stakes
            // 10.
            world.Run("call " + Bet + " ChkCoinOnClick " + Bet + "/ChkCoin_0");
            Assert.Equal("10_0", TestWorld.Find(Bet + "/CoinBg_0").GetComponent<UISprite>().spriteName);
            Assert.True(TestWorld.Find(Bet + "/ChkCoin_0").GetComponent<UIToggle>().value);
            world.Run(BetOn(3));
            world.WaitFor(() => Bets().Bets[3] == 10);

            // One up-arrow press selects chip 2, and two more select chip 1.
            world.Run("key UpArrow");
            Assert.Equal(2, Bets().CoinSelected);
            world.Run("key UpArrow", "key UpArrow");
            Assert.Equal(1, Bets().CoinSelected);
        }
    }

    [Fact]
    public void AreasTakeBetsWhileTheBalanceCoversTheChipAndTheServerKeepsTheRoomsLimit()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice", 4202))
        {
            // SecondMoney is set before Start so the table loads 11500. In this room, bets draw on
            // second money.
            Social.Account(world, "alice").SecondMoney = 11500;
            world.Start("table");
            world.WaitForRound();
            // Eleven clicks on area 2 stop at 10000, because the server refuses the stake past the
            // room's limit. Area 2 stays enabled, since the remaining 1500 still covers the chip.
            for (int i = 0; i < 11; i++)
            {
                world.Run(BetOn(2));
            }
            world.WaitFor(() => Bets().TotalBet == 10000);
            world.Run("wait 0.5");

            Assert.Equal(10000, Bets().Bets[2]);
            Assert.True(Bets().BetEnable[2]);
            // A bet on area 4 brings the total to 11000. The 500 left is below the chip, so area
            // 0's button is disabled. Choosing chip 1 enables it again. The server balance is
            // 11500 - 11000 = 500.
            world.Run(BetOn(4));
            world.WaitFor(() => Bets().TotalBet == 11000);
            Assert.False(TestWorld.Find(Bet + "/BtnBet_0").GetComponent<UIButton>().isEnabled);
            world.Run("call " + Bet + " ChkCoinOnClick " + Bet + "/ChkCoin_1");
            Assert.True(Bets().BetEnable[0]);
            Assert.Equal(500, Social.Account(world, "alice").SecondMoney);
        }
    }

    [Fact]
    public void TheRunLightsTheResultThenTheResultPanelShowsThePayoutAndTheWonAreasAndTheBalanceFollows()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice"))
        {
            // Queues 3 as the next result before the table starts.
            world.Table.Results.Add(3);
            world.Start("table");
            world.WaitForRound();
            world.Run(BetOn(3), BetOn(7));
            world.WaitFor(() => Bets().TotalBet == 200);
            // The payout is the 100 staked on area 3 times entry 3 of the round's prize table.
            int payout = 100 * GameData.Instance.StartGameInfo.CurPrizeTable[3];
            world.WaitFor(() => GameData.Instance.GameShowPanelData.LightBgShow);

            // The pointer's index modulo 10 lands on area 3 when the light shows.
            Assert.Equal(3, GameData.Instance.GameShowPanelData.PointerIndex % 10);
            Assert.Equal("creature_3", TestWorld.Find(View + "GameShowPanel/SprLightCreature_0").GetComponent<UISprite>().spriteName);
            world.WaitFor(() => GameData.Instance.GameResultPanelData.ScoreShow);
            Assert.Equal("result_3", TestWorld.Find(View + "GameResultPanel/SprResult_0").GetComponent<UISprite>().spriteName);
            Assert.Equal(payout.ToString(), TestWorld.Text(View + "GameResultPanel/LblResultScore"));
            // Area 3 is flagged Win, area 7 None and area 10 Hit.
            Assert.Equal(new[] { BetWinFlagType.Win, BetWinFlagType.None, BetWinFlagType.Hit },
                new[] { Bets().BetWinFlag[3], Bets().BetWinFlag[7], Bets().BetWinFlag[10] });
            // While the result panel is up, the balance still shows 19800. Once the panel hides,
            // the label and the server both add the payout.
            Assert.Equal("19800", TestWorld.Text(View + "UserInfoPanel/LblMoney_FirstMoney"));

            world.WaitFor(() => !TestWorld.IsShown(View + "GameResultPanel"));
            Assert.Equal((19800 + payout).ToString(), TestWorld.Text(View + "UserInfoPanel/LblMoney_FirstMoney"));
            Assert.Equal(19800 + payout, Social.Account(world, "alice").FirstMoney);
        }
    }

    [Fact]
    public void HistoryShowsTheLastResultsNewestFirstAndTheRoomType()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice", 4202))
        {
            // Queues 4 and 6 as the first two results for room 4202.
            world.Table.Results.AddRange(new[] { 4, 6 });
            world.Start("table");
            world.WaitForRound();
            // The history is cloned after the first round so the second round's shift can be
            // compared.
            int[] before = (int[])GameData.Instance.HistoryPanelData.Histories.Clone();
            world.WaitForRound();

            Assert.Equal("room_type_2", TestWorld.Find(View + "HistoryPanel/SprRoomType").GetComponent<UISprite>().spriteName);
            Assert.Equal("history_bg", TestWorld.Find(View + "HistoryPanel/SprHistorie_0").GetComponent<UISprite>().spriteName);
            Assert.Equal("2", TestWorld.Text(View + "HistoryPanel/LblHistoryNum_0"));
            // The newest result goes in at index 0, and the earlier entries 0 to 8 move to 1 to 9.
            Assert.Equal(before[0..9], GameData.Instance.HistoryPanelData.Histories[1..]);
        }
    }

    [Fact]
    public void TheBonusPanelPlaysWhenTheRoundBringsOneAndItsScoreIsPaid()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice"))
        {
            // A chance of 1 makes the bonus come in the first round.
            world.Table.BonusChance = 1;
            world.Start("table");
            world.WaitForRound();
            world.WaitFor(() => GameData.Instance.BonusPanelData.ResultShow);

            Assert.True(TestWorld.IsShown(View + "BonusPanel/ScaleFrame"));
            // No bets are placed, so the bonus is the server balance minus the starting 20000.
            int bonus = Social.Account(world, "alice").FirstMoney - 20000;
            Assert.Equal(bonus.ToString(), TestWorld.Text(View + "BonusPanel/LblBonusScore"));
            world.WaitFor(() => !TestWorld.IsShown(View + "BonusPanel"));
            Assert.Equal((20000 + bonus).ToString(), TestWorld.Text(View + "UserInfoPanel/LblMoney_FirstMoney"));
        }
    }

    [Fact]
    public void ANewPlayersFirstRoundOpensTheGuideWhichStepsOnWithItsButton()
    {
        using (TestWorld world = new TestWorld().WithTableServers("erin").Start("table"))
        {
            world.WaitForRound();
            // This account's first round opens guide step 0.
            Assert.True(TestWorld.IsShown(View + "GuidePanel/GoGuide_0"));
            // Each click shows the next step and hides the one before. For step 2, GoGuide_1 shows
            // and GoGuide_0 hides. After step MaxGuideCount, one more click closes the panel.
            for (int step = 2; step <= (int)ConstValue.MaxGuideCount; step++)
            {
                world.Run("call " + View + "GuidePanel BtnGuideOnClick");
                Assert.True(TestWorld.IsShown(View + "GuidePanel/GoGuide_" + (step - 1)));
                Assert.False(TestWorld.IsShown(View + "GuidePanel/GoGuide_" + (step - 2)));
            }
            world.Run("call " + View + "GuidePanel BtnGuideOnClick");
            Assert.False(TestWorld.IsShown(View + "GuidePanel"));
        }
    }

    [Fact]
    public void HelpOpensFromTheSystemButtonsCountsDownAndClosesItself()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            world.WaitFor(() => GameData.Instance.MyPlayerNode != null);
            // world.Printed returns the text printed while the command ran, and the help call must
            // print no exception.
            Assert.DoesNotContain("Exception", world.Printed("call " + View + "SysButtonPanel OnBtnClick_Help"));
            Assert.True(GameData.Instance.HelpPanelData.PanelShow);
            world.Run("wait 2");
            // Two seconds after opening, the timer reads 6. After 7 more seconds, the panel has
            // closed itself.
            Assert.Equal("6", TestWorld.Text(View + "HelpPanel/LblTimer"));
            world.Run("wait 7");
            Assert.False(TestWorld.IsShown(View + "HelpPanel"));
        }
    }

    [Fact]
    public void SettingsOpenFromTheTitleBarCountDownAndConfirmThemselves()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            world.WaitFor(() => GameData.Instance.MyPlayerNode != null);
            // Default closes the panel and sets the sound volume to 80.
            world.Run("call " + View + "TitlePanel OnBtnClick_Setting", "call " + View + "SetPanel BtnDefaultOnClick");
            Assert.False(TestWorld.IsShown(View + "SetPanel"));
            Assert.Equal(80, GameData.Instance.SetPanelData.SoundVolume);

            // The slider at 0.3 gives a music volume of 30. The timer reads 28 after two seconds,
            // and after 29 more the panel confirms and closes by itself, keeping 30.
            world.Run("call " + View + "TitlePanel OnBtnClick_Setting", "set " + View + "SetPanel/SldMusicVolume 0.3", "wait 2");
            Assert.Equal("28", TestWorld.Text(View + "SetPanel/LblTimer"));
            world.Run("wait 29");
            Assert.False(TestWorld.IsShown(View + "SetPanel"));
            Assert.Equal(30, GameData.Instance.SetPanelData.MusicVolume);
        }
    }

    [Fact]
    public void ConfirmedSettingsSetTheSoundsVolumesAndAreShownAgainAfterARestart()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice"))
        {
            // SoundOn=1 is appended to Settings.ini before Start so that sound is on for the audio
            // checks.
            File.AppendAllText(Path.Combine(world.Root, "Data", "Config", "Settings.ini"), "[Setting]\nSoundOn=1\n");
            world.Start("table");
            world.WaitFor(() => GameData.Instance.MyPlayerNode != null);
            world.Run("call " + View + "TitlePanel OnBtnClick_Setting", "set " + View + "SetPanel/ChkQualitie_4 true",
                "set " + View + "SetPanel/SldSoundVolume 0.6", "set " + View + "SetPanel/SldMusicVolume 0.4",
                "call " + View + "SetPanel BtnOkOnClick");
            // The confirmed sliders set the AudioSource volumes, to within three decimal places.
            Assert.Equal(0.6f, Volume("AudioMgr"), 3);
            Assert.Equal(0.4f, Volume("BgmMgr"), 3);

            world.Restart("table");
            // After the restart, the check waits for the music volume to rise past 0.3, because
            // the saved 0.4 is applied only after loading.
            world.WaitFor(() => GameData.Instance.MyPlayerNode != null && Volume("BgmMgr") > 0.3f);
            Assert.Equal(0.6f, Volume("AudioMgr"), 3);
            world.Run("call " + View + "TitlePanel OnBtnClick_Setting");
            Assert.True(TestWorld.Find(View + "SetPanel/ChkQualitie_4").GetComponent<UIToggle>().value);
            Assert.Equal(0.6f, TestWorld.Find(View + "SetPanel/SldSoundVolume").GetComponent<UISlider>().value, 3);
        }
    }

    /// <summary>
    /// Reads the volume of the AudioSource on the named root object.
    /// </summary>
    private static float Volume(string root)
    {
        return GameObject.Find(root).GetComponent<AudioSource>().volume;
    }

    [Fact]
    public void TheTitleBarsCloseLeavesTheTable()
    {
        using (TestWorld world = new TestWorld().WithTableServers("alice").Start("table"))
        {
            world.WaitFor(() => GameData.Instance.MyPlayerNode != null);
            world.Run("call " + View + "TitlePanel BtnOnClick_Close");
            // The title bar's close button leaves the table, which Player.IsQuitting reports.
            Assert.True(Player.IsQuitting);
        }
    }
}
