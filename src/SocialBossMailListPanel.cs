/*
 * Society message list, ten per page, with the same paging as the history panel. UpdateShow clamps
 * the page, sizes the cloned list and writes each row's time, plus a sentence built from the
 * message fields for relief and donation notices. The delete buttons set GameData.s_DelMsgIndex
 * and send DELETE_SOCIETYMSG_REQ. Paging past the loaded messages sets the request type to -1 and
 * fetches more, and MSG_RECEIVE_MSG_LIST redraws when it arrives. MSG_REFRESH_MSG_DATA only
 * rewinds to page 0.
 */
using UnityEngine;
using System;
using Game.Network.SiteMessage;
using Game.Network.Message.LobbyMessage;
using static Game.Network.Message.SocietyMsg;
using static Game.Network.Message.RadiusMsg;

public class SocialBossMailListPanel : MonoBehaviour 
{
	#region init inspector variable
	public GameObject m_ScrollPanel;
	public GameObject m_PageController;
	public UILabel m_LabelPageNum;

	#endregion
	
	#region private variable
	
	private int m_CurPageIndex = 0;

	#endregion
	


	#region CSharp callback / message handling

	private void Start()
	{	
		Messenger.AddListener(LobbyNetMgr.MSG_RECEIVE_MSG_LIST, UpdateShow);
		Messenger.AddListener(LobbyNetMgr.MSG_REFRESH_MSG_DATA, ResetPage);

		UIItemClone ui_item = m_ScrollPanel.GetComponent<UIItemClone>();
		// Subscribed here and removed in OnDestroy, so the list stops calling the panel once it is
		// destroyed.
		ui_item.onSelectObj += HandleOnSelectObj;

		UpdateShow();
		HandleOnSelectObj(0,0);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(LobbyNetMgr.MSG_RECEIVE_MSG_LIST, UpdateShow);
		Messenger.RemoveListener(LobbyNetMgr.MSG_REFRESH_MSG_DATA, ResetPage);
		
		UIItemClone ui_item = m_ScrollPanel.GetComponent<UIItemClone>();
		ui_item.onSelectObj -= HandleOnSelectObj;
	}

	public void Reset()
	{
	}

	private void ResetPage()
	{
		m_CurPageIndex = 0;
	}
	
	public void UpdateShow()
	{
		Game.Data.SocietyMsgListData msgData = GameData.Instance.SocietyMsgListData;

		ClampPageIndex();

		int startIndex = m_CurPageIndex*10;
		int count = 10;

		if(count > msgData.msgList.Count-startIndex)
		{
			count = msgData.msgList.Count-startIndex;
		}

		UIItemClone ui_item = m_ScrollPanel.GetComponent<UIItemClone>();
		ui_item.Init(count);
		m_ScrollPanel.GetComponent<UIScrollView>().ResetPosition();
		m_ScrollPanel.GetComponent<UIScrollView>().UpdateScrollbars();

		for(int i = 0 ; i < count ; ++i)
		{
			GameObject item = ui_item.GetItem(i);
			SocialMsgItem item_comp = item.GetComponent<SocialMsgItem>();
			if( item_comp != null)
			{
				SocietyMsgItemDef msgItem = msgData.msgList[startIndex+i];

				// Each space in the formatted time becomes a line break, stacking its parts in the
				// time column.
				item_comp.m_Time.text = Misc.FormatTime(msgItem.LogTime).Replace(" ","\n");
				// MsgType is compared with message-id values; relief and donation notices share
				// one template and differ only in the verb, and other types keep the row's
				// previous text.
				if( msgItem.MsgType == (int)EMessageID.SOCIATY_COMPLEX_NOTICE )
				{
					item_comp.m_Content.text = "【"+msgData.msgList[startIndex+i].MsgContent
						+ "】救济【"+msgData.msgList[startIndex+i].SendNickName
						+ "】 "+msgData.msgList[startIndex+i].ExtraInfo1+ " 金币，已经成功!谢谢!";

				}
				
				else if (msgItem.MsgType == (int)EMessageID.SOCIATY_COMPLEX_DONATE_NOTICE)
				{
					item_comp.m_Content.text = "【"+msgData.msgList[startIndex+i].MsgContent
						+ "】捐赠【"+msgData.msgList[startIndex+i].SendNickName
						+ "】 "+msgData.msgList[startIndex+i].ExtraInfo1+ " 金币，已经成功!谢谢!";
				}
				else
				{

				}
			}
		}
	}


	private void HandleOnSelectObj(int line, int row)
	{

	}
	public void OnBtnClick_DeleteCurrent()
	{
	}

	public void OnBtnClick_DeleteAll()
	{
		// -2 goes in place of a row index; the request is the same one OnBtnClick_Delete sends.
		GameData.Instance.s_DelMsgIndex = -2;
		UnityEngine.Debug.Log("SocialBossMailListPanel OnBtnClick_DeleteAll");
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.DELETE_SOCIETYMSG_REQ);
	}

	public void OnBtnClick_Delete(GameObject sender)
	{
		Game.Data.SocietyMsgListData msgData = GameData.Instance.SocietyMsgListData;

		// A next page still being fetched is not shown yet; the rows are the last page's.
		ClampPageIndex();
		int startIndex = m_CurPageIndex*10;
		int count = 10;
		
		if(count > msgData.msgList.Count-startIndex)
		{
			count = msgData.msgList.Count-startIndex;
		}
		
		UIItemClone ui_item = m_ScrollPanel.GetComponent<UIItemClone>();

		string lineStr = sender.transform.parent.gameObject.name;
		// The row index comes from the parent's name plus the page offset; e.g. the third row on
		// page 1 gives 2 + 10 = 12.
		GameData.Instance.s_DelMsgIndex = ui_item.GetLineIndex(lineStr)+startIndex;
		DEBUG.Assert(GameData.Instance.s_DelMsgIndex < msgData.msgList.Count, "SocialBossMailListPanel OnBtnClick_Delete");

		UnityEngine.Debug.Log("SocialBossMailListPanel OnBtnClick_Delete: "+GameData.Instance.s_DelMsgIndex);
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.DELETE_SOCIETYMSG_REQ);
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
		// Past the loaded messages the index stays raised until the list arrives; UpdateShow then
		// clamps it to the last page.
		if( m_CurPageIndex*10>= GameData.Instance.SocietyMsgListData.msgList.Count )
		{
			// -1 overwrites whatever type the tab bar's apply button last set for this same
			// request.
			GameData.Instance.s_SendSocietyMsgReqType = -1;
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.GET_ALL_SOCIETYMSG_REQ);
		}
		else
		{
			UpdateShow();
		}
	}
	#endregion

	private void ClampPageIndex()
	{
		// Same ceiling division as the history panel: 23 messages give pages 0 to 2, and an empty
		// list gives page 0.
		int totalPage = (GameData.Instance.SocietyMsgListData.msgList.Count + 10 - 1)/ 10;
		int maxPageIndex = totalPage - 1;
		if( m_CurPageIndex > maxPageIndex )
		{
			m_CurPageIndex = maxPageIndex;
		}
		if( m_CurPageIndex < 0 )
		{
			m_CurPageIndex = 0;
		}
	}

}
