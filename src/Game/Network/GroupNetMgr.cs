/// <summary>
/// The connection to the group server, made once the game server has authenticated the player.
/// </summary>
public class GroupNetMgr : NetMgrBase
{
}
