using UnityEngine;
using Game.Data;

/// <summary>
/// The help page. The lobby view opens it from the system buttons; at the table it follows
/// HelpPanelData through HelpPanelSystem: shown while PanelShow, with the seconds left before it
/// closes itself.
/// </summary>
public class MainViewHelpPanel : MonoBehaviour
{
    public UILabel LblTimer;

    public void Reset()
    {
        LblTimer.text = string.Empty;
    }

    public void UpdateShow()
    {
        HelpPanelData helpPanelData = GameData.Instance.HelpPanelData;
        gameObject.SetActive(helpPanelData.PanelShow);
        LblTimer.text = helpPanelData.Timer.ToString();
    }

    /// <summary>
    /// The panel's close button: the lobby view hides it; at the table the help system does.
    /// </summary>
    public void BtnOnClick_Close()
    {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        if (uiLobbyView != null)
        {
            uiLobbyView.CloseHelpPanel();
        }
        else
        {
            SystemMgr.Instance.HelpPanelSystem.HandleHelpPanelKnown();
        }
    }
}
