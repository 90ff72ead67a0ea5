/*
 * Header of the boss home showing the society name in a welcome line and the number of society
 * messages currently loaded. UpdateShow reads GameData at start and on four notifications,
 * including the welcome broadcast, so the labels follow new and listed messages. Reset blanks all
 * three labels.
 */
using UnityEngine;
using Game.Network.SiteMessage;
using Game.Network.Message.LobbyMessage;
using static Game.Network.Message.SocietyMsg;
using static Game.Network.Message.RadiusMsg;

public class SocialBossHomeWelcomePanel : MonoBehaviour 
{

	#region init inspector variable
	public UILabel m_LabelWelcome;
	public UILabel m_LabelMessageCount;
	public UILabel m_LabelHistoryNum;
	#endregion



	#region private variable

	private bool debugEnable = false;
	#endregion



	#region CSharp callback / message handling

	private void Start()
	{	
		Messenger.AddListener(LobbyNetMgr.MessageShowSocialBossWelcome, UpdateShow);
		Messenger.AddListener(LobbyNetMgr.MSG_RECEIVE_MSG_LIST, UpdateShow );
		Messenger.AddListener(LobbyNetMgr.MSG_RECEIVE_NEW_MSG, UpdateShow );
		Messenger.AddListener(LobbyNetMgr.MSG_SOCIATY_RECV_MSG_COUNT, UpdateShow );
		UpdateShow();
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(LobbyNetMgr.MessageShowSocialBossWelcome, UpdateShow);
		Messenger.RemoveListener(LobbyNetMgr.MSG_RECEIVE_MSG_LIST, UpdateShow );
		Messenger.RemoveListener(LobbyNetMgr.MSG_RECEIVE_NEW_MSG, UpdateShow );
		Messenger.RemoveListener(LobbyNetMgr.MSG_SOCIATY_RECV_MSG_COUNT, UpdateShow );
	}
	

	public void Reset()
	{
		m_LabelWelcome.text = string.Empty;
		m_LabelMessageCount.text = string.Empty;
		m_LabelHistoryNum.text = string.Empty;
	}
	
	public void UpdateShow()
	{
		if( debugEnable )
		{
			DEBUG.Gui( ".UpdateShow" );
		}
		SocietyComplexInfoItemDef societyComplexInfo = GameData.Instance.SocietyComplexInfo;
		// The count is the number of notices loaded now, not a server total.
		Game.Data.SocietyMsgListData msgCountData = GameData.Instance.SocietyMsgListData;
		
		// The name comes from SocietyComplexInfo, the same record the info card reads.
		m_LabelWelcome.text = "欢迎进入"+societyComplexInfo.SocietyName;
		m_LabelMessageCount.text = ""+msgCountData.msgList.Count;
		// The history label is always set to 0 here.
		m_LabelHistoryNum.text = ""+0;
	}
	#endregion
}
