/// <summary>
/// The connection to the game server of the table.
/// </summary>
public class GameNetMgr : NetMgrBase
{
}
