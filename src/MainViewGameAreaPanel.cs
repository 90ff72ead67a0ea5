using UnityEngine;
using Game.Data;

/// <summary>
/// The lobby's game area: the games of the game list, or, once a game is chosen, its rooms, as
/// GameData.Lobby.m_LobbyStatus says. A game shows only while its GameAreaPanelData.BtnGamesShow
/// flag is set; a closed room shows GameConstants.ROOM_IS_CLOSED after its name. A click
/// broadcasts the game's or the room's index in its list.
/// </summary>
public class MainViewGameAreaPanel : MonoBehaviour
{
    public const string MESSAGE_GAME = "MainViewGameAreaPanel.MessageGame";
    public const string MESSAGE_ROOM = "MainViewGameAreaPanel.MessageRoom";

    public UIButton[] BtnGames;
    public UILabel[] LblGames;
    public UIButton[] BtnRooms;
    public UILabel[] LblRooms;

    void Start()
    {
        // The game list is read in GameConfig.Start, which may come after this panel's OnEnable.
        UpdateShow();
    }

    void OnEnable()
    {
        // The lobby view shows this panel without asking it to redraw.
        UpdateShow();
    }

    public void Reset()
    {
        GameData.Instance.Lobby.m_LobbyStatus = GameData.LobbyStatus.LS_SELECT_GAME;
        UpdateShow();
    }

    public void UpdateShow()
    {
        GameData gameData = GameData.Instance;
        bool selectGame = gameData.Lobby.m_LobbyStatus == GameData.LobbyStatus.LS_SELECT_GAME;
        GameDetailInfo gameDetailInfo = GameConfig.Instance.GetGameDetailInfoByGameID(gameData.Lobby.gameID);

        for (int i = 0; i < BtnGames.Length; i++)
        {
            GameSummaryInfo gameSummaryInfo = GameConfig.Instance.GetGameSummaryInfoByIndex(i);
            bool show = selectGame && gameSummaryInfo != null && i < gameData.GameAreaPanelData.BtnGamesShow.Length
                && gameData.GameAreaPanelData.BtnGamesShow[i];
            BtnGames[i].gameObject.SetActive(show);
            LblGames[i].gameObject.SetActive(show);
            if (show)
            {
                LblGames[i].text = TextConstant.GetGameName(gameSummaryInfo.name);
            }
        }

        for (int i = 0; i < BtnRooms.Length; i++)
        {
            bool show = !selectGame && gameDetailInfo != null && i < gameDetailInfo.room.Count;
            BtnRooms[i].gameObject.SetActive(show);
            LblRooms[i].gameObject.SetActive(show);
            if (show)
            {
                LblRooms[i].text = gameDetailInfo.room[i].name + (gameDetailInfo.room[i].ifOpen ? string.Empty : GameConstants.ROOM_IS_CLOSED);
            }
        }
    }

    /// <summary>
    /// sender is the game's button, "BtnGame_2" for the third game of the list.
    /// </summary>
    public void BtnOnClick_Game(GameObject sender)
    {
        Messenger<int>.Broadcast(MESSAGE_GAME, Index(sender));
    }

    /// <summary>
    /// sender is the room's button, "BtnRoom_0" for the chosen game's first room.
    /// </summary>
    public void BtnOnClick_Room(GameObject sender)
    {
        Messenger<int>.Broadcast(MESSAGE_ROOM, Index(sender));
    }

    private static int Index(GameObject sender)
    {
        return int.Parse(sender.name.Substring(sender.name.LastIndexOf('_') + 1));
    }
}
