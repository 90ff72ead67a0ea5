/*
 * Shows a rotating bulletin line, a welcome line and a version label in the lobby. Update steps
 * through GameData.Instance.LobbyBullData.bullList every two seconds of real time, and the
 * OnGetLobbyBull event shows the current entry as soon as new data arrives. A login-success
 * message rewrites the welcome line around the user's nickname.
 */
using UnityEngine;
using Game.Data;
using Game.GameSystem.SubSystem;
public class MainViewBullPanel : MonoBehaviour
{
    private const float NEXT_BULL_INTERVAL_BY_SECONDS = 2.0f;

    public UILabel m_Content;
    public UILabel m_Welcome;
    public UILabel m_Version;

    /// <summary>
    /// Real-time stamp of the last rotation. Because it starts at 0, the first rotation fires on
    /// the first frame that has bulletins, once the app has run for more than two seconds.
    /// </summary>
    float m_Time = 0.0f;
    int m_BullIndex = 0;
    void Start()
    {
        SystemMgr.Instance.LobbyMainSystem.OnGetLobbyBull += HandleOnGetLobbyBull;
        Messenger.AddListener("LobbyNetMgr:MsgLoginSucess", HandleOnLoginSucess);
        Reset();
    }

    void OnDestroy()
    {
        SystemMgr.Instance.LobbyMainSystem.OnGetLobbyBull -= HandleOnGetLobbyBull;
        Messenger.RemoveListener("LobbyNetMgr:MsgLoginSucess", HandleOnLoginSucess);
    }

    void Update()
    {
        if (GameData.Instance.LobbyBullData.bullList.Count > 0)
        {
            // realtimeSinceStartup ignores Time.timeScale, so rotation continues while game time
            // is paused or scaled.
            if ((Time.realtimeSinceStartup - m_Time) > NEXT_BULL_INTERVAL_BY_SECONDS)
            {
                m_Time = Time.realtimeSinceStartup;

                // Wraps after the last entry: with 3 entries the index runs 1, 2, 0, 1.
                m_BullIndex = (m_BullIndex + 1) % GameData.Instance.LobbyBullData.bullList.Count;
                HandleOnGetLobbyBull();
            }
        }
    }

    public void Reset()
    {
        m_Content.text = string.Empty;
        m_Welcome.text = "欢迎光临星河游戏！";

        m_Version.text = "v1.1.9";

        m_BullIndex = 0;
    }

    private void HandleOnGetLobbyBull()
    {
        LobbyBullData bull = GameData.Instance.LobbyBullData;

        if (bull.bullList.Count > 0)
        {
            // Applies the modulo again because the list may have shrunk since the index was set;
            // with index 4 and a new list of 3 entries, entry 1 is shown.
            m_BullIndex %= bull.bullList.Count;
            UpdateData(bull.bullList[m_BullIndex]);
        }
    }

    /// <summary>
    /// The table's banner: the server's announcement held in BullPanelData.
    /// </summary>
    public void UpdateShow()
    {
        UpdateData(GameData.Instance.BullPanelData.BullContent);
    }

    public void UpdateData(string s)
    {
        m_Content.text = s;
    }

    private void HandleOnLoginSucess()
    {
        Game.Network.Message.RadiusMsg.RadiusUserAuthenResDef userInfo = GameData.Instance.UserAuthenRes;
        m_Welcome.text = "欢迎【" + userInfo.NickName + "】光临星河游戏！";
    }
}
