/*
 * Register panel whose buttons open external account pages in the browser or switch the lobby view
 * to the login panel.
 */
using UnityEngine;

public class MainViewRegisterPanel : MonoBehaviour {

    public void Reset() {
    }

    public void BtnOnClick_ForgetPassword() {
        Application.OpenURL("http://www.playhall.example/");
    }

    public void BtnOnClick_Head() {
    }

    public void BtnOnClick_Login() {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        uiLobbyView.OpenLoginPanel();
    }

    public void BtnOnClick_Register() {
        Application.OpenURL("http://www.playhall.example/account.htm");
    }
}
