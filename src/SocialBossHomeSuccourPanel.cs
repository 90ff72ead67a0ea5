/*
 * Form for sending society money to one member, or removing a member, found by nickname search. A
 * search clears earlier results and sends SOCIALTY_SEARCH_MEMBER_REQ; on success the first member
 * found is copied into the account and nickname labels and into the static s_Account and s_Nick.
 * The amount moves in MONEY_STEP increments and is bounded by ClampMoney. OnBtnClick_OK validates
 * the form, stores the amount and second password in the statics and sends
 * SOCIETY_MEMBER_FINANCE_REALTIME at most once per three seconds, with Update re-enabling the
 * button. A successful relief resets the whole form.
 */
using UnityEngine;
using Game.Network.SiteMessage;
using Game.Network.Message.LobbyMessage;
using Common;
using static Game.Network.Message.RadiusMsg;
using static Game.Network.Message.SocietyMsg;

public class SocialBossHomeSuccourPanel : MonoBehaviour 
{
	public const string MESSAGE_OK = "SocialBossHomeSuccourPanel.MessageOK";
	public const string MESSAGE_CANCEL = "SocialBossHomeSuccourPanel.MessageCancel";

	/// <summary>
	/// Amount bounds: steps of 10000, at least one step, at most 200000, and never above the
	/// society's money.
	/// </summary>
	private const int MONEY_STEP = 10000;
	private const int MONEY_INIT = 0;
	private const int MONEY_MAX = 200000;

	#region init inspector variable
	public UIInput m_InputAccount;
	public UIInput m_InputNickname;
	public UILabel m_LabelNickname;
	public UILabel m_LabelAccount;
	public UIInput m_InputMoneyNum;
	public UILabel m_LabelMoneyNum;
	public UIInput m_PasswordOther;
	
	public GameObject m_BtnOK;
	public GameObject m_BtnCancel;
	public UILabel m_LabelMoney;
	public GameObject m_BtnKickOut;

	#endregion

	#region public variable
	/// <summary>
	/// Static, so every instance shares these values; they hold what the last search and OK click
	/// set.
	/// </summary>
	public static int s_MoneyNum = 0;
	static public string s_SecondPassword = string.Empty;
	static public string s_Nick = string.Empty;
	static public string s_Account = string.Empty;

	#endregion

	#region private variable

	/// <summary>
	/// Time.time of the last accepted OK; because it starts at 0, OK is also blocked for the first
	/// three seconds after launch.
	/// </summary>
	private float m_BtnOKTime = 0;
	private bool debugEnable = false;
	#endregion
	

	
	#region CSharp callback / message handling
	private void Start()
	{	
		Messenger.AddListener(LobbyNetMgr.MSG_SOCIALTY_SEARCH_MEMBER_SUCCESS, HandleOnSearchMemberSuccess );
		Messenger.AddListener(LobbyNetMgr.MSG_SOCIATY_SUCCOUR_SUCCESS, HandleOnSuccourSuccess);
		
		Reset();
	}
	
	private void OnDestroy()
	{
		Messenger.RemoveListener(LobbyNetMgr.MSG_SOCIALTY_SEARCH_MEMBER_SUCCESS, HandleOnSearchMemberSuccess );
		Messenger.RemoveListener(LobbyNetMgr.MSG_SOCIATY_SUCCOUR_SUCCESS, HandleOnSuccourSuccess);
	}
	
	/// <summary>
	/// 初始化
	/// </summary>
	public void Reset()
	{
		m_InputNickname.value = string.Empty;
		m_InputAccount.value = string.Empty;
		m_InputMoneyNum.value = ""+MONEY_INIT;
		m_PasswordOther.value = string.Empty;
		
		s_MoneyNum = MONEY_INIT;
		s_SecondPassword = string.Empty;
		s_Nick = string.Empty;
		s_Account = string.Empty;
		m_LabelMoney.text = ""+MONEY_INIT;
		m_LabelNickname.text = string.Empty;
		m_LabelAccount.text = string.Empty;
	}
	
	/// <summary>
	/// Like Reset, but keeps the typed nickname and account so the search can use them.
	/// </summary>
	private void ResetForNewAccount()
	{
		m_InputMoneyNum.value = ""+MONEY_INIT;
		m_PasswordOther.value = string.Empty;
		
		s_MoneyNum = MONEY_INIT;
		s_SecondPassword = string.Empty;
		s_Nick = string.Empty;
		s_Account = string.Empty;
		m_LabelMoney.text = ""+MONEY_INIT;
		m_LabelNickname.text = string.Empty;
		m_LabelAccount.text = string.Empty;
	}
	
	public void UpdateShow()
	{
		if( debugEnable )
		{
			DEBUG.Gui( ".UpdateShow" );
		}
	}
	
	public void OnBtnClick_Add()
	{
		s_MoneyNum += MONEY_STEP;
		ClampMoney();
		m_LabelMoney.text = "" + s_MoneyNum;
	}
	
	public void OnBtnClick_Reduce()
	{
		s_MoneyNum -= MONEY_STEP;
		ClampMoney();
		m_LabelMoney.text = "" + s_MoneyNum;
	}
	/// <summary>
	/// Same effect as the click handler, one step per call.
	/// </summary>
	public void OnBtnPressing_Add()
	{
		s_MoneyNum += MONEY_STEP;
		ClampMoney();
		m_LabelMoney.text = "" + s_MoneyNum;
	}
	public void OnBtnPressing_Reduce()
	{
		s_MoneyNum -= MONEY_STEP;
		ClampMoney();
		m_LabelMoney.text = "" + s_MoneyNum;
	}

