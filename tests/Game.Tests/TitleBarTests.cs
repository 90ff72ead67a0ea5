/*
 * Tests for the lobby's title bar, settings panel, help panel, sound toggle and close dialog. Each
 * test starts "lobby" in a fresh TestWorld, drives panels with "call" and "set" commands, and
 * checks visibility, PlayerProfile.s_Settings, QualitySettings, PlayerPrefs and the
 * MusicController volumes. Restart shows that stored values survive a new run on the same files.
 * The login tests add WithServers so the lobby server can answer.
 */
using UnityEngine;
using Xunit;

public class TitleBarTests
{
    private const string Title = "UILobbyView/TitlePanel";
    private const string Setting = "UILobbyView/SetPanel";

    /// <summary>
    /// Volume of one of MusicController's AudioSources: index 0 follows the music slider and index
    /// 1 the sound-effects slider.
    /// </summary>
    private static float Volume(int source)
    {
        return GameObject.Find("MusicController").GetComponents<AudioSource>()[source].volume;
    }

    [Fact]
    public void SettingsShowTheStoredValuesAndConfirmingStoresThem()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            world.Run("call " + Title + " OnBtnClick_Setting");
            Assert.True(TestWorld.IsShown(Setting));
            // A fresh profile shows quality level 2 and the music slider at 1.
            Assert.True(TestWorld.Find(Setting + "/m_QualityLevel_2").GetComponent<UIToggle>().value);
            Assert.Equal(1f, TestWorld.Find(Setting + "/m_MusicSlider").GetComponent<UISlider>().value);

            // The set commands only move the controls; Apply stores the values, applies them and
            // hides the panel.
            world.Run("set " + Setting + "/m_QualityLevel_1 true", "set " + Setting + "/m_MusicSlider 0.5",
                "set " + Setting + "/m_SFXSlider 0.4", "call " + Setting + " BtnOnClick_Apply");
            Assert.False(TestWorld.IsShown(Setting));
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.Equal(0.5f, Volume(0), 3);
            Assert.Equal(0.4f, Volume(1), 3);

