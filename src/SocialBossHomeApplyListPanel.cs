/*
 * Shows the society's join applications from GameData ten per page, in cloned scroll rows. Accept
 * and Reject store the entry's index in the whole list, plus an agree flag, in GameData and then
 * send an apply-result request. A deal-success broadcast removes that stored index and redraws,
 * and a clear-success broadcast empties the list. Moving past the loaded entries requests more
 * apply messages instead of redrawing, and a refresh-apply-data broadcast resets to the first page
 * without redrawing.
 */
using UnityEngine;
using Game.Network.Message;

public class SocialBossHomeApplyListPanel : MonoBehaviour {

    public const int AGREE = 1;
    public const int DISAGREE = 0;

    public UIItemClone m_ScrollPanel;
    public UIScrollBar m_ScrollBar;
    private bool debugEnable = false;

    /// <summary>
    /// The page number starts at zero, and page p covers list entries p*10 through p*10+9.
    /// </summary>
    private int m_CurPageIndex;

    void Start() {
        Messenger.AddListener("LobbyNetMgr:MessageShowCompanyList", UpdateShow);
        Messenger.AddListener("LobbyNetMgr:MSG_SOCIALTY_APPLY_LIST_DEAL_SUCCESS", DealSuccess);
        Messenger.AddListener("LobbyNetMgr:MSG_SOCIALTY_APPLY_LIST_CLEAR_SUCCESS", ClearSuccess);
        //新消息到达
        Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_MSG_LIST", UpdateShow);
        Messenger.AddListener("LobbyNetMgr:MSG_REFRESH_APPLY_DATA", ResetPage);

        UpdateShow();
    }

    void OnDestroy() {
        Messenger.RemoveListener("LobbyNetMgr:MessageShowCompanyList", UpdateShow);
        Messenger.RemoveListener("LobbyNetMgr:MSG_SOCIALTY_APPLY_LIST_DEAL_SUCCESS", DealSuccess);
        Messenger.RemoveListener("LobbyNetMgr:MSG_SOCIALTY_APPLY_LIST_CLEAR_SUCCESS", ClearSuccess);
        Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_MSG_LIST", UpdateShow);
        Messenger.RemoveListener("LobbyNetMgr:MSG_REFRESH_APPLY_DATA", ResetPage);
    }

    public void Reset() {

    }

