/*
 * Keeps the lobby welcome label in step with a title string held in GameData. Start sets the
 * default title and subscribes to login-success, show-title, back-to-lobby and game-selection
 * messages, and OnDestroy removes the same listeners. The login and game handlers rewrite the
 * shared string, and Update copies it into the label every frame.
 */
using UnityEngine;
using static Game.Network.Message.RadiusMsg;
using Common;
using Game;

public class MainViewMiscPanel : MonoBehaviour {

    public const string MSG_SHOW_LOBBY_TITLE = "MainViewMiscPanel:MSG_SHOW_LOBBY_TITLE";

    public UILabel m_Version;
    public UILabel m_LabelWelcome;

    public UISprite m_BG_Left_Title;

    // Use this for initialization
    void Start () {
	    m_Version.text = string.Empty;
        GameData.Instance.s_MiscPanel_TitleString = "欢迎光临！请登录！";

        // Because Update reads the shared GameData string, any other code that writes
        // s_MiscPanel_TitleString also changes this label.
        Messenger.AddListener("LobbyNetMgr:MsgLoginSucess", HandleOnLoginSucess);
        Messenger.AddListener(MSG_SHOW_LOBBY_TITLE, HandleOnBackToLobby);
        Messenger.AddListener("MainViewBottomButtonPanel.MessageLobby", HandleOnBackToLobby);
        Messenger<int>.AddListener("MainViewGameAreaPanel.MessageGame", HandleOnSelectGame);
    }

    void OnDestroy() {
        Messenger.RemoveListener("LobbyNetMgr:MsgLoginSucess", HandleOnLoginSucess);
        Messenger.RemoveListener(MSG_SHOW_LOBBY_TITLE, HandleOnBackToLobby);
        Messenger.RemoveListener("MainViewBottomButtonPanel.MessageLobby", HandleOnBackToLobby);
        Messenger<int>.RemoveListener("MainViewGameAreaPanel.MessageGame", HandleOnSelectGame);
    }

    void Update() { 
        m_LabelWelcome.text = GameData.Instance.s_MiscPanel_TitleString;
    }

    public void Reset() {
        HandleOnBackToLobby();
    }

    void HandleOnLoginSucess() {
        RadiusUserAuthenResDef userAuthen = GameData.Instance.UserAuthenRes;

        // The nickname comes from the authentication result stored in GameData after login.
        GameData.Instance.s_MiscPanel_TitleString = userAuthen.NickName + "　欢迎您！";
    }

    void HandleOnSelectGame(int gameIndex) {
        // The index picks a game summary from GameConfig, and TextConstant turns its name into
        // display text.
        GameData.Instance.s_MiscPanel_TitleString = TextConstant.GetGameName(GameConfig.Instance.GetGameSummaryInfoByIndex(gameIndex).name);
    }

    void HandleOnBackToLobby() {
    }
}
