/*
 * Tests the security centre and its password panel for a logged-in account. OpenSecurity opens the
 * centre from the system buttons. The login-password and second-password buttons both lead to the
 * reset panel, whose three inputs TypePasswords fills before clicking OK. Checks the panel makes
 * on the typed text show a message at once, while changes go to the server and are awaited on the
 * server's account. SwitchAccount closes the title panel and chooses to switch account, after
 * which the login panel's inputs are used again.
 */
using Xunit;

public class SecurityTests
{
    private const string Security = "UILobbyView/SecurityPanel";
    private const string Reset = "UILobbyView/ResetPasswordPanel";

    private static void OpenSecurity(TestWorld world)
    {
        world.Run("call UILobbyView/SysButtonPanel OnBtnClick_Security");
        Assert.True(TestWorld.IsShown(Security));
    }

    private static void TypePasswords(TestWorld world, string old, string fresh, string repeat)
    {
        world.Run("set " + Reset + "/m_OldPassword " + old, "set " + Reset + "/m_NewPassword " + fresh,
            "set " + Reset + "/m_NewPasswordRepeat " + repeat, "call " + Reset + " BtnOnClick_OK");
    }

    private static void SwitchAccount(TestWorld world)
    {
        world.Run("call UILobbyView/TitlePanel BtnOnClick_Close", "call UILobbyView/DialogQuitLobby BtnOnClick_SwitchAccount");
    }

    [Fact]
    public void TheSecurityCentreShowsTheAccountAndItsProtections()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("bob", "bob12345");
            OpenSecurity(world);

            // The account line shows the numeric user id and the level carries an "LV " prefix.
            // bob has a second password set and no security phone.
            Assert.Equal("10002", TestWorld.Text(Security + "/m_GroupUserInfo/m_Account"));
            Assert.Equal("LV 5", TestWorld.Text(Security + "/m_GroupUserInfo/m_LV"));
            Assert.Equal("阿博", TestWorld.Text(Security + "/m_GroupUserInfo/m_Nick"));
            Assert.Equal("150000", TestWorld.Text(Security + "/m_GroupFortuneInfo/m_FirstMoney"));
            Assert.Equal("800", TestWorld.Text(Security + "/m_GroupFortuneInfo/m_SecondMoney"));
            Assert.Equal("5", TestWorld.Text(Security + "/m_GroupFortuneInfo/m_GoldYuan"));
            Assert.Equal("已设置", TestWorld.Text(Security + "/m_GroupSecondPasswordInfo/m_StatusText"));
            Assert.Equal("未设置", TestWorld.Text(Security + "/m_GroupSecurityPhoneInfo/m_StatusText"));
            Assert.Contains("OpenURL: http://www.playhall.example/userinfo.do", world.Printed("call " + Security + " BtnOnClick_SecurityMail"));
        }
    }

    /// <summary>
    /// The rows cover an empty new password, two new passwords that differ, a five-character old
    /// password and a seventeen-character new password. The last two get the same length text, so
    /// both lengths are held to 6 to 16.
    /// </summary>
    [Theory]
    [InlineData("alice123", "", "", "新密码不能为空！")]
    [InlineData("alice123", "newpass1", "newpass2", "两次输入的新密码不一致　！")]
    [InlineData("alice", "newpass1", "newpass1", "密码长度为6到16位，请重新输入！")]
    [InlineData("alice123", "newpassword123456", "newpassword123456", "密码长度为6到16位，请重新输入！")]
    public void ThePasswordPanelChecksWhatIsTyped(string old, string fresh, string repeat, string message)
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            OpenSecurity(world);
            world.Run("call " + Security + " BtnOnClick_ModifyPassword");
            TypePasswords(world, old, fresh, repeat);
            Assert.Equal(message, TestWorld.Message());
            // The server's password is unchanged in every row, so no request took effect.
            Assert.Equal("alice123", world.Lobby.Data.Accounts.Find(a => a.Name == "alice").Password);
        }
    }

    [Fact]
    public void AChangedLoginPasswordIsTheOneTheNextLoginNeeds()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            OpenSecurity(world);
            world.Run("call " + Security + " BtnOnClick_ModifyPassword");
            // A wrong old password passes the panel's checks and is refused by the server with
            // TextConst.PASSWD_ERROR.
            TypePasswords(world, "wrongold", "newpass1", "newpass1");
            world.WaitFor(() => TestWorld.Message() != null);
            Assert.Equal(Game.Data.TextConst.PASSWD_ERROR, TestWorld.Message());
            world.Run("call UIMessageView BtnOnClick_OK");

            world.Run("call " + Security + " BtnOnClick_ModifyPassword");
            TypePasswords(world, "alice123", "newpass1", "newpass1");
            // Success is read from the server's stored password, since no message is checked here.
            world.WaitFor(() => world.Lobby.Data.Accounts.Find(a => a.Name == "alice").Password == "newpass1");

            SwitchAccount(world);
            // After switching account the old password is refused with the same text, and the new
            // one logs in.
            world.Run("set UILobbyView/LoginPanel/m_Username alice", "set UILobbyView/LoginPanel/m_Password alice123",
                "call UILobbyView/LoginPanel BtnOnClick_Login");
            world.WaitFor(() => TestWorld.Message() != null);
            Assert.Equal(Game.Data.TextConst.PASSWD_ERROR, TestWorld.Message());
            world.Run("call UIMessageView BtnOnClick_OK");
            world.LogIn("alice", "newpass1");
        }
    }

    [Fact]
    public void TheSecondPasswordIsSetThenChanged()
    {
        using (TestWorld world = new TestWorld().WithServers().Start("lobby"))
        {
            world.LogIn("alice", "alice123");
            OpenSecurity(world);
            // alice starts without a second password.
            Assert.Equal("未设置", TestWorld.Text(Security + "/m_GroupSecondPasswordInfo/m_StatusText"));

            // Setting the second password takes the login password as the old value. The panel
            // checks it itself, since the error is asserted without waiting.
            world.Run("call " + Security + " BtnOnClick_SecondPassword");
            TypePasswords(world, "notmypass", "second1", "second1");
            Assert.Equal("密码错误！", TestWorld.Message());
            world.Run("call UIMessageView BtnOnClick_OK");
            TypePasswords(world, "alice123", "second1", "second1");
            world.WaitFor(() => TestWorld.Text(Security + "/m_GroupSecondPasswordInfo/m_StatusText") == "已设置");

            world.Run("call " + Security + " BtnOnClick_SecondPassword");
            // Once the second password is set, changing it takes the current second password as
            // the old value.
            TypePasswords(world, "second1", "second2", "second2");
            world.WaitFor(() => world.Lobby.Data.Accounts.Find(a => a.Name == "alice").SecondPassword == "second2");
        }
    }
}