    private void ResetPage() {
        m_CurPageIndex = 0;
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    public void UpdateShow() {
        if (debugEnable)
            DEBUG.Gui(".UpdateShow");

        Game.Data.SocietyApplyMsgListData myApplyMsgListData = GameData.Instance.SocietyApplyMsgListData; 
        // Clamping first keeps the start index inside the list. With 23 entries and page 5, the
        // page becomes 2, the start index 20 and the count 3. With an empty list, the page becomes
        // 0 and the count 0.
        ClampPageIndex();
        int index = m_CurPageIndex * 10;
        int count = 10;
        if (count > myApplyMsgListData.applyMsgList.Count - index)
            count = myApplyMsgListData.applyMsgList.Count - index;

        m_ScrollPanel.Init(count);
        m_ScrollPanel.GetComponent<UIScrollView>().UpdatePosition();
        m_ScrollPanel.GetComponent<UIScrollView>().UpdateScrollbars();
        m_ScrollBar.value = 0;

        for (int i = 0; i < count; i++)
        {
            GameObject go = m_ScrollPanel.GetItem(i);
            SocialApplyItem item = go.GetComponent<SocialApplyItem>();
            if (item)
            {
                // Row numbers count across pages from 1, so the second row on page 1 shows 12.
                item.m_MsgID.text = string.Empty + (index + i + 1);
                // The account label actually shows the application's formatted log time, with
                // every space turned into a line break.
                item.m_PlayerAccount.text = string.Empty + Misc.FormatTime(myApplyMsgListData.applyMsgList[index + i].LogTime).Replace(" ","\n");
                item.m_PlayerNick.text = string.Empty + myApplyMsgListData.applyMsgList[index + i].SendNickName;
            }
        }
    }

    /// <summary>
    /// 接受或者拒绝成功
    /// </summary>
    private void DealSuccess()
    {
        // The removal uses the index stored at click time, so the list must not change between the
        // click and the success broadcast.
        GameData.Instance.SocietyApplyMsgListData.applyMsgList.RemoveAt(GameData.Instance.s_BossHomeApplyListPanel_MsgIndex);

        UpdateShow();
    }
    
    /// <summary>
    /// 清空列表成功
    /// </summary>
    private void ClearSuccess()
    {
        GameData.Instance.SocietyApplyMsgListData.applyMsgList.Clear();
        UpdateShow();
    }

    public void OnBtnClick_Accept(GameObject sender)
    {
        Debug.Log("SocialBossHomeApplyListPanel OnBtnClick_Join");
        // GetLineIndex comes from the row's object name and is page-relative; the page offset
        // added to it gives the index in the whole list.
        GameData.Instance.s_BossHomeApplyListPanel_MsgIndex = m_ScrollPanel.GetComponent<UIItemClone>().GetLineIndex(sender.transform.parent.gameObject.name) + m_CurPageIndex * 10;
        GameData.Instance.s_BossHomeApplyListPanel_Agree = AGREE;
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)ProtoCfg.LOBBY.CsSocietyApplyResult);
    }

    public void OnBtnClick_Reject(GameObject sender)
    {
        Debug.Log("SocialBossHomeApplyListPanel OnBtnClick_Delete");
        // The index is worked out the same way as in Accept: the row's page-relative line plus ten
        // times the page number.
        GameData.Instance.s_BossHomeApplyListPanel_MsgIndex = m_ScrollPanel.GetComponent<UIItemClone>().GetLineIndex(sender.transform.parent.gameObject.name) + m_CurPageIndex * 10;
        GameData.Instance.s_BossHomeApplyListPanel_Agree = DISAGREE;
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)ProtoCfg.LOBBY.CsSocietyApplyResult);
    }

    public void OnBtnClick_AcceptAll()
    {
    }

    public void OnBtnClick_RejectAll()
    {
        // The server request comes first; the local list is emptied only in ClearSuccess, once the
        // clear-success broadcast arrives.
        NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)ProtoCfg.LOBBY.CsSocietyApplyResultClear);
    }

    //列表分页
    public void OnBtnClick_PrePage()
    {
        // On page 0 the decrement gives -1, and the clamp pulls it back to 0.
        m_CurPageIndex--;
        ClampPageIndex();
        UpdateShow();
    }
    public void OnBtnClick_NextPage()
    {
        m_CurPageIndex++;
        // With 10 loaded entries, going from page 0 to page 1 gives 10 >= 10, so a request is sent
        // and the page stays at 1. A later list broadcast then redraws, and the clamp moves the
        // page back if no new entries came.
        if (m_CurPageIndex * 10 >= GameData.Instance.SocietyApplyMsgListData.applyMsgList.Count)
        {
            GameData.Instance.s_SendSocietyMsgReqType = (int)SocietyMsgType.COMPANY_MSG_APPLY;
            NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)ProtoCfg.LOBBY.CsSendSocietyMsgReq);
        }
        else
        {
            UpdateShow();
        }
    }
    void ClampPageIndex()
    {
        // This is ceiling division minus one: 23 entries give (23+9)/10-1 = 2 as the last page,
        // and 0 entries give -1, which the next check raises to 0.
        if (m_CurPageIndex > (GameData.Instance.SocietyApplyMsgListData.applyMsgList.Count + 10 - 1) / 10 - 1)
            m_CurPageIndex = (GameData.Instance.SocietyApplyMsgListData.applyMsgList.Count + 10 - 1) / 10 - 1;
        if (m_CurPageIndex < 0)
            m_CurPageIndex = 0;
    }

}
