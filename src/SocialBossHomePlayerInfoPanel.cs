/*
 * Tab bar of the society boss home: each button opens a lobby panel or sends a request, then
 * lights only its own selection marker. History asks the server for donation history only when
 * none is cached. The apply list sets the message request type before requesting society messages
 * and broadcasts MESSAGE_APPLYLIST. Refresh spins the button and refreshes lobby data when logged
 * in.
 */
using UnityEngine;
using System;
using Game.Network.SiteMessage;
using Game.Network.Message.LobbyMessage;
using Game.Network.Message;

public class SocialBossHomePlayerInfoPanel : MonoBehaviour {

	public const string MESSAGE_SUCCOUR = "SocialBossHomePlayerInfoPanel.MessageSuccour";
	public const string MESSAGE_HISTORY = "SocialBossHomePlayerInfoPanel.MessageHistory";
	public const string MESSAGE_APPLYLIST = "SocialBossHomePlayerInfoPanel.MessageApplyList";
	public const string MESSAGE_REFRESH = "SocialBossHomePlayerInfoPanel.MessageRefresh";
	public const string MESSAGE_MAIL = "SocialBossHomePlayerInfoPanel.MessageMail";

	#region init inspector variable
	public GameObject m_MailObj;
	public UILabel m_LabelMailCount;

	/// <summary>
	/// Selection markers; DisableAllSelectedObj hides all three, so at most one shows after a tab
	/// click.
	/// </summary>
	public GameObject m_SelectedSuccour;
	public GameObject m_SelectedHistory;
	public GameObject m_SelectedApply;
	
	#endregion

	#region private variable
	private bool debugEnable = false;
	#endregion

	#region CSharp callback / message handling
	private void Start()
	{	
		Messenger.AddListener(LobbyNetMgr.MSG_RECEIVE_NEW_MSG, UpdateShow);
		Messenger.AddListener(LobbyNetMgr.MSG_RECEIVE_MSG_LIST, UpdateShow);
		Messenger.AddListener(LobbyNetMgr.MSG_SOCIATY_RECV_MSG_COUNT, UpdateShow);
		UpdateShow();
		// Runs after the first UpdateShow so no tab starts highlighted.
		DisableAllSelectedObj();
	}
	
	private void OnDestroy()
	{
		Messenger.RemoveListener(LobbyNetMgr.MSG_RECEIVE_NEW_MSG, UpdateShow);
		Messenger.RemoveListener(LobbyNetMgr.MSG_RECEIVE_MSG_LIST, UpdateShow);
		Messenger.RemoveListener(LobbyNetMgr.MSG_SOCIATY_RECV_MSG_COUNT, UpdateShow);
	}
	

	public void Reset()
	{
		DisableAllSelectedObj();
	}
	
	public void UpdateShow()
	{
		if( debugEnable )
		{
			DEBUG.Gui( "SocialBossHomePlayerInfoPanel.UpdateShow" );
		}
		Game.Data.SocietyMsgListData msgData = GameData.Instance.SocietyMsgListData;
		if( msgData.msgList.Count < 1 )
		{
		}
	}

	private void DisableAllSelectedObj()
	{
		m_SelectedSuccour.SetActive(false);
		m_SelectedHistory.SetActive(false);
		m_SelectedApply.SetActive(false);
	}

	public void OnBtnClick_Succour()
	{
		if( debugEnable )
		{
			DEBUG.Input( "SocialBossHomePlayerInfoPanel.OnBtnClick_Succour" );
		}
		if( debugEnable )
		{
			DEBUG.GuiMessage( MESSAGE_SUCCOUR );
		}
		// The lobby panel is fetched and cast to UILobbyView on every click; the cast yields null
		// if the panel is of another type.
		UILobbyView lobbyView = UIMgr.GetInstance().GetUIPanel(UIMgr.UIPanelType.Lobby) as UILobbyView;
		lobbyView.OpenSuccourPanel();
		DisableAllSelectedObj();
		m_SelectedSuccour.SetActive(true);
	}
	
	public void OnBtnClick_History()
	{
		if( debugEnable )
		{
			DEBUG.Input( "SocialBossHomePlayerInfoPanel.OnBtnClick_History" );
		}
		if( debugEnable )
		{
			DEBUG.GuiMessage( MESSAGE_HISTORY );
		}
		UILobbyView lobbyView = UIMgr.GetInstance().GetUIPanel(UIMgr.UIPanelType.Lobby) as UILobbyView;
		lobbyView.OpenHistoryPanel();
		// An empty list triggers the first fetch; a non-empty one is shown as cached, and the
		// history panel's paging fetches further records.
		if( GameData.Instance.SocietyDonateHelpHistoryData.donateHelpList.Count == 0 )
		{
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.GET_ALL_DONATESUCCOUR_REQ);
		}
		DisableAllSelectedObj();
		m_SelectedHistory.SetActive(true);
	}
	
	public void OnBtnClick_ApplyList()
	{
		if( debugEnable )
		{
			DEBUG.Input( "SocialBossHomePlayerInfoPanel.OnBtnClick_Apply" );
		}
		if( debugEnable )
		{
			DEBUG.GuiMessage( MESSAGE_APPLYLIST );
		}
		
		
		// s_SendSocietyMsgReqType is set before the send so GET_ALL_SOCIETYMSG_REQ goes out with
		// the apply type; the mail list sets -1 for the same request.
		GameData.Instance.s_SendSocietyMsgReqType = (int)SocietyMsgType.COMPANY_MSG_APPLY;
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.GET_ALL_SOCIETYMSG_REQ);
		Messenger.Broadcast( MESSAGE_APPLYLIST );
		DisableAllSelectedObj();
		m_SelectedApply.SetActive(true);
	}
	
	
	
	public void OnBtnClick_Mail()
	{
		if( debugEnable )
		{
			DEBUG.Input( "SocialBossHomePlayerInfoPanel.OnBtnClick_Mail" );
		}
		if( debugEnable )
		{
			DEBUG.GuiMessage( MESSAGE_MAIL );
		}
		UILobbyView lobbyView = UIMgr.GetInstance().GetUIPanel(UIMgr.UIPanelType.Lobby) as UILobbyView;
		lobbyView.OpenBossMailListPanel();
		// Mail clears every marker and has no marker of its own.
		DisableAllSelectedObj();
	}

	public void OnBtnClick_Refresh(GameObject sender)
	{
		// 720 degrees about Z in 0.45 s with linear easing is two full turns.
		iTween.RotateTo(sender, iTween.Hash(
		        "rotation", new Vector3(0f, 0f, 720f),
		        "time", 0.45f,
		        "easetype", iTween.EaseType.linear));
		// Without a successful login the button still spins, but nothing is requested.
		if (GameData.Instance.UserLoginSucess == true)
		{
			NetworkMgr.Instance.LobbyNetMgr.RefreshAll();
		}
	}
	#endregion
}
