/*
 * Holds the label references for one row of the society application list.
 */
using UnityEngine;

public class SocialApplyItem : MonoBehaviour {

    public UILabel m_MsgID;
    public UILabel m_PlayerAccount;
    public UILabel m_PlayerNick;
    public UILabel m_BtnJoinTex;
    public UILabel m_BtnRemoveTex;
}
