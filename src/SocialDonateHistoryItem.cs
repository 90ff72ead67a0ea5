/*
 * Holds the flag, time, nick, donate and succour labels of one history row.
 */
using UnityEngine;

public class SocialDonateHistoryItem : MonoBehaviour {

    public UILabel m_Flag;
    public UILabel m_Time;
    public UILabel m_Nick;
    public UILabel m_Donate;
    public UILabel m_Succour;

}
