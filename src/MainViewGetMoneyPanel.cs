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
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel(4097) as UILobbyView;
        uiLobbyView.CloseGetMoneyPanel();
    }
}
