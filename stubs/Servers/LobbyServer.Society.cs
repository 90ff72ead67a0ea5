// Stand-in lobby server: the community ("company") requests.
public partial class LobbyServer
{
    partial void RegisterSociety()
    {
    }
}
