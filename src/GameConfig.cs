/*
 * Loads the lobby's game list and the room list from two JSON text assets under Resources, keeps
 * them in a singleton that survives scene loads, and answers lookups by list position or by id.
 * Awake registers the instance and loads the saved player preferences. Start then parses both
 * files, replacing the empty default objects, and copies each lobby game's open flag into the game
 * area panel. Every lookup scans its list linearly and returns null when nothing matches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameConfig : MonoBehaviour {

	/// <summary>
	/// Set by Awake, and a later GameConfig's Awake overwrites it, so Instance is null until the
	/// first Awake has run.
	/// </summary>
	static private GameConfig instance;

	/// <summary>
	/// ReadGameConfigData replaces this object in Start, so a reference taken from
	/// GetGameConfigInfo before Start keeps pointing at this empty default; the same holds for
	/// m_RoomConfigInfo.
	/// </summary>
	private GameConfigInfo m_GameConfigInfo = new GameConfigInfo();
	private RoomConfigInfo m_RoomConfigInfo = new RoomConfigInfo();

	public GameConfigInfo GetGameConfigInfo(){
		return m_GameConfigInfo;
	}

	public RoomConfigInfo GetRoomConfigInfo() {
		return m_RoomConfigInfo;
	}

	static public GameConfig Instance {
		get {
			return instance;
		}
	}
  
	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
        // Done in Awake so the stored preferences and proxy keys are in place before the Start
        // methods of objects in the same scene read them.
        PlayerProfile.Initialize();
	}
    
	void Start(){		
		// Both files must be parsed before the flag copy below, which indexes the freshly loaded
		// lobby list.
		ReadGameConfigData();
		ReadRoomConfigData();

        //同步游戏显示开关
        if (m_GameConfigInfo.lobby.game.Count > 0 && m_GameConfigInfo.lobby.game.Count <= 4)
        {
            // Lobby entry i drives button slot i, so the file's game order decides the mapping.
            // With three games, slots 0 to 2 are set and any fourth slot keeps its old value. With
            // zero or more than four games nothing is copied.
            for (int i = 0; i < m_GameConfigInfo.lobby.game.Count; i++)
            {
                GameData.Instance.GameAreaPanelData.BtnGamesShow[i] = m_GameConfigInfo.lobby.game[i].ifOpen;
            }
        }
	}


	public GameSummaryInfo GetGameSummaryInfoByIndex(int index){

		// Any index outside the list, negative ones included, gives null rather than an exception.
		if (index >= 0 && index < m_GameConfigInfo.lobby.game.Count) {
			
			return m_GameConfigInfo.lobby.game [index];

		}

		return null;
	}

	public GameSummaryInfo GetGameSummaryInfoByID(int gameID){
		
		// Returns the first match, so when an id is duplicated in the file, every later entry with
		// it is unreachable.
		for (int i = 0; i < m_GameConfigInfo.lobby.game.Count; i++) {

			if (m_GameConfigInfo.lobby.game[i].id == gameID) {
					
				return m_GameConfigInfo.lobby.game [i];
			}			
		}
		
		return null;

	}

	public GameDetailInfo GetGameDetailInfoByGameID(int gameID){

		// Details come from GameConfigInfo.game, a list separate from the lobby summaries, so an
		// id found by one lookup may be missing from the other.
		for (int i = 0; i < m_GameConfigInfo.game.Count; i++)
		{
			if (m_GameConfigInfo.game[i].id == gameID){

				return m_GameConfigInfo.game[i];

			}			
		}

		return null;
	}
	

	public RoomSummaryInfo GetRoomSummaryInfoByID(int gameID, int roomID){

		// The game detail is used without a null check, so gameID must exist in the detail list.
		// Room ids are matched only within that game's rooms.
		GameDetailInfo gameDetailInfo = GetGameDetailInfoByGameID(gameID);

		for (int i = 0; i < gameDetailInfo.room.Count; i++)
		{
			if (gameDetailInfo.room[i].id == roomID){

				return gameDetailInfo.room[i];

			}			
		}
		

		return null;

	}

	public RoomDetailInfo GetRoomDetailInfoByID(int roomID){
		
		// Searches the separate room file, so room ids here are matched across all games, unlike
		// GetRoomSummaryInfoByID.
		for (int i = 0; i < m_RoomConfigInfo.room.Count; i++)
		{
			if (m_RoomConfigInfo.room[i].id == roomID){
				
				return m_RoomConfigInfo.room[i];
				
			}			
		}
		
		
		return null;
		
	}

	private void SaveGameConfigData(){

		// Writes to the same text asset that ReadGameConfigData loads as Data/gameconfig, because
		// Resources paths leave out both the Resources folder and the extension.
		string path = Application.dataPath + "/Resources/Data/gameconfig.txt";

		JsonBase.SerializeToJson<GameConfigInfo>(path, m_GameConfigInfo);
	}

	private void ReadGameConfigData(){

		string path = "Data/gameconfig";

		// The cast assumes the asset at this path is a text asset; its whole text is parsed as one
		// JSON object.
		TextAsset textAsset = (TextAsset)Resources.Load(path);

		m_GameConfigInfo = JsonBase.DeserializeFromJson<GameConfigInfo>(textAsset.text);

	}

	private void SaveRoomConfigData(){
		
		string path = Application.dataPath + "/Resources/Data/roomconfig.txt";
		
		JsonBase.SerializeToJson<RoomConfigInfo>(path, m_RoomConfigInfo);
	}
	
	private void ReadRoomConfigData(){

		string path = "Data/roomconfig";

		TextAsset textAsset = (TextAsset)Resources.Load(path);
		
		m_RoomConfigInfo = JsonBase.DeserializeFromJson<RoomConfigInfo>(textAsset.text);
		
	}

}

#region GameConfigInfo

// 游戏总配置信息
[System.Serializable]
public class GameConfigInfo
{
	/// <summary>
	/// lobby.game is the ordered list behind the lobby buttons; game holds per-game details found
	/// by id, each with its own room summaries.
	/// </summary>
	public LobbyInfo lobby = new LobbyInfo();
	public List<GameDetailInfo> game = new List<GameDetailInfo>();
}

// 大厅
[System.Serializable]
public class LobbyInfo
{
	public string titleImg = null;
	public int titleX = 0;
	public int titleY = 0;
	public List<GameSummaryInfo> game = new List<GameSummaryInfo>();
}

// 游戏摘要
[System.Serializable]
public class GameSummaryInfo
{
    public int id;
    public string name;
    public string bkImg;
    public string btnImg;
    public bool ifOpen;
	public int infoPos = 0;	
}

// 游戏详情
[System.Serializable]
public class GameDetailInfo
{
    public int id;
    public string titleImg;
    public int titleX = 0;
    public int titleY = 0;
    public List<RoomSummaryInfo> room = new List<RoomSummaryInfo>();
}

// 房间摘要
[System.Serializable]
public class RoomSummaryInfo
{
    public int id;
    public string name;
    public string bkImg;
    public string btnImg;
    public bool ifOpen;
	public int infoPos = 0;
	/// <summary>
	/// The connection fields, including the port, are kept as strings, as in the file, and stay
	/// null when the file leaves them out.
	/// </summary>
	public string ip = null;
    public string port = null;
	public int cent_id = 0;
	public int serv_id = 0;
}

#endregion

#region RoomConfigInfo

// 房间总配置信息
[System.Serializable]
public class RoomConfigInfo{
    public List<RoomDetailInfo> room = new List<RoomDetailInfo>();
}

// 房间详情
[System.Serializable]
public class RoomDetailInfo{
    public string clientName;
	public int roomtype_id;
	public string roomName = null;
	public bool compete;
	public int id;
	public string titleSkinName = null;

	public int room_limit_money = 0;
	public int romm_limit_money_type = 0;
	public int room_min_chip = 0;
	public int room_max_chip = 0;
	public int room_table_money = 0;
	public int room_table_money_type = 0;
	public List<RoomDetailAttributesInfo> attributes = new List<RoomDetailAttributesInfo>();
}

// 房间详情属性信息数组
[System.Serializable]
public class RoomDetailAttributesInfo{
    public int type;
    public int value=0;
}

#endregion

public class GameConstants {

	public enum Gender
	{
		eGenderBoy,
		eGenderGirl,
	};

	/// <summary>
	/// PlayerProfile writes this value into the proxy setting on every load and save, and InitProxy
	/// copies PROXY_0 through PROXY_4, in that order, into the preferences Proxy.IP1 through
	/// Proxy.IP5.
	/// </summary>
	public const int USE_PROXY = 0;

    // 使用代理时的IP
    public const string PROXY_0 = "6ab6b26cae25e6207896ff0336af928be521ffadce347ec3acd4ab8ad2af9b1a1ff2";
    public const string PROXY_1 = "3c3bff2f6a73a46da0f58e0a5791617e3299239bb326626b60978ca8de3b663b0fc7";
    public const string PROXY_2 = "3c3bff2f6a73a46da0f58e0a5791617e3299239bb326626b60978ca8de3b663b0fc7";
    public const string PROXY_3 = "e5e9c2ecb1dda140d6cbe4c02c2fc31d2181fa31080c114049a2f626603f561a303b";
    public const string PROXY_4 = "e5e9c2ecb1dda140d6cbe4c02c2fc31d2181fa31080c114049a2f626603f561a303b";
	
    public const string LOBBY_SERVER_IP = "203.0.113.10";

    public const string SIGNUP_SERVER_IP = "9d215dd978cfaff57a26446b12da0d4167d29052b76e155532e2e0769ee1";
	
    public const string HOMEPAGE_URL = "http://www.gameportal.example/";
	
    public const string GAME_DOWNLOAD_URL_SHARK = "";  //下载连接为空
	
    public const string GAME_DOWNLOAD_URL_MARSH = "http://www.gameportal.example/pak/Marsh.pak";
	
    public const string GAME_DOWNLOAD_URL_ANIMAL = "http://www.gameportal.example/pak/Animal.pak";
	
    public const int GAME_ID_SHARK = 41;
	
    public const int GAME_ID_MARSH = 31;
	
    public const int GAME_ID_ANIMAL = 42;
	
    public const string APP_VERSION = "v1.1.9";
	
    public const string NET_VERSION = "v1.0.0.4";

    //供UI使用
    public const float UI_GLOBAL_SCALE = 0.003125f;

	public const string GAME_DOWNLOAD_STYLE = "522";
	
    public const string GAME_UPDATE_STYLE = "521";

	public const string ROOM_IS_CLOSED = "未开放";

    //慈善捐赠冷却时间
    //按文档产品的需求 冷却时间设置为3秒(单位为秒)
    public const float SUCCOUR_DONATE_COOL_DOWN_TIME = 3.0f;

    //兑奖券获得游戏币数量选1中使用到的常量
    public const int  CAN_GET_FREE_MONEY_2ND_MONEY_LIMIT  = 10;                         //2等奖筹码数量不受游戏币限制
                                                                                        //5000时获得金币可选范围在1等奖和2等奖之间
    public const int  CAN_GET_FREE_MONEY_1ST_MONEY_LIMIT  = 5000;                      
    public const int  GET_FREE_MONEY_1ST_MONEY_NUM        = 30000;
    public const int  SHOULD_CHANGE_1ST_MONEY_NUM         = 100000;                     //大于100000提示改绑机器
    
    public const int PASSWORD_MIN_LENGTH = 6;
    
    public const int PASSWORD_MAX_LENGTH = 16;


    //设置相关常量
    public const int GAME_SETTING_QUALITY = 2;                      //游戏质量 2
    public const int GAME_SETTING_MUSIC_VOLUME = 30;              //音乐声音 30
    public const int GAME_SETTING_SFX_VOLUME = 50;              //音效声音 50

    //推广页面
    public const string PROMOTION_URL = "http://www.gameportal.example/spread.htm";

    //充值界面
    public const string RECHARGE_URL = "http://www.gameportal.example/ebank.htm";


    //游戏币添加URLADDRESS
    public const string MONEY_ADD_URL_GIFT = "http://www.gameportal.example/";

    //安全设置URLADDRESS
    //二级密码设置URL
    public const string SECURITY_SET_SECOND_PASSWORD_URL = "http://www.gameportal.example/userinfo.do";
    public const string SECURITY_SET_SECURITY_QUESTION_URL = "http://www.gameportal.example/userinfo.do";
    public const string SECURITY_SET_SECURITY_PHONE_URL = "http://www.gameportal.example/userinfo.do";
    public const string SECURITY_SET_SECURITY_MAIL_URL = "http://www.gameportal.example/userinfo.do";

    //物品兑换
    public const string EXCHANGE_INVENTORY_URL = "http://www.gameportal.example/daoju.htm";

    //连接QQ客服TXURLADDRESS
    public const string CONNECT_TO_QQ_SERVICE_URL = "http://wpa.qq.com/msgrd?v=3&uin=10000&site=qq&menu=yes";

    //注册链接
    public const string REGISTER_URL = "http://www.gameportal.example/account.htm";

	//忘记密码链接
	public const string FORGET_PASSWORD_URL = "http://www.gameportal.example/";
}
