/*
 * Bag panel with a page label. Its exchange button opens an external page in the browser, and its
 * close button asks UILobbyView to close the bag panel.
 */
using UnityEngine;

public class MainViewMyBagPanel : MonoBehaviour {

    public UILabel m_Page;

    public void Reset() {
    }

    public void BtnOnClick_NextPage() { 
    }

    public void BtnOnClick_PrePage() { 

    }

    public void BtnOnClick_Exchange() {
        Application.OpenURL("http://www.playhall.example/daoju.htm");
    }

    public void BtnOnClick_Close() {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        uiLobbyView.CloseBagPanel();
    }
}
