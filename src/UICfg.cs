/// <summary>
/// Ids under which the views register with UIMgr.
/// </summary>
public class UICfg
{
    public enum PanelID
    {
        UILobbyView = 4097,
    }
}
