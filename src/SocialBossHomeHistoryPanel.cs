/*
 * Shows the society's donation and relief history ten records per page in a cloned scroll list,
 * and keeps a per-record mark in PlayerPrefs. UpdateShow clamps the page, sizes the list, reloads
 * the stored marks into donateHelpStatusList and then fills each row. BtnOnClick_Tag sets one mark
 * to 1 and saves every mark. Paging forward past the loaded records sends
 * GET_ALL_DONATESUCCOUR_REQ instead of redrawing, and the MSG_RECEIVE_DONATE_HISTORY_MSG listener
 * redraws when data arrives. MSG_REFRESH_HISTORY_DATA only rewinds to page 0 without redrawing.
 */
using UnityEngine;
using System;
using Game.Network.SiteMessage;
using Game.Network.Message.LobbyMessage;

public class SocialBossHomeHistoryPanel : MonoBehaviour 
{
	#region init inspector variable
	public GameObject m_ScollPanel;
	public GameObject m_PageController;
	public UILabel m_LabelPageNum;
	#endregion


	#region private variable

	private bool debugEnable = false;
	
	/// <summary>
	/// Zero-based page; page n covers records n*10 to n*10+9.
	/// </summary>
	private int m_CurPageIndex = 0;

	#endregion

	#region CSharp callback / message handling

	private void Start()
	{	
		Messenger.AddListener(LobbyNetMgr.MSG_RECEIVE_DONATE_HISTORY_MSG, UpdateShow);
		// ResetPage only sets the index; the next UpdateShow draws that page.
		Messenger.AddListener(LobbyNetMgr.MSG_REFRESH_HISTORY_DATA, ResetPage);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(LobbyNetMgr.MSG_RECEIVE_DONATE_HISTORY_MSG, UpdateShow);
		Messenger.RemoveListener(LobbyNetMgr.MSG_REFRESH_HISTORY_DATA, ResetPage);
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
		if( debugEnable )
		{
			DEBUG.Gui( ".UpdateShow" );
		}
		Game.Data.SocietyDonateHelpHistoryData donateHelpHistoryData = GameData.Instance.SocietyDonateHelpHistoryData;

		ClampPageIndex();
		
		// Example: 23 records on page 2 give startIndex 20 and count min(10, 23-20) = 3.
		int startIndex = m_CurPageIndex*10;
		int count = 10;
		
		if(count > donateHelpHistoryData.donateHelpList.Count-startIndex)
		{
			count = donateHelpHistoryData.donateHelpList.Count-startIndex;
		}

		UIItemClone ui_item = m_ScollPanel.GetComponent<UIItemClone>();
		ui_item.Init(count);
		m_ScollPanel.GetComponent<UIScrollView>().ResetPosition();
		m_ScollPanel.GetComponent<UIScrollView>().UpdateScrollbars();

		
		// Marks are reloaded before the rows are filled so each flag reflects what PlayerPrefs
		// holds; donateHelpStatusList is indexed in step with donateHelpList.
		LoadHistoryStatus();
		for(int i = 0 ; i < count ; ++i)
		{
			GameObject item = ui_item.GetItem(i);
			SocialDonateHistoryItem item_comp = item.GetComponent<SocialDonateHistoryItem>();
			if( item_comp != null)
			{
				// Status 0 gets one flag label, any other value the other.
				item_comp.m_Flag.text = donateHelpHistoryData.donateHelpStatusList[startIndex+i] == 0?"未":"已";
				item_comp.m_Time.text = "" + Misc.FormatTime(donateHelpHistoryData.donateHelpList[startIndex+i].RecordTime);
				item_comp.m_Nick.text = ""+donateHelpHistoryData.donateHelpList[startIndex+i].NickName;
				// A positive SecondMoney goes in the donate column and a negative one, negated, in
				// the succour column; e.g. -50000 shows 50000 under succour and nothing under
				// donate, and 0 leaves both blank.
				item_comp.m_Donate.text = donateHelpHistoryData.donateHelpList[startIndex+i].SecondMoney>0?""+donateHelpHistoryData.donateHelpList[startIndex+i].SecondMoney:string.Empty;
				item_comp.m_Succour.text = donateHelpHistoryData.donateHelpList[startIndex+i].SecondMoney<0?""+(-donateHelpHistoryData.donateHelpList[startIndex+i].SecondMoney):string.Empty;
			}
		}
	}

