/// <summary>
/// The lobby view's id, as the title and user-info systems name it.
/// </summary>
public class UIPanelType
{
    public const int Panel_UIPanelPlane = (int)UICfg.PanelID.UILobbyView;
}
