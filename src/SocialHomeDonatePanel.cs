/*
 * Drives a donation dialog whose amount lives in shared GameData rather than in the panel. Reset,
 * called from both Start and OnEnable, zeroes that amount and the stored second password, clears
 * the inputs and shows the society name. The add, reduce and max buttons change the amount in
 * whole steps, and every change runs through ClampMoney before the label is rewritten. OK checks
 * the amount, the coin balance, the password format and a numeric contact value in that order. It
 * then stores the password in GameData, sends a lobby message and locks itself for three seconds,
 * which Update counts down.
 */
using UnityEngine;
using Game.UI;
using Common;
using Game.Network;
using Game.Network.Message;
using static Game.Network.Message.RadiusMsg;
using static Game.Network.Message.SocietyMsg;

public class SocialHomeDonatePanel : MonoBehaviour
{
	/// <summary>
	/// These names are only passed to DEBUG.GuiMessage while debugEnable is true; this class never
	/// broadcasts them.
	/// </summary>
	public const string MESSAGE_OK = "SocialHomeDonatePanel.MessageOK";
	public const string MESSAGE_CANCEL = "SocialHomeDonatePanel.MessageCancel";
	
	/// <summary>
	/// Amounts move in steps of 10000 from 0, and ClampMoney caps them at 200000.
	/// </summary>
	const int MONEY_STEP = 10000;
	const int MONEY_INIT = 0;
	const int MONEY_MAX = 200000;
	
	public UILabel		m_LabelCompanyName;
	public UIInput		m_InputMoneyNum;
	public UIInput		m_InputPasswordOther;
	
	public UILabel		m_Label_Money;
	
	public GameObject m_BtnOK;
	public GameObject m_BtnCancel;
	public GameObject m_Label_Hint;
	public GameObject m_BtnSet;
	
	/// <summary>
	/// Time.time of the last accepted OK press; OK returns early until three seconds have passed
	/// since it.
	/// </summary>
	float m_BtnOKTime;
	
	private bool debugEnable = false;
	
	// Use this for initialization
	void Start () 
	{
		Reset();
	}
	
	// Update is called once per frame
	void Update () 
	{
		RadiusUserAuthenResDef userAuthenRes = GameData.Instance.UserAuthenRes;
		// The hint and the set button hide while the password field has focus or the account
		// reports SetSecondPasswordPC as 1; otherwise they only reappear when the field is empty,
		// so typed text keeps them hidden.
		if (m_InputPasswordOther.isSelected || userAuthenRes.SetSecondPasswordPC == 1) {
			m_Label_Hint.SetActive(false);
			m_BtnSet.SetActive(false);
		} else {
			if (string.IsNullOrEmpty(m_InputPasswordOther.value)) {
				m_Label_Hint.SetActive(true);
				m_BtnSet.SetActive(true);
			}
		}
		
		// Re-enabling here is needed because OnBtnClick_OK disables the UIButton component itself;
		// it runs every frame once the three seconds are up.
		if (Time.time - m_BtnOKTime >= 3.0f) {
			m_BtnOK.GetComponent<UIButton>().enabled = true;
		}
	}
	
	
	void OnEnable() {
		Reset();
	}
	
	public void Reset()
	{
		SocietyComplexInfoItemDef complexInfo = GameData.Instance.SocietyComplexInfo;
		
		// Clearing the GameData copies too means a reopened panel starts from zero instead of the
		// last donation.
		GameData.Instance.s_DonatePanel_MoneyNum = MONEY_INIT;
		GameData.Instance.s_DonatePanel_SecondPassword = string.Empty;
		
		m_InputMoneyNum.value = string.Empty;
		m_InputPasswordOther.value = string.Empty;
		
		m_Label_Money.text = string.Empty + GameData.Instance.s_DonatePanel_MoneyNum;	
		
		m_LabelCompanyName.text = complexInfo.SocietyName;
	}
	
	public void UpdateShow()
	{
		if (debugEnable) {
			DEBUG.Gui(".UpdateShow");		
		}
	}
	
	public void OnInputSubmit()
	{
		Debug.Log("SocialHomeDonatePanel OnInputSubmit  money: " + m_InputMoneyNum.value);
	}
	
	public void OnBtnClick_Add()
	{
		GameData.Instance.s_DonatePanel_MoneyNum += MONEY_STEP;
		ClampMoney();
		m_Label_Money.text = string.Empty + GameData.Instance.s_DonatePanel_MoneyNum;
	}
	
	public void OnBtnClick_Reduce()
	{
	    GameData.Instance.s_DonatePanel_MoneyNum -= MONEY_STEP;
		ClampMoney();
		m_Label_Money.text = string.Empty + GameData.Instance.s_DonatePanel_MoneyNum;
	}
	
	/// <summary>
	/// Same as the click handlers: each call moves exactly one step and re-clamps.
	/// </summary>
	public void OnBtnPressing_Add() {
		GameData.Instance.s_DonatePanel_MoneyNum += MONEY_STEP;
		ClampMoney();
		m_Label_Money.text = string.Empty + GameData.Instance.s_DonatePanel_MoneyNum;		
	}
	
	public void OnBtnPressing_Reduce() {
		GameData.Instance.s_DonatePanel_MoneyNum -= MONEY_STEP;
		ClampMoney();
		m_Label_Money.text = string.Empty + GameData.Instance.s_DonatePanel_MoneyNum;				
	}
	
