/*
 * Shows the boss's own society: owner nickname, member intro, society experience, member count,
 * funds and an editable notice. Start subscribes UpdateShow to the welcome, succour and
 * new-message broadcasts, attaches the notice edit handlers, and runs Init. Init hides the OK
 * button, the Cancel button and the notice background, writes a welcome title into GameData and
 * the title label, and then redraws. Ending a notice edit stores the text in GameData and sends a
 * modify-intro request. OnDestroy removes the listeners and handlers.
 */
using UnityEngine;
using static Game.Network.Message.RadiusMsg;
using static Game.Network.Message.SocietyMsg;
using Common;

public class SocialBossHomeComInfoPanel : MonoBehaviour {

    public UIInput m_InputOwnerContent;
    public UIInput m_InputContactContent;
    public UILabel m_LevelContent;
    public UILabel m_MemberNumContent;
    public UILabel m_CompanyFortuneContent;//企业资金
    public UILabel m_CompanyFortuneContentOther;//活动资金
    public UIInput m_InputNoticeContent;

    public GameObject m_InputNoticeBG;
    public GameObject m_BtnCancel;
    public GameObject m_BtnOK;

    public UILabel m_LabelTitle;
    public UILabel m_LabelNoticeContent;

    private bool debugEnable = false;

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        Messenger.AddListener("LobbyNetMgr:MessageShowSocialBossWelcome", UpdateShow);

        Messenger.AddListener("LobbyNetMgr:MSG_SOCIATY_SUCCOUR_SUCCESS", UpdateShow);
        Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);

        m_InputNoticeContent.characterLimit = 40; //20个汉字
        // The edit handlers are attached in Start and detached in OnDestroy, so they stay attached
        // while the panel is disabled.
        m_InputNoticeContent.OnEditStart += this.HandleOnEditStart_Notice;
        m_InputNoticeContent.OnEditEnd += this.HandleOnEditEnd_Notice; 
        Init();
    }

    void OnDestroy() {
        Messenger.RemoveListener("LobbyNetMgr:MessageShowSocialBossWelcome", UpdateShow);
        Messenger.RemoveListener("LobbyNetMgr:MSG_SOCIATY_SUCCOUR_SUCCESS", UpdateShow);
        Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);

        m_InputNoticeContent.OnEditStart -= this.HandleOnEditStart_Notice;
        m_InputNoticeContent.OnEditEnd -= this.HandleOnEditEnd_Notice; 
    }

    void Update()
    {
        // Every frame in which the notice input is not selected, the notice label is set back to
        // white.
        if (m_InputNoticeContent != null && !m_InputNoticeContent.isSelected)
        {
            m_LabelNoticeContent.color = Color.white;
        } 
    }

    public void Reset()
    {
        m_InputOwnerContent.value = string.Empty;
        m_InputContactContent.value = string.Empty;
        m_LevelContent.text = string.Empty;
        m_MemberNumContent.text = string.Empty;
        m_CompanyFortuneContent.text = string.Empty;
        m_CompanyFortuneContentOther.text = string.Empty;
        m_InputNoticeBG.SetActive(false);
        m_LabelTitle.text = string.Empty;
    }

    private void Init()
    {
        m_BtnOK.SetActive(false);
        m_BtnCancel.SetActive(false);
        m_InputNoticeBG.SetActive(false);
        // Init overwrites the shared misc-panel title string, the same field the lobby buttons
        // set, with a welcome that includes the user's nickname.
        RadiusUserAuthenResDef myUserAuthenRes = GameData.Instance.UserAuthenRes;
        GameData.Instance.s_MiscPanel_TitleString = "欢迎 " + myUserAuthenRes.NickName + " ，让我们一起搭建起互信交流的社区！";
        m_LabelTitle.text = GameData.Instance.s_MiscPanel_TitleString;
        UpdateShow();
    }

    public void UpdateShow()
    {
        if (debugEnable)
            DEBUG.Gui(".UpdateShow");
        RadiusUserAuthenResDef myUserAuthenRes = GameData.Instance.UserAuthenRes;
        SocietyComplexInfoItemDef mySocietyComplexInfo = GameData.Instance.SocietyComplexInfo;
        SocietySelfInfoResDef mySocietySelfInfo = GameData.Instance.SocietySelfInfoRes;

        Debug.Log("societySelfInfo.MemberIntro: " + mySocietySelfInfo.MemberIntro);

        m_InputOwnerContent.value = mySocietyComplexInfo.NickName;
        m_InputContactContent.value = mySocietySelfInfo.MemberIntro;
        // The level label shows the raw SocietyExp value; no level is derived from it.
        m_LevelContent.text = string.Empty + mySocietyComplexInfo.SocietyExp;
        m_MemberNumContent.text = string.Empty + mySocietyComplexInfo.MemberCount;
        m_CompanyFortuneContent.text = string.Empty + mySocietyComplexInfo.SocietyMoney;//企业资金
        m_CompanyFortuneContentOther.text = string.Empty + mySocietyComplexInfo.SocietyMoney;//活动资金
        // Any broadcast that triggers UpdateShow overwrites the notice input, except while the
        // owner is typing in it, so text not yet sent is kept.
        if (!m_InputNoticeContent.isSelected)
        {
            m_InputNoticeContent.value = mySocietyComplexInfo.SocietyIntro;
        }

        Debug.Log("SocialBossHomeComInfoPanel UpdateShow m_InputNoticeContent.value: " + m_InputNoticeContent.value);
    }

    #region Button Events
    public void OnBtnClick_Manage()
    {
        UILobbyView myUIPanel = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        // The panel reaches the boss manage panel only through the registered UILobbyView, so that
        // view must exist.
        myUIPanel.OpenSocialBossManagePanel();
    }

    public void OnBtnClick_Lobby()
    {
        // The lobby button broadcasts the bottom-button lobby message rather than closing anything
        // here.
        Messenger.Broadcast("MainViewBottomButtonPanel.MessageLobby");
    }
    #endregion

    public void HandleOnEditEnd_Owner(UIInput sender)
    {
        Debug.Log("SocialBossHomeComInfoPanel HandleOnEditEnd_Owner");
    }

    private void HandleOnEditEnd_Contact(UIInput sender)
    {
        Debug.Log("SocialBossHomeComInfoPanel HandleOnEditEnd_Contact");
        // SendNetMessage receives only the message id, so the new member intro is placed in
        // GameData.s_SelfIntro before the request is sent.
        GameData.Instance.s_SelfIntro = m_InputContactContent.value;
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)ProtoCfg.LOBBY.CsSocietyModifyMemberReq);
    }

    private void HandleOnEditStart_Notice(UIInput sender)
    {
        m_InputNoticeBG.SetActive(true);
    }

    private void HandleOnEditEnd_Notice(UIInput sender)
    {
        // The background is hidden and the text is submitted each time editing ends, even if the
        // notice was not changed.
        m_InputNoticeBG.SetActive(false);
        Debug.Log("SocialBossHomeComInfoPanel HandleOnEditEnd_Notice m_InputNoticeContent.value: " + m_InputNoticeContent.value);
        // As with the contact text, the notice is passed through GameData and not as an argument
        // of the send.
        GameData.Instance.s_BossHomeComInfoPanel_Intro = m_InputNoticeContent.value;
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)ProtoCfg.LOBBY.CsModifySocietyIntroReq);
    }
}
