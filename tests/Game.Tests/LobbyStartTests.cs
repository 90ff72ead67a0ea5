/*
 * Checks that a lobby started without servers shows the game area with the login and register
 * panels over it, and keeps the user info hidden.
 */
using Xunit;

public class LobbyStartTests
{
    [Fact]
    public void LobbyStartsOnTheGameAreaWithTheLoginPanelOnTop()
    {
        using (TestWorld world = new TestWorld().Start("lobby"))
        {
            Assert.True(TestWorld.IsShown("UILobbyView/GameAreaPanel"));
            Assert.True(TestWorld.IsShown("UILobbyView/LoginPanel"));
            Assert.True(TestWorld.IsShown("UILobbyView/RegisterPanel"));
            Assert.False(TestWorld.IsShown("UILobbyView/UserInfoPanel"));
        }
    }
}
