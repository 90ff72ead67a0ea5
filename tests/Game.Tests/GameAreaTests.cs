/*
 * Drives the lobby's game and room area with world.Run command strings, then checks labels, what
 * is shown, the message and PlayerPrefs keys. Each test starts a fresh lobby world inside a using
 * block. Tests that reach the room checks add WithServers and log in first. Choosing a game shows
 * that game's room buttons, so ChooseRoom clicks the game before the room in one Run. A refusal
 * shows up as TestWorld.Message, and an accepted entry shows up as the user's "_SignupPort" key.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameAreaTests
{
    private const string Area = "UILobbyView/GameAreaPanel";

    /// <summary>
    /// Each string has the form "call &lt;object path&gt; &lt;method&gt; &lt;argument object
    /// path&gt;". The game and room values are the index suffixes of BtnGame_ and BtnRoom_, so (0,
    /// 1) clicks BtnGame_0 and then BtnRoom_1.
    /// </summary>
    private static void ChooseRoom(TestWorld world, int game, int room)
    {
        world.Run("call " + Area + " BtnOnClick_Game " + Area + "/BtnGame_" + game,
            "call " + Area + " BtnOnClick_Room " + Area + "/BtnRoom_" + room);
    }

    [Fact]
    public void ChoosingAGameShowsItsRoomsAndTheLobbyButtonBringsTheGamesBack()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            Assert.Equal("动物乐园", TestWorld.Text(Area + "/LblGame_0"));
            Assert.True(TestWorld.IsShown(Area + "/BtnGame_2"));
            Assert.False(TestWorld.IsShown(Area + "/BtnGame_3"));

            // Choosing game 1 swaps the game buttons for its rooms. Only two room buttons show,
            // the second carries the not-open text, and the welcome label takes the game's name.
            world.Run("call " + Area + " BtnOnClick_Game " + Area + "/BtnGame_1");
            Assert.Equal("新币房", TestWorld.Text(Area + "/LblRoom_0"));
            Assert.Equal("比赛房未开放", TestWorld.Text(Area + "/LblRoom_1"));
            Assert.False(TestWorld.IsShown(Area + "/BtnRoom_2"));
            Assert.False(TestWorld.IsShown(Area + "/BtnGame_0"));
            Assert.Equal("深海鲨鱼", TestWorld.Text("MainViewMiscPanel/m_LabelWelcome"));
            Assert.True(TestWorld.IsShown("UILobbyView/BottomButtonPanel/m_BtnBackToLobby"));

            // The bottom panel's lobby button undoes the choice: the game buttons return and the
            // room buttons hide.
            world.Run("call UILobbyView/BottomButtonPanel OnBtnClick_GameLobby");
            Assert.True(TestWorld.IsShown(Area + "/BtnGame_0"));
            Assert.False(TestWorld.IsShown(Area + "/BtnRoom_0"));
        }
    }

    [Fact]
    public void ChoosingARoomLoggedOutOpensTheLogin()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            // The login panel is shown at start, so it is closed first; otherwise the later assert
            // could not prove that the room click reopened it.
            world.Run("call UILobbyView/LoginPanel BtnOnClick_Close");
            Assert.False(TestWorld.IsShown("UILobbyView/LoginPanel"));
            ChooseRoom(world, 0, 0);
            Assert.True(TestWorld.IsShown("UILobbyView/LoginPanel"));
        }
    }

    [Theory]
    [InlineData(0, 0, "FirstMoney", 1000, null)]
    [InlineData(0, 0, "FirstMoney", 999, "亲，您的银币数不满足进入条件！")]
    [InlineData(0, 1, "SecondMoney", 100, null)]
    [InlineData(0, 1, "SecondMoney", 99, "亲，您的金币数不满足进入条件！")]
    [InlineData(1, 0, "GoldYuan", 10, null)]
    [InlineData(1, 0, "GoldYuan", 9, "亲，您的新币数不满足进入条件！")]
    public void ARoomsEntryLimitIsCheckedAgainstItsMoneyType(int game, int room, string money, int balance, string refusal)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            LobbyData.Account alice = world.Lobby.Data.Accounts.Find(a => a.Name == "alice");
            // Sets the balance field named by money on the server's account by reflection before
            // login, so the login answer carries it. For example, game 0 room 0 admits FirstMoney
            // 1000 and refuses 999.
            typeof(LobbyData.Account).GetField(money).SetValue(alice, balance);
            world.LogIn("alice", "alice123");

            ChooseRoom(world, game, room);
            Assert.Equal(refusal, TestWorld.Message());
            // The signup port key exists exactly when no refusal message was shown.
            Assert.Equal(refusal == null, PlayerPrefs.HasKey(alice.UserId + "_SignupPort"));
        }
    }

    [Fact]
    public void AClosedRoomDoesNothing()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            // Room 1 of game 1 is the one labelled as not open. Clicking it shows no message and
            // stores no signup port.
            ChooseRoom(world, 1, 1);
            Assert.Null(TestWorld.Message());
            Assert.False(PlayerPrefs.HasKey(GameData.Instance.UserAuthenRes.UserId + "_SignupPort"));
        }
    }

    [Fact]
    public void AnOpenRoomSavesTheProfileAndStartsTheGamesProgram()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            string folder = Path.Combine(world.Root, "Animal");
            Directory.CreateDirectory(folder);
            string program = Path.Combine(folder, "Animal.bin");
            // The game's program is a shell script that writes its working directory to
            // started.txt. SetUnixFileMode makes it executable, and that call is not supported on
            // Windows.
            File.WriteAllText(program, "#!/bin/sh\npwd > started.txt\n");
            File.SetUnixFileMode(program, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            world.LogIn("alice", "alice123");

            ChooseRoom(world, 0, 0);
            int userId = GameData.Instance.UserAuthenRes.UserId;
            Assert.Equal(userId, PlayerPrefs.GetInt("UserID"));
            Assert.Equal(GameData.Instance.UserAuthenRes.UserToken, PlayerPrefs.GetString("UserToken"));
            Assert.Equal(9201, PlayerPrefs.GetInt(userId + "_SignupPort"));
            Assert.Equal(PlayerProfile.s_Settings.SignupIP, PlayerPrefs.GetString(userId + "_SignupIP"));
            string started = Path.Combine(folder, "started.txt");
            // The program runs apart from the test, so the file is polled until it has content.
            // The trimmed text must equal the game folder's full path, which shows the program ran
            // with that folder as its working directory.
            world.WaitFor(() => File.Exists(started) && File.ReadAllText(started).Length > 0);
            Assert.Equal(Path.GetFullPath(folder), File.ReadAllText(started).Trim());
        }
    }
}
