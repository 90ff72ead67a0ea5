using UnityEngine;

/// <summary>
/// The popup of the gold "+" button, over the lobby; its close button hides it.
/// </summary>
public class MainViewGetMoneyPanel : MonoBehaviour
{
    public void Reset()
    {
    }

    public void BtnOnClick_Close()
    {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        uiLobbyView.CloseGetMoneyPanel();
    }
}
