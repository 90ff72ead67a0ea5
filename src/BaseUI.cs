using UnityEngine;

/// <summary>
/// Base of the views. A view registers with UIMgr under its id when it is shown, then gets
/// ViewDidAppear; ViewWillDisappear runs when it is hidden or destroyed.
/// </summary>
public class BaseUI : MonoBehaviour
{
    public enum PANEL_TYPE
    {
        TYPE_LOBBYVIEW = (int)UICfg.PanelID.UILobbyView,
    }

    public virtual ushort GetID()
    {
        return 0;
    }

    protected virtual void ViewDidAppear()
    {
    }

    protected virtual void ViewWillDisappear()
    {
    }

    void OnEnable()
    {
        UIMgr.GetInstance().RegisterPanel(this);
        ViewDidAppear();
    }

    void OnDisable()
    {
        ViewWillDisappear();
    }
}
