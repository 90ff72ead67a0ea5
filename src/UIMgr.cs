using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finds the views by id and owns the message view. Created by the program's start.
/// </summary>
public class UIMgr
{
    public class UIPanelType
    {
        public const int LOBBY_VIEW = (int)UICfg.PanelID.UILobbyView;
        public const int Lobby = (int)UICfg.PanelID.UILobbyView;
    }

    private static UIMgr instance;

    private Dictionary<int, BaseUI> panels = new Dictionary<int, BaseUI>();
    private UIMessageView messageView;

    public UIMgr()
    {
        instance = this;
    }

    public static UIMgr GetInstance()
    {
        return instance;
    }

    public void RegisterPanel(BaseUI panel)
    {
        panels[panel.GetID()] = panel;
    }

    /// <summary>
    /// The view registered under id, or null when none is.
    /// </summary>
    public BaseUI GetUIPanel(int id)
    {
        BaseUI panel;
        panels.TryGetValue(id, out panel);
        return panel;
    }

    /// <summary>
    /// The message box, made hidden on first use.
    /// </summary>
    public UIMessageView GetUIMessageView()
    {
        if (messageView == null)
        {
            messageView = new GameObject("UIMessageView").AddComponent<UIMessageView>();
            messageView.gameObject.SetActive(false);
        }
        return messageView;
    }
}
