using UnityEngine;
using Game.Scene;

/// <summary>
/// The lobby program's start, the first object of its scene. It creates the game data, the
/// systems, the connections and the UI registry before any view asks for them, enters the lobby
/// scene, and each frame hands what the connections received to the systems, then updates the
/// systems.
/// </summary>
public class LobbyMain : MonoBehaviour
{
    void Awake()
    {
        new GameData();
        new SystemMgr();
        new NetworkMgr();
        new UIMgr();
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