	public void BtnOnClick_Tag(GameObject sender)
	{
		UnityEngine.Debug.Log( "SocialBossHomeHistoryPanel BtnOnClick_Tag: "+sender.transform.parent.gameObject.name );
		Game.Data.SocietyDonateHelpHistoryData donateHelpHistoryData = GameData.Instance.SocietyDonateHelpHistoryData;
		
		// The clicked button's parent is the row object, and its name maps to a row on the page;
		// adding the page offset gives the record index, e.g. row 3 on page 1 is record 13.
		int listIndex = m_ScollPanel.GetComponent<UIItemClone>().GetLineIndex(sender.transform.parent.gameObject.name);
		int startIndex = m_CurPageIndex*10;
		listIndex += startIndex;
		
		DEBUG.Assert(listIndex>=0 && listIndex<donateHelpHistoryData.donateHelpList.Count);

		donateHelpHistoryData.donateHelpStatusList[listIndex] = 1;
		// Every mark is written back, not just the one that changed.
		SaveHistoryStatus();

		SocialDonateHistoryItem item_comp = sender.transform.parent.gameObject.GetComponent<SocialDonateHistoryItem>();
		if( item_comp != null)
		{
			item_comp.m_Flag.text = donateHelpHistoryData.donateHelpStatusList[listIndex] == 0?"未":"已";
		}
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
		// When the new page starts past the loaded records, the index stays raised while more
		// records are fetched; the redraw on arrival clamps it back to the last page if nothing
		// new came.
		if( m_CurPageIndex*10>= GameData.Instance.SocietyDonateHelpHistoryData.donateHelpList.Count )
		{
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.GET_ALL_DONATESUCCOUR_REQ);
		}
		else
		{
			UpdateShow();
		}
	}

	#endregion


	#region private functions
	
	private void LoadHistoryStatus()
	{
		Game.Data.SocietyDonateHelpHistoryData donateHelpHistoryData = GameData.Instance.SocietyDonateHelpHistoryData;
		for(int i = 0 ; i < donateHelpHistoryData.donateHelpList.Count ; ++i )
		{
			// The key is built from the record time and user id, so a mark follows its record
			// rather than the record's position in the list.
			string recordKey = "Donate_"+donateHelpHistoryData.donateHelpList[i].RecordTime+"_"+donateHelpHistoryData.donateHelpList[i].UserId;
			donateHelpHistoryData.donateHelpStatusList[i] = PlayerPrefs.GetInt(recordKey, 0);
		}
	}
	
	private void SaveHistoryStatus()
	{
		Game.Data.SocietyDonateHelpHistoryData donateHelpHistoryData = GameData.Instance.SocietyDonateHelpHistoryData;
		for(int i = 0 ; i < donateHelpHistoryData.donateHelpList.Count ; ++i )
		{
			string recordKey = "Donate_"+donateHelpHistoryData.donateHelpList[i].RecordTime+"_"+donateHelpHistoryData.donateHelpList[i].UserId;
			PlayerPrefs.SetInt(recordKey, donateHelpHistoryData.donateHelpStatusList[i]);
		}
		// PlayerPrefs.Save writes the marks out immediately instead of waiting for a normal save.
		PlayerPrefs.Save();
	}

	private void ClampPageIndex()
	{
		// Ceiling division: 23 records give 3 pages and a max index of 2. An empty list gives a
		// max index of -1, which the second check raises to 0.
		int totalPage = (GameData.Instance.SocietyDonateHelpHistoryData.donateHelpList.Count + 10 - 1)/ 10;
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
	#endregion

	#region private class
	#endregion
}
