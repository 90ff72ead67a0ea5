/*
 * Pages society mail ten at a time from SocietyMsgListData.msgList, keeping the page in the local
 * m_CurPageIndex. UpdateShow runs on start and on MSG_RECEIVE_MSG_LIST. It clamps the page, sizes
 * the UIItemClone rows and fills their time and text. MSG_REFRESH_MSG_DATA only resets the page to
 * 0 for the next draw. Next page past the loaded messages asks the server for more instead of
 * drawing. Deletes put a target index into GameData.s_DelMsgIndex, -2 for all, before sending the
 * message.
 */
using UnityEngine;
using Game.UI;
using Game.Data;
using Common;
using Game.Network;
using Game.Network.Message;
using static Game.Network.Message.RadiusMsg;
using static Game.Network.Message.SocietyMsg;


//社区邮箱
public class SocialMailListPanel : MonoBehaviour
{
	public GameObject m_ScrollPanel;
	public GameObject m_PageController;
	public UILabel m_LabelPageNum;
	
	int m_CurPageIndex;
	
	// Use this for initialization
	void Start () {
		
		//注册答复消息
		Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_MSG_LIST", UpdateShow);
		Messenger.AddListener("LobbyNetMgr:MSG_REFRESH_MSG_DATA", ResetPage);
		
		UIItemClone itemCtrl = m_ScrollPanel.GetComponent<UIItemClone>();
		itemCtrl.onSelectObj += HandleOnSelectObj;
		
		UpdateShow();
		HandleOnSelectObj(0, 0);
	}
	
	void OnDestroy()
	{
		Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_MSG_LIST", UpdateShow);
		Messenger.RemoveListener("LobbyNetMgr:MSG_REFRESH_MSG_DATA", ResetPage);
		
		UIItemClone itemCtrl = m_ScrollPanel.GetComponent<UIItemClone>();
		itemCtrl.onSelectObj -= HandleOnSelectObj;
		
	}
	
	public void Reset()
	{
	}
	
	void ResetPage()
	{
		m_CurPageIndex = 0;
	}
	
	public void UpdateShow()
	{
		SocietyMsgListData listData = GameData.Instance.SocietyMsgListData;
		
		ClampPageIndex();

		const int perPageCount = 10;
		int startIndex = m_CurPageIndex * 10;
		int count = perPageCount;
		// With 23 messages, page 2 starts at 20 and shows 3 rows; an empty list clamps to page 0
		// and shows 0 rows.
		if (count > listData.msgList.Count - startIndex) {
			count = listData.msgList.Count - startIndex;	
		}
		
		UIItemClone scrollCtrl = m_ScrollPanel.GetComponent<UIItemClone>();
		scrollCtrl.Init(count);
		
		m_ScrollPanel.GetComponent<UIScrollView>().ResetPosition();
		m_ScrollPanel.GetComponent<UIScrollView>().UpdateScrollbars();
		for (int j = 0; j < count; j++) {
			GameObject item = scrollCtrl.GetItem(j);
			SocialMsgItem controller = item.GetComponent<SocialMsgItem>();
			
			if (controller != null) {
				
				SocietyMsgItemDef msgItem = listData.msgList[startIndex+j];
				 
				// Spaces in the formatted time become line breaks so the time stacks in its label.
				controller.m_Time.text = Misc.FormatTime(msgItem.LogTime).Replace(" ",  "\n");
				// Only relief and donation messages set the content text; other types leave the
				// row's existing text.
				if (msgItem.MsgType == (sbyte)SocietyMsgType.COMPANY_MSG_RELIEF) {
					controller.m_Content.text = "【" + msgItem.RecvNickName + "】救济【" + msgItem.MsgContent + "】 " +  msgItem.ExtraInfo1 + " 金币，已经成功!谢谢!";
				}else if (msgItem.MsgType == (sbyte)SocietyMsgType.COMPANY_MSG_DONATION) {
					controller.m_Content.text = "【" + msgItem.RecvNickName + "】捐赠【" + msgItem.MsgContent + "】 " +  msgItem.ExtraInfo1  + " 金币，已经成功!谢谢!";
				}
			}
		}
	}
	
	void HandleOnSelectObj(int line, int row)
	{
	}
	
	public void OnBtnClick_DeleteCurrent()
	{
	}
	
	public void OnBtnClick_DeleteAll()
	{
		// -2 marks a delete-all request for whoever reads s_DelMsgIndex.
		GameData.Instance.s_DelMsgIndex = -2;
		Debug.Log("SocialBossMailListPanel OnBtnClick_DeleteAll");
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GlobalProto.CS_Lobby_GSMessage.CS_SendNormalSociatyMsg);
	}
	
	public void OnBtnClick_Delete(GameObject sender)
	{
		SocietyMsgListData listData = GameData.Instance.SocietyMsgListData;
		
		// A next page still being fetched is not shown yet; the rows are the last page's.
		ClampPageIndex();
		int startIndex = m_CurPageIndex * 10;
		int count = 10;
		if (count > listData.msgList.Count - startIndex) {
			count = listData.msgList.Count - startIndex;	
		}
		
		UIItemClone scrollCtrl = m_ScrollPanel.GetComponent<UIItemClone>();
		string lineStr = sender.transform.parent.gameObject.name;
		// The row index comes from the button's parent object name, offset by the page start: page
		// 1, row 4 gives 14.
		GameData.Instance.s_DelMsgIndex = scrollCtrl.GetLineIndex(lineStr) + startIndex;
		DEBUG.Assert(GameData.Instance.s_DelMsgIndex < listData.msgList.Count, "SocialMailListPanel OnBtnClick_Delete");
		
		Debug.Log("SocialMailListPanel OnBtnClick_Delete: " + GameData.Instance.s_DelMsgIndex);
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GlobalProto.CS_Lobby_GSMessage.CS_SendNormalSociatyMsg);
	}
	
	public void OnBtnClick_PrePage()
	{
		m_CurPageIndex--;
		ClampPageIndex();
		UpdateShow();
	}
	
	public void OnBtnClick_NextPage()
	{
		m_CurPageIndex++;
		
		// With 20 loaded, moving to page 2 gives 20 >= 20, so a request goes out and nothing is
		// drawn. If the reply adds nothing, UpdateShow's clamp pulls the page back to 1.
		if (m_CurPageIndex * 10 >= GameData.Instance.SocietyMsgListData.msgList.Count) {
			GameData.Instance.s_SendSocietyMsgReqType = -1;
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GlobalProto.CS_Lobby_GSMessage.CS_GetUserSecondAuthen);
		} else {
			UpdateShow();
		}
	}
	
	void ClampPageIndex()
	{
		// The last page index is ceil(count / 10) - 1: 23 messages give 2, and an empty list gives
		// -1, which the next check raises to 0.
		int maxPageIndex = (GameData.Instance.SocietyMsgListData.msgList.Count + 10-1) / 10 - 1;
		if (m_CurPageIndex > maxPageIndex) {
			m_CurPageIndex = maxPageIndex;	
		}
		if (m_CurPageIndex < 0 ) {
			m_CurPageIndex = 0;	
		}
	} 
}