	private void ClampMoney()
	{
		SocietyComplexInfoItemDef societyInfo = GameData.Instance.SocietyComplexInfo;
		// The order matters: raise to one step first, then cap. With society money 35000 and
		// amount 40000 the second check gives 35000 - 5000 = 30000; with money 8000 the result is
		// 0, which OK rejects.
		if( s_MoneyNum < MONEY_STEP )
		{
			s_MoneyNum = MONEY_STEP;
		}
		if( s_MoneyNum > societyInfo.SocietyMoney )
		{
			s_MoneyNum = societyInfo.SocietyMoney-societyInfo.SocietyMoney%MONEY_STEP;
		}
		if( s_MoneyNum > MONEY_MAX )
		{
			s_MoneyNum = MONEY_MAX;
		}
	}
	
	public void OnBtnClick_SearchAccount()
	{
	}
	
	public void OnBtnClick_SearchNick()
	{
		// The previous member is cleared first, so a failed search leaves the account label empty
		// and OK refuses.
		ResetForNewAccount();
		if( !string.IsNullOrEmpty(m_InputNickname.value) )
		{
			GameData.Instance.s_SearchMemNick = m_InputNickname.value;
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.SOCIALTY_SEARCH_MEMBER_REQ);
		}
	}
	
	public void OnBtnClick_OK()
	{
		if( debugEnable )
		{
			DEBUG.Input( ".OnBtnClick_OK" );
		}
		if( debugEnable )
		{
			DEBUG.GuiMessage( MESSAGE_OK );
		}
		
		// Clicks within three seconds of the last send are dropped silently.
		if( Time.time-m_BtnOKTime< 3.0f )
		{
			return;
		}
		
		SocietyComplexInfoItemDef societyInfo = GameData.Instance.SocietyComplexInfo;
		if( string.IsNullOrEmpty(m_InputNickname.value) )
		{
			UIMgr.GetInstance().GetUIMessageView().Show("抱歉，您输入的昵称不正确，请重新输入");
			return;
		}
		// Only a successful search fills the account label, so this check also requires a search
		// first.
		if( string.IsNullOrEmpty( m_LabelAccount.text) )
		{
			UIMgr.GetInstance().GetUIMessageView().Show("抱歉，您输入的帐号不正确，请重新输入");
			return;
		}
		// GetUintValue returning -1 is treated as a non-numeric account.
		if (StringUtil.GetUintValue(m_LabelAccount.text) == -1)
		{
			UIMgr.GetInstance().GetUIMessageView().Show("帐号格式不正确，请重新输入");
			return;
		}
		if( s_MoneyNum <= 0 )
		{
			UIMgr.GetInstance().GetUIMessageView().Show("抱歉，您输入的金额不正确，请重新输入");
			return;
		}
		if( s_MoneyNum > societyInfo.SocietyMoney )
		{
			UIMgr.GetInstance().GetUIMessageView().Show("抱歉,您的金币数不够, 不能救济");
			return;
		}
		if( StringUtil.IsValidPassword(m_PasswordOther.value) == false )
		{
			UIMgr.GetInstance().GetUIMessageView().Show("抱歉,二级密码错误,不能救济");
			return;
		}
		
		// The amount sent is re-read from the money label, which the step buttons and Reset keep
		// equal to s_MoneyNum.
		s_MoneyNum = StringUtil.GetUintValue(m_LabelMoney.text);
		s_SecondPassword = m_PasswordOther.value;
		NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.SOCIETY_MEMBER_FINANCE_REALTIME);
		
		m_BtnOKTime = Time.time;
		m_BtnOK.GetComponent<UIButton>().enabled = false;
	}
	
	public void OnBtnClick_Cancel()
	{
		if( debugEnable )
		{
			DEBUG.Input( ".OnBtnClick_Cancel" );
		}
		if( debugEnable )
		{
			DEBUG.GuiMessage( MESSAGE_CANCEL );
		}
		Reset();
	}
	
	private void Update()
	{
		// Rewritten every frame so the large-digit text follows s_MoneyNum after each step or
		// reset.
		m_LabelMoneyNum.text = "[ "+DigitToChnText.fnConvertToBig(""+s_MoneyNum)+" ]";
		
		if( m_PasswordOther.value.Length >= 8 && (!string.IsNullOrEmpty(m_InputAccount.value) || !string.IsNullOrEmpty(m_InputNickname.value)))
		{

		}
		
		if( Time.time-m_BtnOKTime>=3.0f )
		{
			m_BtnOK.GetComponent<UIButton>().enabled = true;
		}
	}
	
	public void OnBtnClick_KickOut()
	{
		UnityEngine.Debug.Log("SocialBossHomeSuccourPanel OnBtnClick_KickOut Nick: "+s_Nick+" Account: "+s_Account);
		// Requires a successful search, so that s_Nick and s_Account are set, and a numeric
		// account.
		if(!string.IsNullOrEmpty(s_Nick) && !string.IsNullOrEmpty(s_Account) && StringUtil.IsNumber(s_Account))
		{
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)EMessageID.REMOVE_MEMBER_REQ);
		}
		else
		{
			UIMgr.GetInstance().GetUIMessageView().Show("游戏帐号或者呢称错误!");
		}
	}


	private void HandleOnSearchMemberSuccess()
	{
		Game.Data.SocietyMemberListData memberListData = GameData.Instance.SocietyMemberListData;
		
		// Only the first match is used; an empty result changes nothing.
		if( memberListData.memberList.Count > 0 )
		{
			m_LabelAccount.text = ""+memberListData.memberList[0].UserId;
			m_LabelNickname.text = memberListData.memberList[0].NickName;
			s_Account = "" + memberListData.memberList[0].UserId;
			s_Nick = memberListData.memberList[0].NickName;
		}
	}
	private void HandleOnSuccourSuccess()
	{
		Reset();
	}
	#endregion
}
