/*
 * Form for naming a new player and choosing a gender: on create, the nickname and the boy toggle
 * are copied into GameData and a CREATE_PLAYER_CMD is sent through the lobby network manager.
 */
using UnityEngine;

public class MainViewCreatePlayerPanel : MonoBehaviour
{
    public UIInput m_Nick ;
    public UIToggle m_Boy ;
    public UIToggle m_Girl ;


    void Start()
    {

        Reset();

    }
    /// <summary>
    /// Clears only the nickname each time the panel is shown; the gender toggles keep their last
    /// state until Reset.
    /// </summary>
    void OnEnable()
    {
        m_Nick.value = string.Empty;
    }
    #region 重置
    public void Reset()
    {
        m_Nick.value = string.Empty;
        m_Boy.value = true;
        m_Girl.value = false;
    }
    #endregion


    #region 按钮触发函数
    void BtnOnClick_Cancel()
    {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel(UIMgr.UIPanelType.LOBBY_VIEW) as UILobbyView;

        uiLobbyView.CloseCreatePlayerPanel();
    }

    public void BtnOnClick_Create()
    {
        Debug.Log("Nick: " +m_Nick.value + " Gender: " + (m_Boy.value ? "boy" : "girl"));

        // An empty nickname never reaches the network, and the user gets a message instead. A
        // nickname made only of spaces passes this test unless CheckNameSpace has already stripped
        // it.
        if (m_Nick.value.Length > 0)
        {
            GameData.Instance.s_CreatePlayerPanel_NickName = m_Nick.value;
            GameData.Instance.s_CreatePlayerPanel_IsBoy = m_Boy.value;
            // The command is sent by type id alone; the name and gender travel only through the
            // GameData fields set just above.
            NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GameData.NetMessageType.CREATE_PLAYER_CMD);
        }
        else
        {
            UIMgr.GetInstance().GetUIMessageView().Show("请输入昵称！");
        }
    }

    /// <summary>
    /// Removes ASCII spaces and full-width ideographic spaces anywhere in the nickname, so " ab c"
    /// becomes "abc".
    /// </summary>
    public void CheckNameSpace()
    {
        if (m_Nick.value.Length > 0)
        {
            m_Nick.value = m_Nick.value.Replace(" ", string.Empty);
            m_Nick.value = m_Nick.value.Replace("　", string.Empty);
        }
    }
    #endregion
}
