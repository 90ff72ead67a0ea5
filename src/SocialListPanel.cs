/*
 * Shows the society list twelve entries at a time. The current and max page indices live in
 * GameData and are shared with the code that fills CompanyListData. A list-success Messenger
 * event, or a local page change, redraws the fixed slots of the page object. Next page requests
 * more data from the server unless it lands on the last page, which redraws locally. Picking a
 * slot turns its position into a global company index in GameData and opens the company info
 * panel.
 */
using UnityEngine;
using Game.UI;
using Game.Data;
using Common;
using Game.Network;
using Game.Network.Message;
using static Game.Network.Message.SocietyMsg;

/**	社区列表页面
 	*/
public class SocialListPanel : MonoBehaviour
{
	public const int COMPANY_NUM_PER_PAGE = 12;
	
	public const string MESSAGE_OPEN_COMPANY_INFO = "SocialListPanel.MESSAGE_OPEN_COMPANY_INFO";
	public const string MESSAGE_SELECT_COMPANY = "SocialListPanel.MessageSelectCompany";
	public const string MESSAGE_PRE_PAGE = "SocialListPanel.MessagePrePage";
	public const string MESSAGE_NEXT_PAGE = "SocialListPanel.MessageNextPage";
	public const string MESSAGE_CREATE = "SocialListPanel.MessageCreate";
	
	public UIPageClone m_ScrollPanel;
	public GameObject m_ObjPage;
	public GameObject m_ObjPrePage;
	public GameObject m_ObjNextPage;
	private bool debugEnable = false;
	
	// Use this for initialization
	void Start () 
	{
		Messenger.AddListener("LobbyNetMgr:MSG_GET_SOCIET_LIST_SUCCESS", HandleOnGetSocietyListSuccess);

		UpdateBtnStatus();

		SocialListPage page = m_ObjPage.GetComponent<SocialListPage>();
		
		// Requires page.m_Items to hold at least COMPANY_NUM_PER_PAGE slots; all start hidden
		// until data arrives.
		for ( int i = 0; i < COMPANY_NUM_PER_PAGE; i++) {
			GameObject itemObj = page.m_Items[i];
			itemObj.SetActive(false);
		}
	}
	
	void OnDestroy()
    {
		Messenger.RemoveListener("LobbyNetMgr:MSG_GET_SOCIET_LIST_SUCCESS", HandleOnGetSocietyListSuccess);

    }
        
        
	public void Reset()
	{
	}
	
	void OnEnable() {
	}
	
	public void UpdateShow()
	{
		if (debugEnable) {
			DEBUG.Gui("SocialListPanel.UpdateShow");		
		}
	}
	
	public void OnBtnClick_PrePage() 
	{
		if (debugEnable) {
			DEBUG.Input("SocialListPanel.OnBtnClick_PrePage");		
			DEBUG.GuiMessage(MESSAGE_PRE_PAGE);
		}
		// Stays at 0 or above; this path redraws from the data already loaded.
		GameData.Instance.s_SocialListPanel_CurrentPageIndex--;
		if (GameData.Instance.s_SocialListPanel_CurrentPageIndex < 0) {
			GameData.Instance.s_SocialListPanel_CurrentPageIndex = 0;
		}
		
		UpdateBtnStatus();
		
		HandleOnGetSocietyListSuccess();
	}
	
	public void OnBtnClick_NextPage() 
	{
		if (debugEnable) {
			DEBUG.Input("SocialListPanel.OnBtnClick_NextPage");		
			DEBUG.GuiMessage(MESSAGE_NEXT_PAGE);
		}
		GameData.Instance.s_SocialListPanel_CurrentPageIndex++;
		// MaxPageIndex is a page count, so the last index is one less. With 3 pages, going from 0
		// to 1 sends a request and waits for the success event, while going from 1 to 2 clamps and
		// redraws locally.
		if (GameData.Instance.s_SocialListPanel_CurrentPageIndex >= GameData.Instance.s_SocialListPanel_MaxPageIndex-1) {
			GameData.Instance.s_SocialListPanel_CurrentPageIndex = GameData.Instance.s_SocialListPanel_MaxPageIndex-1;
			
			HandleOnGetSocietyListSuccess();
		} else {
			NetworkMgr.Instance.LobbyNetMgr.SendNetMessage((int)GlobalProto.CS_Lobby_GSMessage.CS_GetSociatyList);
			//请求读取下一页面
		}
		UpdateBtnStatus();
	}
	
