/*
 * Society info card: UpdateShow fills the name, owner, level (from SocietyExp), member count and
 * intro from GameData.SocietyComplexInfo at start and on each new message. Buttons send join,
 * neighbour member-list and exit requests; exit goes through an OK/Cancel dialog whose OK runs
 * OnQuitSocialty. Two mode setters show or hide the quit button, and close broadcasts
 * MESSAGE_CLOSE_SELF for a listener to hide the panel.
 */
using UnityEngine;
using System;
using Game.Network.SiteMessage;
using Game.Network.Message.LobbyMessage;
using static Game.Network.Message.SocietyMsg;
using static Game.Network.Message.RadiusMsg;

public class SocialHomeComInfoPanel : MonoBehaviour {
	public const string MESSAGE_CLOSE_SELF = "SocialHomeComInfoPanel.MESSAGE_CLOSE_SELF";

	#region init inspector variable

	public UILabel m_CompanyName;
	public UILabel m_OwnerContent;
	public UILabel m_ContactContent;
	public UILabel m_LevelContent;
	public UILabel m_MemberNumContent;
	public UILabel m_NoticeContent;
	
	public GameObject m_BtnNeighbour;
	public GameObject m_BtnQuit;
	public GameObject m_BtnClose;
	#endregion
	
	#region private variable
	private bool debugEnable = false;

	#endregion
	
	#region CSharp callback / message handling
	private void Start()
	{	
		Messenger.AddListener(LobbyNetMgr.MSG_RECEIVE_NEW_MSG, UpdateShow);

		RadiusUserAuthenResDef userAuthenRes = GameData.Instance.UserAuthenRes;
		// The title string is stored in GameData, set once at start from the login nickname.
		GameData.Instance.s_MiscPanel_TitleString = "欢迎 " + userAuthenRes.NickName + " ，让我们一起搭建起互信交流的社区！";
		UpdateShow();
	}
	
	private void OnDestroy()
	{
		Messenger.RemoveListener(LobbyNetMgr.MSG_RECEIVE_NEW_MSG, UpdateShow);
	}
	
	/// <summary>
	/// The company name label is not cleared here.
	/// </summary>
	public void Reset()
	{
		m_OwnerContent.text = string.Empty;
		m_ContactContent.text = string.Empty;
		m_LevelContent.text = string.Empty;
		m_MemberNumContent.text = string.Empty;
		m_NoticeContent.text = string.Empty;
	}

	public void UpdateShow()
	{
		if( debugEnable )
		{
			DEBUG.Gui( ".UpdateShow" );
		}
		SocietyComplexInfoItemDef societyComplexInfo = GameData.Instance.SocietyComplexInfo;

		m_CompanyName.text = ""+societyComplexInfo.SocietyName;
		m_OwnerContent.text = ""+societyComplexInfo.NickName;
		// No contact field is read, so this label is always cleared.
		m_ContactContent.text = string.Empty;
		m_LevelContent.text = ""+societyComplexInfo.SocietyExp;
		m_MemberNumContent.text = ""+societyComplexInfo.MemberCount;
		m_NoticeContent.text = ""+societyComplexInfo.SocietyIntro;
	}

	public void SetShowCompanyListMode()
	{
		m_BtnQuit.SetActive(false);
	}

	public void SetShowPlayerInfoMode()
	{
		m_BtnQuit.SetActive(true);
	}

	private void HandleOnSelectCompany(int index)
	{
		Game.Data.CompanyListData companyData = GameData.Instance.CompanyListData;
		// Out-of-range indexes are ignored and leave the labels as they were; this path never
		// touches the contact label.
		if( index >= 0 && index < companyData.CompanyList.Count )
		{
			SocietySimpleInfoItemDef comSimpleInfo = companyData.CompanyList[index];
			m_CompanyName.text = comSimpleInfo.SocietyName;
			m_OwnerContent.text = ""+comSimpleInfo.NickName;
			m_LevelContent.text = ""+comSimpleInfo.SocietyExp;
			m_MemberNumContent.text = ""+comSimpleInfo.MemberCount;
			m_NoticeContent.text = ""+comSimpleInfo.SocietyIntro;
		}
	}
	
	//NOTE: the following functions are resolved by event listener
	public void OnBtnClick_Join()
	{
		UnityEngine.Debug.Log("SocialHomeComInfoPanel OnBtnClick_Join");
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage(SOCIETY_JOIN_REQ);
	}

	public void OnBtnClick_Neighbour()
	{
		UnityEngine.Debug.Log("SocialHomeComInfoPanel OnBtnClick_Neighbour");
		// The flags go into GameData before the send because SendNetMessage takes only the message
		// id.
		GameData.Instance.s_GetMemberListFromNeibourPanel = true;
		GameData.Instance.s_GetMemberListSimpleStyle = false;
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.GET_ALL_SOCIETY_MEMBERS_REQ);
	}
	
	public void OnBtnClick_Quit()
	{
		UnityEngine.Debug.Log("SocialHomeComInfoPanel OnBtnClick_Quit");

		// Nothing is sent here; OnQuitSocialty runs only if the player confirms.
		UIMgr.GetInstance().GetUIMessageView().Show("亲，您确定要退出社区吗？", OnQuitSocialty, UIMessageView.ButtonType.BT_OK_CANCEL);
	}
	
	public void OnBtnClick_Close()
	{
		UnityEngine.Debug.Log("SocialHomeComInfoPanel OnBtnClick_Close");
		//hide self
		Messenger.Broadcast(MESSAGE_CLOSE_SELF);
	}
	
	public void OnBtnClick_Lobby()
	{
		// Hands navigation back to the lobby through MainViewBottomButtonPanel's message.
		Messenger.Broadcast(MainViewBottomButtonPanel.MESSAGE_LOBBY);
	}
	
	
	private void OnQuitSocialty()
	{
		UnityEngine.Debug.Log("SocialHomeComInfoPanel OnQuitSocialty");
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.SOCIATY_APPLY_EXIT_REQ);
	}
	#endregion
}