	public void OnBtnClick_Max()
	{
		RadiusUserAuthenResDef userAuthenRes = GameData.Instance.UserAuthenRes;
		// Rounds the balance down to a whole step, e.g. 123456 becomes 120000, then ClampMoney
		// caps it at 200000.
		GameData.Instance.s_DonatePanel_MoneyNum = userAuthenRes.SecondMoney - userAuthenRes.SecondMoney % MONEY_STEP;
		ClampMoney();
		m_Label_Money.text = string.Empty + GameData.Instance.s_DonatePanel_MoneyNum;	
	}
	
	void ClampMoney()
	{
		RadiusUserAuthenResDef userAuthenRes = GameData.Instance.UserAuthenRes;

		// The lower bound runs before the balance check, so order matters: with a balance of
		// 35000, 40000 drops to 30000; with a balance of 5000, 0 first rises to 10000, then falls
		// to 5000 - 5000 = 0, which OK then rejects.
		if (GameData.Instance.s_DonatePanel_MoneyNum < MONEY_STEP) {
			GameData.Instance.s_DonatePanel_MoneyNum = MONEY_STEP;	
		}
		if (GameData.Instance.s_DonatePanel_MoneyNum > userAuthenRes.SecondMoney) {
			GameData.Instance.s_DonatePanel_MoneyNum = userAuthenRes.SecondMoney - userAuthenRes.SecondMoney % MONEY_STEP;
		}
		if (GameData.Instance.s_DonatePanel_MoneyNum > MONEY_MAX) {
			GameData.Instance.s_DonatePanel_MoneyNum = MONEY_MAX;	
		}
	}
	
	public void OnBtnClick_OK() 
	{
		if (debugEnable) {
			DEBUG.Input("SocialHomeDonatePanel.OnBtnClick_OK");		
			DEBUG.GuiMessage(MESSAGE_OK);
		}
		
		// Repeat presses within three seconds of the last send are ignored.
		if (Time.time - m_BtnOKTime < 3.0f) {
			return;
		}
		
		RadiusUserAuthenResDef userAuthenRes = GameData.Instance.UserAuthenRes;
		
		// Each check shows its own message and stops. This one covers an amount of zero, such as
		// one clamped down from a tiny balance.
		if (GameData.Instance.s_DonatePanel_MoneyNum <= 0) {
			UIMgr.GetInstance().GetUIMessageView().Show("抱歉，您输入的金额不正确，请重新输入");
			return;
		}
		if (GameData.Instance.s_DonatePanel_MoneyNum > userAuthenRes.SecondMoney) {
			UIMgr.GetInstance().GetUIMessageView().Show("抱歉,您的金币数不够, 不能捐赠");
			return;
		}
		if (!StringUtil.IsValidPassword(m_InputPasswordOther.value)) {
			UIMgr.GetInstance().GetUIMessageView().Show("抱歉,二级密码错误,不能捐赠");
			return;
		}
		SocietySelfInfoResDef selfInfo = GameData.Instance.SocietySelfInfoRes;
		// The contact value must be present and numeric, the same rule SocialHomePlayerInfoPanel
		// uses to highlight its contact field.
		if (string.IsNullOrEmpty(selfInfo.MemberIntro) || !StringUtil.IsNumber(selfInfo.MemberIntro)) {
			 UIMgr.GetInstance().GetUIMessageView().Show("抱歉,QQ未设置,不能捐赠");
			return;
		}

		// The password travels through shared GameData; the send call below passes only the
		// message id.
		GameData.Instance.s_DonatePanel_SecondPassword = m_InputPasswordOther.value;
		
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GlobalProto.CS_Lobby_GSMessage.CS_GetWetherAllSociatyDelMessage);
		
		// The password is wiped and OK locked only after a send, so a failed check keeps the typed
		// password.
		m_InputPasswordOther.value = string.Empty;
		m_BtnOKTime = Time.time;
		m_BtnOK.GetComponent<UIButton>().enabled = false;
	}
	
	public void OnBtnClick_Cancel()
	{
		if (debugEnable) {
			DEBUG.Input("SocialHomeDonatePanel.OnBtnClick_Cancel");		
			DEBUG.GuiMessage(MESSAGE_CANCEL);
		}
		
		m_InputPasswordOther.value = string.Empty;
	}
	
	/// <summary>
	/// Sends the player to the security panel when logged in, or to the login panel otherwise. It
	/// then sets the lobby title text to a personal greeting or a login prompt.
	/// </summary>
	public void OnBtnClick_set() {
		if (GameData.Instance.UserLoginSucess)
		{
			Messenger.Broadcast("MainViewSysButtonPanel.MessageSecurity");
		}
		else
		{
			UILobbyView uiPanel = UIMgr.GetInstance().GetUIPanel((int)BaseUI.PANEL_TYPE.TYPE_LOBBYVIEW) as UILobbyView;
			uiPanel.OpenLoginPanel();
		}
		//主面板显示修改
		Messenger.Broadcast("MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE");
		Messenger.Broadcast("MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE");

		if (GameData.Instance.UserLoginSucess)
		{
			RadiusUserAuthenResDef userAuthenRes = GameData.Instance.UserAuthenRes;
			GameData.Instance.s_MiscPanel_TitleString = userAuthenRes.NickName + "　欢迎您！";
		}
		else
		{
			GameData.Instance.s_MiscPanel_TitleString = "欢迎光临！请登录！";
		}
	}
	
	public void OnInputPassword()
	{
	}
}
