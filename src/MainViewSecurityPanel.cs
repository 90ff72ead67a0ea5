/*
 * Shows the signed-in account's profile, balances and security setup, all read from
 * GameData.UserAuthenRes. UpdateShow fills every label and toggles the set and modify buttons. It
 * runs on each enable and whenever the lobby network broadcasts its new-message event; Start
 * subscribes to that event and OnDestroy unsubscribes. Reset blanks the same widgets. The buttons
 * open the password dialog in a mode chosen from the account flags, return to the game area or
 * open an external account page, and hover handlers show or hide each row's warning label.
 */
using UnityEngine;
using System;
using static Game.Network.Message.RadiusMsg;

/// <summary>
/// These four serializable groups only bundle widgets assigned in the inspector, so each panel
/// section can be wired as one field; they hold no logic.
/// </summary>
[Serializable]
public class GroupUserInfo {
    public UILabel m_LV;
    public UILabel m_Account;
    public UILabel m_Nick;
}

[Serializable]
public class GroupFortuneInfo {
    public UILabel m_FirstMoney;
    public UILabel m_SecondMoney;
    public UILabel m_GoldYuan;
}

[Serializable]
public class GroupPasswordInfo {
    public UISlider m_StrenghtSlider;
    public UILabel m_StrenghtLabel;
}

/// <summary>
/// Shared by the second-password, question, phone and mail rows; m_BtnModify is driven only for the
/// second-password row, and m_BtnBG is not used in this class.
/// </summary>
[Serializable]
public class GroupSecurityInfo {
    public UILabel m_StatusText;
    public UISprite m_StatusIcon;
    public UISprite m_BtnBG;

    public UILabel m_Warning;

    public GameObject m_BtnSet;
    public GameObject m_BtnModify;
}

public class MainViewSecurityPanel : MonoBehaviour {

    public GroupUserInfo m_GroupUserInfo;
    public GroupFortuneInfo m_GroupFortuneInfo;
    public GroupPasswordInfo m_GroupPasswordInfo;
    /// <summary>
    /// Four instances of one layout; each row's flag in UserAuthenRes decides its icon, caption and
    /// buttons.
    /// </summary>
    public GroupSecurityInfo m_GroupSecondPasswordInfo;
    public GroupSecurityInfo m_GroupSecurityQuestionInfo;
    public GroupSecurityInfo m_GroupSecurityPhoneInfo;
    public GroupSecurityInfo m_GroupSecurityMailInfo;

