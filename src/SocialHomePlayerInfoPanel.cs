/*
 * Shows the player's nickname, coin balance and contact value from GameData, redrawing on enable
 * and on four lobby Messenger events. Those events are subscribed in Start and removed in
 * OnDestroy. The contact input sends a numeric value to the server when editing ends and restores
 * the stored value otherwise. Refresh re-requests authentication and zone info when logged in.
 * Mail opens the mail list, requesting data only when the message count is positive. Donate
 * broadcasts MESSAGE_DONATE and highlights the contact field if no numeric contact is stored.
 */
using UnityEngine;
using Game.UI;
using Game.Data;
using Common;
using Game.Network;
using Game.Network.Message;
using static Game.Network.Message.RadiusMsg;
using static Game.Network.Message.SocietyMsg;

public class SocialHomePlayerInfoPanel : MonoBehaviour
{
	public const string MESSAGE_REFRESH = "SocialHomePlayerInfoPanel.MessageRefresh";
	public const string MESSAGE_MAIL = "SocialHomePlayerInfoPanel.MessageMail";
	public const string MESSAGE_DONATE = "SocialHomePlayerInfoPanel.MessageDonate";
	
	public UILabel		m_LabelNick;
	public UILabel		m_LabelMoney;
	public UIInput		m_InputContact;
	public GameObject	m_InputContactBG;
	public GameObject	m_MailObj;
	public UILabel		m_LabelMailCount;
	public GameObject  m_Hint;
	public UILabel 		m_LabelContact;
	private bool debugEnable = false;
	
	// Use this for initialization
	void Start () 
	{
		// Each AddListener has a matching RemoveListener in OnDestroy with the same name and
		// handler.
		Messenger.AddListener("LobbyNetMgr:MessageShowCompanyList", UpdateShow);
		Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);
		Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_MSG_LIST", UpdateShow);
		Messenger.AddListener("LobbyNetMgr:MSG_SOCIATY_RECV_MSG_COUNT", UpdateShow);
		m_InputContact.OnEditStart +=HandleOnEditStart;
		m_InputContact.OnEditEnd += HandleOnEditEnd;
		m_InputContactBG.SetActive(false);
		m_Hint.SetActive(false);
	}
	
	void OnDestroy()
    {
		Messenger.RemoveListener("LobbyNetMgr:MessageShowCompanyList", UpdateShow);
		Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);
		Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_MSG_LIST", UpdateShow);
		Messenger.RemoveListener("LobbyNetMgr:MSG_SOCIATY_RECV_MSG_COUNT", UpdateShow);
		
		
		m_InputContact.OnEditStart -=HandleOnEditStart;
		m_InputContact.OnEditEnd -= HandleOnEditEnd;
    }
	
	void OnEnable() {
		UpdateShow();
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		 // Resets the contact label colour every frame while the input is not focused.
		 if (m_InputContact != null && 
		    !m_InputContact.isSelected) {
			m_LabelContact.color = Color.white;
		}
	}
	
	public void Reset()
	{
		m_LabelNick.text = string.Empty;
		m_LabelMoney.text = string.Empty;
		m_InputContact.text = string.Empty;
		m_InputContactBG.SetActive(false);
		m_Hint.SetActive(false);
	}
	
	public void UpdateShow()
	{
		if (debugEnable) {
			DEBUG.Gui("SocialHomePlayerInfoPanel.UpdateShow");
		}
		
		RadiusUserAuthenResDef userAuthenRes = GameData.Instance.UserAuthenRes;
		SocietySelfInfoResDef societySelfInfo = GameData.Instance.SocietySelfInfoRes;
		
		m_LabelNick.text = userAuthenRes.NickName;
		m_LabelMoney.text = string.Empty + userAuthenRes.SecondMoney;
		// Overwrites the input with the stored server value, so an unsaved edit is replaced
		// whenever one of the subscribed events fires.
		m_InputContact.value = societySelfInfo.MemberIntro;
	}
	
	public void OnBtnClick_Refresh(GameObject sender) 
	{
		if (debugEnable) {
			DEBUG.Input("SocialHomePlayerInfoPanel.OnBtnClick_Refresh");		
			DEBUG.GuiMessage(MESSAGE_REFRESH);
		}
		
		// Spins the pressed button two full turns, 720 degrees, over 0.45 seconds as refresh
		// feedback.
		iTween.RotateTo(sender , iTween.Hash("rotation", new Vector3(0.0f, 0.0f, 720.0f), "time", 0.45f , "easetype", iTween.EaseType.linear));
		
		if (GameData.Instance.UserLoginSucess)
		{
			// The flag is set before the authentication request goes out.
			GameData.Instance.RefreshAuthen = true;
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage(LOBBYMSG.CL_WEBRADIUS_USER_AUTHEN_REQ);
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GlobalProto.CS_Lobby_GSMessage.CS_AskZoneInfo);
		}
	}
	
	public void OnBtnClick_Mail()
	{
		if (debugEnable) {
			DEBUG.Input("SocialHomePlayerInfoPanel.OnBtnClick_Mail");		
			DEBUG.GuiMessage(MESSAGE_MAIL);
		}
		
		// The request is sent only when there are messages, but the mail panel opens either way.
		if (GameData.Instance.SocietyMsgCountRes.Count > 0)
		{
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GlobalProto.CS_Lobby_GSMessage.CS_GetUserSecondAuthen);
		}
		UILobbyView uiPanel = UIMgr.GetInstance().GetUIPanel((int)BaseUI.PANEL_TYPE.TYPE_LOBBYVIEW) as UILobbyView;
		uiPanel.OpenMailListPanel();
		
		m_InputContactBG.SetActive(false);
		m_Hint.SetActive(false);
	}
	
	public void OnBtnClick_Donate()
	{
		if (debugEnable) {
			DEBUG.Input("SocialHomePlayerInfoPanel.OnBtnClick_Donate");		
			DEBUG.GuiMessage(MESSAGE_DONATE);
		}
		
		Messenger.Broadcast(MESSAGE_DONATE);
		
		SocietySelfInfoResDef societySelfInfo = GameData.Instance.SocietySelfInfoRes;
		if ( string.IsNullOrEmpty(societySelfInfo.MemberIntro) || 
			!StringUtil.IsNumber(societySelfInfo.MemberIntro)) {
			m_InputContactBG.SetActive(true);
			m_Hint.SetActive(true);
		}
	}
	
	void HandleOnEditStart (UIInput sender)
	{
		m_InputContactBG.SetActive(true);
	}

	void HandleOnEditEnd (UIInput sender)
	{
		m_InputContactBG.SetActive(false);
		m_Hint.SetActive(false);
		
		// A non-numeric entry is rejected and the last stored value is put back. If that stored
		// value is itself missing or non-numeric, the highlight and hint are shown again.
		if (!StringUtil.IsNumber(m_InputContact.value)) {
			UIMgr.GetInstance().GetUIMessageView().Show("联系方式只能输入数字!");
			SocietySelfInfoResDef societySelfInfo = GameData.Instance.SocietySelfInfoRes;
			m_InputContact.value = societySelfInfo.MemberIntro;
			
			if (string.IsNullOrEmpty(societySelfInfo.MemberIntro) || 
				!StringUtil.IsNumber(societySelfInfo.MemberIntro)) {
				m_InputContactBG.SetActive(true);
				m_Hint.SetActive(true);
			}
			return;
		}
		
		// The new value is passed through GameData, then the message id alone is sent.
		GameData.Instance.s_SelfIntro = m_InputContact.value;
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GlobalProto.CS_Lobby_GSMessage.CS_SetSociatyMemberIntro);
	}
}
