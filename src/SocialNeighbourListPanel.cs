/*
 * Fills a scroll list with one row per society member: UpdateShow runs once from Start, sizes the
 * scroll panel to the member count in GameData, then writes each member's UserId into that row's
 * SocialNeibourItem name label.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialNeighbourListPanel : MonoBehaviour {
    public UIItemClone m_ScrollPanel = null;
    
    private List<GameObject> m_MemberObjList = new List<GameObject>();

	bool debugEnable = false;

    void Start()
    {
        UpdateShow();
    }

    public void Reset()
    {

    }

    public void UpdateShow()
    {
		if (debugEnable)
		{
        	DEBUG.Gui("SocialHomePlayerInfoPanel.UpdateShow");
		}
        var memberInfo = GameData.Instance.SocietyMemberListData;
        m_ScrollPanel.Init(memberInfo.memberList.Count);

        for (int i = 0; i < memberInfo.memberList.Count; i++)
        {
            GameObject itemObj = m_ScrollPanel.GetItem(i);
            var item = itemObj.GetComponent<SocialNeibourItem>();
            // Concatenating with string.Empty turns UserId into its text form; a null UserId gives
            // an empty label.
            item.name.text = string.Empty + memberInfo.memberList[i].UserId;

            
        }
    }
}
