/*
 * Runs one password dialog in three modes chosen by SetType: changing the login password, setting
 * a second password, or changing the second password. SetType sets both the captions and the mode
 * that decides which request OK sends. OK validates the inputs, stores the old and new passwords
 * in GameData, sends a lobby network message by id and asks UILobbyView to close the panel. Any
 * failed check shows a message and leaves the dialog open.
 */
using UnityEngine;
using System;
using Common;
using Game.Network.Message;

public class MainViewResetPasswordPanel : MonoBehaviour {

    public UIInput m_OldPassword;
    public UIInput m_NewPassword;
    public UIInput m_NewPasswordRepeat;

    public UILabel m_Lable_OldPassword;
    public UILabel m_Lable_NewPassword;
    public UILabel m_Label_NewPasswordRepeat;

    public UILabel m_Title;

    public enum PasswordType {
        eModifyLoginPassword = 0,
        eSetSecondPassword = 1,
        eModifySecondPassword = 2
    }

    /// <summary>
    /// Holds 0, eModifyLoginPassword, until SetType runs, so OK without a SetType call sends the
    /// login-password change.
    /// </summary>
    private MainViewResetPasswordPanel.PasswordType m_PasswordType;

    // Use this for initialization
    void Start() {
        Reset();
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
            BtnOnClick_OK();
        }
    }

    void OnEnable() {
        // Start and every enable clear all three inputs, so previously typed passwords never carry
        // over.
        Reset();
    }

    public void Reset() {
        // The chained assignment blanks both the typed value and the placeholder of each input.
        m_OldPassword.value = m_OldPassword.defaultText = string.Empty;
        m_NewPassword.value = m_NewPassword.defaultText = string.Empty;
        m_NewPasswordRepeat.value = m_NewPasswordRepeat.defaultText = string.Empty;
    }

    /// <summary>
    /// Only the three enum values change the captions; any other value still sets the mode but
    /// leaves the previous captions in place.
    /// </summary>
    public void SetType(MainViewResetPasswordPanel.PasswordType type) {
        m_PasswordType = type;

        if (m_PasswordType == PasswordType.eModifyLoginPassword) {
            m_Title.text = "修改登录密码";

            m_Lable_OldPassword.text = "输入原登录密码：";
            m_Lable_NewPassword.text = "输入新登录密码：";
            m_Label_NewPasswordRepeat.text = "再次输入新密码：";
        }
        else if (m_PasswordType == PasswordType.eModifySecondPassword) {
            m_Title.text = "修改二级密码";

            m_Lable_OldPassword.text = "输入原二级密码：";
            m_Lable_NewPassword.text = "输入新二级密码：";
            m_Label_NewPasswordRepeat.text = "再次输入新密码：";
        }
        else if (m_PasswordType == PasswordType.eSetSecondPassword) {
            m_Title.text = "设置二级密码";

            m_Lable_OldPassword.text = "输入登录密码：";
            m_Lable_NewPassword.text = "输入二级密码：";
            m_Label_NewPasswordRepeat.text = "再次输入密码：";
        }
    }

    public void BtnOnClick_OK() {
        // The checks run in order: new password present, repeat matching, then old and new passing
        // StringUtil.IsValidPassword. The first failure shows its message and returns.
        if (String.IsNullOrEmpty(m_NewPassword.value)) {
            UIMgr.GetInstance().GetUIMessageView().Show("新密码不能为空！");
            return;
        }

        if (!m_NewPassword.value.Equals(m_NewPasswordRepeat.value)) {
            UIMgr.GetInstance().GetUIMessageView().Show("两次输入的新密码不一致　！");
            return;
        }

        // The old field is validated in every mode, including set-second-password mode, where it
        // holds the login password.
        if (!StringUtil.IsValidPassword(m_OldPassword.value)) {
            UIMgr.GetInstance().GetUIMessageView().Show("密码长度为6到16位，请重新输入！");
            return;
        }

        if (!StringUtil.IsValidPassword(m_NewPassword.value)) {
            UIMgr.GetInstance().GetUIMessageView().Show("密码长度为6到16位，请重新输入！");
            return;
        }

        // Both values are written to GameData before any request is sent by id.
        GameData.Instance.s_ResetPanel_OldPassword = m_OldPassword.value;
        GameData.Instance.s_ResetPanel_NewPassword = m_NewPassword.value;

        if (m_PasswordType == PasswordType.eModifyLoginPassword) {
            NetworkMgr.Instance.LobbyNetMgr.SendNetMessage(RadiusMsg.RADIUS_CHANGE_PASSWORD);
        }
        else if (m_PasswordType == PasswordType.eModifySecondPassword) {
            // Modifying and setting the second password send the same request id. They differ only
            // in whether the old password stored in GameData is kept or cleared.
            NetworkMgr.Instance.LobbyNetMgr.SendNetMessage(RadiusMsg.RADIUS_SET_PASSWD_REQ);
        }
        else if (m_PasswordType == PasswordType.eSetSecondPassword) {

            // The old field must equal the login password kept by the login panel. On a match the
            // stored old password is blanked before sending; on a mismatch nothing is sent and the
            // dialog stays open.
            if (m_OldPassword.value.Equals(GameData.Instance.s_LoginPanel_Password)) {
                GameData.Instance.s_ResetPanel_OldPassword = String.Empty;
            }
            else {
                UIMgr.GetInstance().GetUIMessageView().Show("密码错误！");
                return;
            }

            NetworkMgr.Instance.LobbyNetMgr.SendNetMessage(RadiusMsg.RADIUS_SET_PASSWD_REQ);
        }

        // Reached after any branch above; only the early returns keep the dialog open.
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        uiLobbyView.CloseResetPasswordPanel();
    }

    public void BtnOnClick_Cancel() {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        uiLobbyView.CloseResetPasswordPanel();
    }
}
