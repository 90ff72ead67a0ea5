/*
 * Shows a welcome line built from the society name and the number of loaded society messages. It
 * redraws on the same four lobby events as the player info panel, added in Start and removed in
 * OnDestroy. There is no OnEnable hook, so the labels keep their scene text until one of those
 * events fires. Reset blanks both labels.
 */
using UnityEngine;
using Game.UI;
using Common;
using Game.Network;
using Game.Data;
using Game.Network.Message;
using static Game.Network.Message.SocietyMsg;
public class SocialHomeWelcomePanel : MonoBehaviour {

	
	//社区欢迎面板
	public UILabel 	m_LabelWelcome; //欢迎文字
	public UILabel	m_MsgCount;		//消息数
	private bool debugEnable = false;

	// Use this for initialization
	void Start () {
		Messenger.AddListener("LobbyNetMgr:MessageShowCompanyList", UpdateShow);
		Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);
		Messenger.AddListener("LobbyNetMgr:MSG_RECEIVE_MSG_LIST", UpdateShow);
		Messenger.AddListener("LobbyNetMgr:MSG_SOCIATY_RECV_MSG_COUNT", UpdateShow);
	}

	void OnDestroy()
    {
		Messenger.RemoveListener("LobbyNetMgr:MessageShowCompanyList", UpdateShow);
		Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_NEW_MSG", UpdateShow);
		Messenger.RemoveListener("LobbyNetMgr:MSG_RECEIVE_MSG_LIST", UpdateShow);
		Messenger.RemoveListener("LobbyNetMgr:MSG_SOCIATY_RECV_MSG_COUNT", UpdateShow);
    }
        
        
	public void Reset()
	{
		m_LabelWelcome.text = string.Empty;
		m_MsgCount.text = string.Empty;		
	}
	
	public void UpdateShow()
	{
		if (debugEnable) {
			DEBUG.Gui(".UpdateShow");		
		}
		
		SocietyComplexInfoItemDef complexInfo = GameData.Instance.SocietyComplexInfo;
		SocietyMsgListData msgListData = GameData.Instance.SocietyMsgListData;
		
		m_LabelWelcome.text = "欢迎进入" + complexInfo.SocietyName;
		// The count is the number of entries currently held in SocietyMsgListData.msgList.
		m_MsgCount.text = string.Empty + msgListData.msgList.Count;
	}
}