    // Use this for initialization
    void Start() {
        // Refreshes whenever the lobby network layer reports a new message, so changed flags or
        // balances show without reopening the panel.
        Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);
    }

    void OnDestroy() {
        Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);
    }

    void OnEnable() {
        // Unity calls OnEnable before Start, so this refresh fills the panel on its first show
        // without waiting for the listener.
        UpdateShow();
    }

    void OnDisable() {
    }

    void UpdateShow() {
        RadiusUserAuthenResDef userAuthen = GameData.Instance.UserAuthenRes;

        // Concatenating with string.Empty turns each value into text, and a null value into an
        // empty string.
        m_GroupUserInfo.m_Account.text = string.Empty + userAuthen.UserId;
        // The level comes from the experience value through GameData.GetUserLevel.
        m_GroupUserInfo.m_LV.text = "LV " + GameData.Instance.GetUserLevel(userAuthen.ExpValue);
        m_GroupUserInfo.m_Nick.text = string.Empty + userAuthen.NickName;

        m_GroupFortuneInfo.m_FirstMoney.text = string.Empty + userAuthen.FirstMoney;
        m_GroupFortuneInfo.m_SecondMoney.text = string.Empty + userAuthen.SecondMoney;
        m_GroupFortuneInfo.m_GoldYuan.text = string.Empty + userAuthen.GoldYuan;
        
        // The strength slider is set to 0.5 here and in Reset, whatever the account data says.
        m_GroupPasswordInfo.m_StrenghtSlider.value = 0.5f;

        // A flag counts as set only when it equals 1; any other value shows the warning icon and
        // the unset caption. For the second password, 1 shows Modify and hides Set, and any other
        // value does the reverse, so exactly one of the two buttons is active.
        m_GroupSecondPasswordInfo.m_StatusIcon.spriteName = userAuthen.SetSecondPasswordPC == 1 ? "icon_safe" : "icon_warning";
        m_GroupSecondPasswordInfo.m_StatusText.text = userAuthen.SetSecondPasswordPC == 1 ? "已设置" : "未设置";
        m_GroupSecondPasswordInfo.m_BtnSet.SetActive(userAuthen.SetSecondPasswordPC != 1);
        m_GroupSecondPasswordInfo.m_BtnModify.SetActive(userAuthen.SetSecondPasswordPC == 1);

        m_GroupSecurityQuestionInfo.m_StatusIcon.spriteName = userAuthen.SetQuesion == 1 ? "icon_safe" : "icon_warning";
        m_GroupSecurityQuestionInfo.m_StatusText.text = userAuthen.SetQuesion == 1 ? "已设置" : "未设置";
        // The question, phone and mail rows only toggle their Set button; their warning labels
        // start hidden and appear on mouse-over.
        m_GroupSecurityQuestionInfo.m_BtnSet.SetActive(userAuthen.SetQuesion != 1);

        m_GroupSecurityQuestionInfo.m_Warning.gameObject.SetActive(false);

        m_GroupSecurityPhoneInfo.m_StatusIcon.spriteName = userAuthen.SetMobile == 1 ? "icon_safe" : "icon_warning";
        m_GroupSecurityPhoneInfo.m_StatusText.text = userAuthen.SetMobile == 1 ? "已设置" : "未设置";
        m_GroupSecurityPhoneInfo.m_BtnSet.SetActive(userAuthen.SetMobile != 1);

        m_GroupSecurityPhoneInfo.m_Warning.gameObject.SetActive(false);

        m_GroupSecurityMailInfo.m_StatusIcon.spriteName = userAuthen.SetEmail == 1 ? "icon_safe" : "icon_warning";
        m_GroupSecurityMailInfo.m_StatusText.text = userAuthen.SetEmail == 1 ? "已设置" : "未设置";
        m_GroupSecurityMailInfo.m_BtnSet.SetActive(userAuthen.SetEmail != 1);

        m_GroupSecurityMailInfo.m_Warning.gameObject.SetActive(false);
    }

    public void Reset() {
        // Blanks every field UpdateShow fills and hides all Set and Modify buttons and warnings;
        // the level label keeps only its "LV " prefix.
        m_GroupUserInfo.m_Account.text = string.Empty;
        m_GroupUserInfo.m_LV.text = "LV ";
        m_GroupUserInfo.m_Nick.text = string.Empty;

        m_GroupFortuneInfo.m_FirstMoney.text = string.Empty;
        m_GroupFortuneInfo.m_SecondMoney.text = string.Empty;
        m_GroupFortuneInfo.m_GoldYuan.text = string.Empty;

        m_GroupPasswordInfo.m_StrenghtSlider.value = 0.5f;

        m_GroupSecondPasswordInfo.m_StatusIcon.spriteName = string.Empty;
        m_GroupSecondPasswordInfo.m_StatusText.text = string.Empty;
        m_GroupSecondPasswordInfo.m_BtnSet.SetActive(false);
        m_GroupSecondPasswordInfo.m_BtnModify.SetActive(false);

        m_GroupSecurityQuestionInfo.m_StatusIcon.spriteName = string.Empty;
        m_GroupSecurityQuestionInfo.m_StatusText.text = string.Empty;
        m_GroupSecurityQuestionInfo.m_BtnSet.SetActive(false);
        m_GroupSecurityQuestionInfo.m_Warning.gameObject.SetActive(false);

        m_GroupSecurityPhoneInfo.m_StatusIcon.spriteName = string.Empty;
        m_GroupSecurityPhoneInfo.m_StatusText.text = string.Empty;
        m_GroupSecurityPhoneInfo.m_BtnSet.SetActive(false);
        m_GroupSecurityPhoneInfo.m_Warning.gameObject.SetActive(false);

        m_GroupSecurityMailInfo.m_StatusIcon.spriteName = string.Empty;
        m_GroupSecurityMailInfo.m_StatusText.text = string.Empty;
        m_GroupSecurityMailInfo.m_BtnSet.SetActive(false);
        m_GroupSecurityMailInfo.m_Warning.gameObject.SetActive(false);
    }

    public void BtnOnClick_Close() {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        // Closing this panel opens the game area panel instead.
        uiLobbyView.OpenGameAreaPanel();
    }

    public void BtnOnClick_ModifyPassword() {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        
        uiLobbyView.OpenResetPasswordPanel(MainViewResetPasswordPanel.PasswordType.eModifyLoginPassword);
    }

    public void BtnOnClick_SecondPassword() {
        UILobbyView uiLobbyView = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        RadiusUserAuthenResDef userAuthen = GameData.Instance.UserAuthenRes;

        // The same flag UpdateShow reads picks the dialog mode. A value of 1 opens modify mode;
        // anything else opens set mode, which checks the typed login password before sending.
        if (userAuthen.SetSecondPasswordPC == 1) {
            uiLobbyView.OpenResetPasswordPanel(MainViewResetPasswordPanel.PasswordType.eModifySecondPassword);
        }
        else {
            uiLobbyView.OpenResetPasswordPanel(MainViewResetPasswordPanel.PasswordType.eSetSecondPassword);
        }
    }

    public void BtnOnClick_SecurityQuestion() {
        // The security question, phone and mail buttons all open the same external page.
        Application.OpenURL("http://www.playhall.example/userinfo.do");
    }

    public void BtnOnMouseOver_SecurityQuestion() {
        // Each mouse-over and mouse-out pair only shows or hides its row's warning label;
        // UpdateShow and Reset hide it again.
        m_GroupSecurityQuestionInfo.m_Warning.gameObject.SetActive(true);
    }

    public void BtnOnMouseOut_SecurityQuestion() {
        m_GroupSecurityQuestionInfo.m_Warning.gameObject.SetActive(false);
    }

    public void BtnOnClick_SecurityPhone() {
        Application.OpenURL("http://www.playhall.example/userinfo.do");
    }

    public void BtnOnMouseOver_SecurityPhone() {
        m_GroupSecurityPhoneInfo.m_Warning.gameObject.SetActive(true);
    }

    public void BtnOnMouseOut_SecurityPhone() {
        m_GroupSecurityPhoneInfo.m_Warning.gameObject.SetActive(false);
    }

    public void BtnOnClick_SecurityMail() {
        Application.OpenURL("http://www.playhall.example/userinfo.do");
    }

    public void BtnOnMouseOver_SecurityMail() {
        m_GroupSecurityMailInfo.m_Warning.gameObject.SetActive(true);
    }

    public void BtnOnMouseOut_SecurityMail() {
        m_GroupSecurityMailInfo.m_Warning.gameObject.SetActive(false);
    }
}
