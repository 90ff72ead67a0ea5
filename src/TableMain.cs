using UnityEngine;
using Game.Scene;

/// <summary>
/// The table program's start, the first object of its scene. It creates the game data, the
/// systems, the connections and the UI registry before any view asks for them, and loads the
/// profile the lobby saved for the player (user id, token, the room's signup port). It then
/// enters the lobby scene, where ServerSystem opens the signup connection; the game scene follows
/// once the game server has let the player in. Each frame it hands what the connections received
/// to the systems, then updates the systems.
/// </summary>
public class TableMain : MonoBehaviour
{
    void Awake()
    {
        new GameData();
        new SystemMgr();
        new NetworkMgr().LobbyNetMgr = new SignupNetMgr();
        new UIMgr();
        PlayerProfile.Initialize();
        PlayerProfile.Load(PlayerProfile.s_Settings.UserID);
        new SceneManager().EnterScene(ESCENE.LOBBY_SCENE);
    }

    void Update()
    {
        NetworkMgr.Instance.Update();
        SystemMgr.Instance.Update();
    }

    void OnApplicationQuit()
    {
        NetworkMgr.Instance.Close();
    }
}
