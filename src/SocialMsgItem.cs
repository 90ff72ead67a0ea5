/*
 * Holds the content and time labels for one message list row.
 */
using UnityEngine;

public class SocialMsgItem : MonoBehaviour {

    public UILabel m_Content;
    public UILabel m_Time;

}
