using UnityEngine;
using Game.Network.Message;

/// <summary>
/// The grand awards list: one row a winner, "nickname content time", from GrandAwardData when the
/// lobby server's list arrives.
/// </summary>
public class MainViewGrandAwardPanel : MonoBehaviour
{
    public GameObject m_ScrollPanel;

    void Start()
    {
        SystemMgr.Instance.LobbyMainSystem.OnGetGrandAward += UpdateShow;
        UpdateShow();
    }

    void OnDestroy()
    {
        SystemMgr.Instance.LobbyMainSystem.OnGetGrandAward -= UpdateShow;
    }

    public void Reset()
    {
        m_ScrollPanel.GetComponent<UIItemClone>().Init(0);
    }

    public void UpdateShow()
    {
        UIItemClone itemClone = m_ScrollPanel.GetComponent<UIItemClone>();
        itemClone.Init(GameData.Instance.GrandAwardData.GrandAwardList.Count);
        for (int i = 0; i < GameData.Instance.GrandAwardData.GrandAwardList.Count; i++)
        {
            LobbyMsg.GrandAwardDef award = GameData.Instance.GrandAwardData.GrandAwardList[i];
            itemClone.GetItem(i).GetComponent<UILabel>().text = award.szNickname + " " + award.szContent + " " + award.szTime;
        }
    }
}
