/*
 * Shows a society's name, owner nickname, member count and intro. The values come from the current
 * society info in GameData, or from the company-list entry whose index another panel broadcasts.
 * Listeners are added in OnEnable and removed in OnDisable, so the panel reacts only while it is
 * visible. A new-message broadcast replaces a shown selection with the current society info again.
 * Join closes the panel and then sends a join request, while Close only closes it.
 */
using UnityEngine;
using static Game.Network.Message.SocietyMsg;

public class DialogSocialComInfo : MonoBehaviour {

    public const string MESSAGE_CLOSE_SELF = "DialogSocialComInfo.MESSAGE_CLOSE_SELF";

    public UILabel m_CompanyName;
    public UILabel m_OwnerContent;
    public UILabel m_ContactContent;
    public UILabel m_LevelContent;
    public UILabel m_MemberNumContent;
    public UILabel m_NoticeContent;
    private bool debugEnable = false;

    void OnEnable()
    {
        Messenger<int>.AddListener("SocialListPanel.MessageSelectCompany", HandleOnSelectCompany);
        Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);

        UpdateShow();
    }

    void OnDisable()
    {
        Messenger<int>.RemoveListener("SocialListPanel.MessageSelectCompany", HandleOnSelectCompany);
        Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);
    }

    public void Reset()
    {
        m_CompanyName.text = string.Empty;
        m_OwnerContent.text = string.Empty;
        m_ContactContent.text = string.Empty;
        m_LevelContent.text = string.Empty;
        m_MemberNumContent.text = string.Empty;
        m_NoticeContent.text = string.Empty;
    }

    public void UpdateShow()
    {
        if (debugEnable)
            DEBUG.Gui(".UpdateShow");

        // UpdateShow never writes the level and contact labels. Only Reset clears them, so they
        // keep whatever text they had before.
        SocietyComplexInfoItemDef mySocietyComplexInfo = GameData.Instance.SocietyComplexInfo;

        m_CompanyName.text = mySocietyComplexInfo.SocietyName;
        // Adding string.Empty turns the value into text: a count of 12 becomes "12", and a null
        // nickname becomes an empty string.
        m_OwnerContent.text = string.Empty + mySocietyComplexInfo.NickName;
        m_MemberNumContent.text = string.Empty + mySocietyComplexInfo.MemberCount;
        m_NoticeContent.text = string.Empty + mySocietyComplexInfo.SocietyIntro;
    }

    private void HandleOnSelectCompany(int index)
    {
        Game.Data.CompanyListData myCompanyListData = GameData.Instance.CompanyListData;
        // An out-of-range index leaves every label as it was. For example, index 3 with three
        // entries changes nothing.
        if (index >= 0 && index < myCompanyListData.CompanyList.Count)
        {
            SocietySimpleInfoItemDef mySocietySimpleInfo = myCompanyListData.CompanyList[index];
            m_CompanyName.text = mySocietySimpleInfo.SocietyName;
            m_OwnerContent.text = string.Empty + mySocietySimpleInfo.NickName;
            m_MemberNumContent.text = string.Empty + mySocietySimpleInfo.MemberCount;
            m_NoticeContent.text = string.Empty + mySocietySimpleInfo.SocietyIntro;
        }
    }

    public void OnBtnClick_Join()
    {
        Debug.Log("SocialHomeComInfoPanel OnBtnClick_Join");
        UILobbyView myUIPanel = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        myUIPanel.CloseHomeComInfo();

        // No company index is passed with the request. The panel is already closed when it goes
        // out.
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)ProtoCfg.LOBBY.CsSocietyJoinReq);

    }

    public void OnBtnClick_Close()
    {
        Debug.Log("SocialHomeComInfoPanel OnBtnClick_Close");
        UILobbyView myUIPanel = UIMgr.GetInstance().GetUIPanel((int)UICfg.PanelID.UILobbyView) as UILobbyView;
        myUIPanel.CloseHomeComInfo();
    }
}