            // Quits and starts again on the same PlayerPrefs file, so only stored values remain.
            world.Restart("lobby");
            // The music plays from the start at the stored volume.
            Assert.NotNull(GameObject.Find("MusicController").GetComponent<AudioSource>().clip);
            Assert.Equal(0.5f, Volume(0), 3);
            world.Run("call " + Title + " OnBtnClick_Setting");
            Assert.True(TestWorld.Find(Setting + "/m_QualityLevel_1").GetComponent<UIToggle>().value);
            Assert.False(TestWorld.Find(Setting + "/m_QualityLevel_2").GetComponent<UIToggle>().value);
            Assert.Equal(0.5f, TestWorld.Find(Setting + "/m_MusicSlider").GetComponent<UISlider>().value, 3);
            // The sound-effects slider's 0.4 is stored as 40, a whole-number volume out of 100.
            Assert.Equal(40, PlayerProfile.s_Settings.SoundVolume);
        }
    }

    [Fact]
    public void DefaultRestoresTheDefaultsAndCloseKeepsTheStoredValues()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            // Close drops the unapplied changes, so quality 2, music 100 and volume 1 stay.
            world.Run("call " + Title + " OnBtnClick_Setting", "set " + Setting + "/m_QualityLevel_0 true",
                "set " + Setting + "/m_MusicSlider 0.8", "call " + Setting + " BtnOnClick_Close");
            Assert.Equal(2, PlayerProfile.s_Settings.Quality);
            Assert.Equal(100, PlayerProfile.s_Settings.MusicVolume);
            Assert.Equal(1f, Volume(0));

            // Default stores and applies the default values; the asserts expect music 29 and
            // quality level 2.
            world.Run("call " + Title + " OnBtnClick_Setting", "call " + Setting + " BtnOnClick_Default");
            Assert.Equal(GameConstants.GAME_SETTING_QUALITY, PlayerProfile.s_Settings.Quality);
            Assert.Equal(GameConstants.GAME_SETTING_SFX_VOLUME, PlayerProfile.s_Settings.SoundVolume);
            Assert.Equal(29, PlayerProfile.s_Settings.MusicVolume);
            Assert.Equal(2, QualitySettings.GetQualityLevel());
        }
    }

    [Fact]
    public void SoundGoesOffAndOnFromTheTitleBar()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            Assert.True(TestWorld.IsShown(Title + "/BtnSoundOn"));
            // BtnSoundOn is shown while sound is on; clicking it mutes both sources, stores 0
            // under "SoundOn" and swaps the buttons.
            world.Run("call " + Title + " OnBtnClick_SoundOn");
            Assert.False(PlayerProfile.s_Settings.SoundOn);
            Assert.True(TestWorld.IsShown(Title + "/BtnSoundOff"));
            Assert.False(TestWorld.IsShown(Title + "/BtnSoundOn"));
            Assert.Equal(0f, Volume(0));
            Assert.Equal(0f, Volume(1));
            Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));

            // Turning sound back on restores both sources to their stored volume of 1.
            world.Run("call " + Title + " OnBtnClick_SoundOff");
            Assert.True(PlayerProfile.s_Settings.SoundOn);
            Assert.True(TestWorld.IsShown(Title + "/BtnSoundOn"));
            Assert.Equal(1f, Volume(0));
            Assert.Equal(1f, Volume(1));
        }
    }

    [Fact]
    public void HelpOpensFromTheSystemButtonsAndItsCloseHidesIt()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            world.Run("call UILobbyView/SysButtonPanel OnBtnClick_Help");
            Assert.True(TestWorld.IsShown("UILobbyView/HelpPanel"));
            world.Run("call UILobbyView/HelpPanel BtnOnClick_Close");
            Assert.False(TestWorld.IsShown("UILobbyView/HelpPanel"));
        }
    }

    [Fact]
    public void HomepageAndSupportOpenTheirPages()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            // Printed captures console output, where each opened page appears as an "OpenURL:"
            // line.
            string printed = world.Printed("call " + Title + " OnBtnClick_Homepage", "call " + Title + " OnBtnClick_Support");
            Assert.Contains("OpenURL: http://www.homepage.example/", printed);
            Assert.Contains("OpenURL: http://wpa.qq.com/msgrd?v=3&uin=10000&site=qq&menu=yes", printed);
        }
    }

    [Fact]
    public void CloseQuitsAtOnceWhenNobodyIsLoggedIn()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            // No account is logged in, so Close quits without asking.
            world.Run("call " + Title + " BtnOnClick_Close");
            Assert.True(Player.IsQuitting);
        }
    }

    [Fact]
    public void CloseAsksWhenLoggedInAndSwitchingAccountLogsOut()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            world.Run("call " + Title + " BtnOnClick_Close");
            Assert.True(TestWorld.IsShown("UILobbyView/DialogQuitLobby"));
            // Cancel only hides the dialog and keeps the login.
            world.Run("call UILobbyView/DialogQuitLobby BtnOnClick_Cancel");
            Assert.False(TestWorld.IsShown("UILobbyView/DialogQuitLobby"));

            // Switching account clears the login: UserId returns to 0 and the login panel and
            // welcome text return.
            world.Run("call " + Title + " BtnOnClick_Close", "call UILobbyView/DialogQuitLobby BtnOnClick_SwitchAccount");
            Assert.False(GameData.Instance.UserLoginSucess);
            Assert.Equal(0, GameData.Instance.UserAuthenRes.UserId);
            Assert.True(TestWorld.IsShown("UILobbyView/LoginPanel"));
            Assert.False(TestWorld.IsShown("UILobbyView/UserInfoPanel"));
            Assert.Equal("欢迎光临！请登录！", TestWorld.Text("MainViewMiscPanel/m_LabelWelcome"));
            // A second login shows the new account's money and nickname.
            world.LogIn("bob", "bob12345");
            Assert.Equal("800", TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_SecondMoney"));
            Assert.StartsWith(GameData.Instance.UserAuthenRes.NickName + "　", TestWorld.Text("MainViewMiscPanel/m_LabelWelcome"));

            world.Run("call " + Title + " BtnOnClick_Close", "call UILobbyView/DialogQuitLobby BtnOnClick_Confirm");
            Assert.True(Player.IsQuitting);
        }
    }

    [Fact]
    public void RestoringTheWindowRefreshesTheAccount()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            // Changed only on the server; the label shows 12345 only after the restore message
            // makes the lobby fetch the account again.
            world.Lobby.Data.Accounts.Find(a => a.Name == "alice").FirstMoney = 12345;
            // What the window procedure sends when Windows restores the window.
            Messenger.Broadcast(MainViewTitlePanel.MESSAGE_RESTORE);
            world.WaitFor(() => TestWorld.Text("UILobbyView/UserInfoPanel/LblMoney_FirstMoney") == "12345");
        }
    }
}