	public void OnBtnClick_Create() 
	{
		if (debugEnable) {
			DEBUG.Input("SocialListPanel.OnBtnClick_Create");		
			DEBUG.GuiMessage(MESSAGE_CREATE);
		}
		UIMgr.GetInstance().GetUIMessageView().Show("您的权限暂时还不能创建社区！\n继续努力噢！");
	}
	
	void OnBtnClick_Close() {
	}
	
	public void OnBtnClick_Lobby() {
		Messenger.Broadcast("MainViewBottomButtonPanel.MessageLobby");
	}
	
	
	void HandleOnGetSocietyListSuccess()
	{
		CompanyListData companyListData = GameData.Instance.CompanyListData;
		
		int maxPage = (companyListData.CompanyList.Count + COMPANY_NUM_PER_PAGE - 1)/COMPANY_NUM_PER_PAGE;
		
		UpdateBtnStatus();

		SocialListPage page = m_ObjPage.GetComponent<SocialListPage>();
		
		// Page 2 covers entries 24 to 35.
		int startIndex = GameData.Instance.s_SocialListPanel_CurrentPageIndex * COMPANY_NUM_PER_PAGE;
		int endIndex = startIndex + COMPANY_NUM_PER_PAGE;
		
		// Every slot is hidden first so a short last page leaves no stale names showing.
		for ( int i = 0; i < COMPANY_NUM_PER_PAGE; i++) {
			GameObject itemObj = page.m_Items[i];
			itemObj.SetActive(false);
		}
		
		for (int i = startIndex; i < companyListData.CompanyList.Count && i < endIndex; i++) {
			// The global index wraps onto a slot: entry 25 uses slot 1.
			GameObject itemObj = page.m_Items[i % COMPANY_NUM_PER_PAGE];
			itemObj.SetActive(true);
			
			SocialListItem item = itemObj.GetComponent<SocialListItem>();
			SocietySimpleInfoItemDef info = companyListData.CompanyList[i];
			// A slot without SocialListItem is still shown, just not relabelled.
			if (item != null) {
				item.name.text = info.SocietyName;
			}
		}
		
		GameData.Instance.s_SocialListPanel_CurrentCompanyIndex = 0;
	}
	
	void UpdateBtnStatus()
	{
		// One page disables both arrows. Otherwise both are enabled, then the previous arrow is
		// disabled on the first page and the next arrow on the last.
		if (GameData.Instance.s_SocialListPanel_MaxPageIndex == 1)
		{
			m_ObjPrePage.GetComponent<UIButton>().isEnabled = false;
			m_ObjNextPage.GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			m_ObjPrePage.GetComponent<UIButton>().isEnabled = true;
			m_ObjNextPage.GetComponent<UIButton>().isEnabled = true;
			if(GameData.Instance.s_SocialListPanel_CurrentPageIndex == 0)
			{
				m_ObjPrePage.GetComponent<UIButton>().isEnabled = false;	
			}
			if(GameData.Instance.s_SocialListPanel_CurrentPageIndex == GameData.Instance.s_SocialListPanel_MaxPageIndex - 1)
			{
				m_ObjNextPage.GetComponent<UIButton>().isEnabled = false;	
			}
		}

	}
	
	public void HandleOnSelectGameObject(GameObject selectedObj)
	{
		//获得对应的面板索引
		SocialListPage page = m_ObjPage.GetComponent<SocialListPage>();
		// If no slot name matches, lineIndex stays 0 and the first slot's company is chosen.
		int lineIndex = 0;
		for (int i = 0; i < page.m_Items.Length; i++) {
			GameObject itemObj = page.m_Items[i];
			if (itemObj.name.Equals(selectedObj.name)) {
				lineIndex = i;
				break;
			}
		}
		// Page 1, slot 3 gives company index 1 * 12 + 3 = 15.
		GameData.Instance.s_SocialListPanel_CurrentCompanyIndex = GameData.Instance.s_SocialListPanel_CurrentPageIndex * COMPANY_NUM_PER_PAGE + lineIndex;
		
		//打开社区详细信息面板
		UILobbyView uiPanel = UIMgr.GetInstance().GetUIPanel((int)BaseUI.PANEL_TYPE.TYPE_LOBBYVIEW) as UILobbyView;
		uiPanel.OpenHomeComInfo(selectedObj.transform.position);
	}
	
}
