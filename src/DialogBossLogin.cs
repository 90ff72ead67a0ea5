/*
 * Asks for a second password before the society boss panel opens, and compares it with the
 * password stored at the main login. On a match it sets the boss-login flag, broadcasts the boss
 * welcome message and requests fresh user authentication info. If the password is empty, too short
 * or too long, or wrong, it shows a message and passes ReLogin as its callback so the panel can be
 * reopened. OnEnable shows the society name and clears the typed and stored password.
 */
using UnityEngine;
using static Game.Network.Message.SocietyMsg;
using Common;

public class DialogBossLogin : MonoBehaviour {

    public UILabel m_SocialName;
    public UIInput m_Password;

    public void Reset() {
        GameData.Instance.s_BossLoginPanel_Password = string.Empty;
        m_Password.value = string.Empty;
    }

    void OnEnable()
    {
        SocietyComplexInfoItemDef mySocietyComplexInfo = GameData.Instance.SocietyComplexInfo;
        m_SocialName.text = mySocietyComplexInfo.SocietyName;
        Reset();
    }

    public void BtnOnClick_Cancel()
    {
        UILobbyView myUIPanel = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        myUIPanel.LogginSucess();
    }

    public void BtnOnClick_OK()
    {
        UILobbyView myUIPanel = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        // The panel is closed before any check, so it is hidden on every outcome. The error
        // branches bring it back only through ReLogin.
        myUIPanel.CloseSocialBossLoginPanel();

        GameData.Instance.s_BossLoginPanel_Password = m_Password.value;        
        if (string.IsNullOrEmpty(GameData.Instance.s_BossLoginPanel_Password))
        {
            UIMgr.GetInstance().GetUIMessageView().Show("密码不能为空！", ReLogin);
        }
        else if (!StringUtil.IsValidPassword(GameData.Instance.s_BossLoginPanel_Password))
        {
            UIMgr.GetInstance().GetUIMessageView().Show("密码长度为6到16位，请重新输入！", ReLogin);
        }
        else if (GameData.Instance.s_LoginPanel_Password.Equals(GameData.Instance.s_BossLoginPanel_Password))
        {
            GameData.Instance.s_BossLoginSuccess = true;
            Messenger.Broadcast("LobbyNetMgr:MessageShowSocialBossWelcome");
            GameData.Instance.RefreshAuthen = true;
            NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)ProtoCfg.LOBBY.CsGetUserAuthenInfo);
        }
        else
        {
            UIMgr.GetInstance().GetUIMessageView().Show("密码错误！", ReLogin);
        }
    }

    void Update()
    {
        // This runs every frame while the component is enabled, so pressing either Enter key acts
        // like the OK button.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            BtnOnClick_OK();
        }
    }

    private void ReLogin()
    {
        UILobbyView myUIPanel = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        myUIPanel.OpenSocialBossLoginPanel();
    }
}
