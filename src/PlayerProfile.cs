/*
 * Stores the shared Settings object in Unity's PlayerPrefs under fixed keys and restores it at
 * start-up. Initialize, called from GameConfig.Awake, first rewrites the proxy keys. It then loads
 * the profile if the version key exists, or on a first run saves the defaults to create it. Load
 * copies only the keys that exist and leaves defaults for the rest. Save writes every field,
 * refreshes the proxy keys and flushes once.
 */
using UnityEngine;

//This class will store the player's preferences
//Load these setting when the game starts
public class PlayerProfile : MonoBehaviour {
	
    /// <summary>
    /// Sentinel meaning no per-user key prefix; the parameterless Load and Save pass it.
    /// </summary>
    const int  DEFAULT_USERID = int.MaxValue;

	//用户名
	const string KEY_Username		 = "Username";
	// 声音音量
	const string KEY_SoundVolume     = "SoundVolume";
	// 音乐音量
	const string KEY_MusicVolume	 = "MusicVolume";
	//是否开启声音
	const string KEY_SoundOn		 = "SoundOn";
	//图片质量 
	const string KEY_Quality		 = "Quality";
	//是否保存用户名和密码
	const string KEY_SaveAccount	 = "SaveAccount";
	//是否启用代理
	const string KEY_ProxyEnable	 = "ProxyEnable";
	// 账号列表
	const string KEY_USERID_LIST     = "UserIDList";
	//本次登录账号ID
	const string KEY_UserID			 = "UserID";
	//本次登录账号Token
	const string KEY_UserToken		 = "UserToken";
	//本次登录账号服务器IP
	const string KEY_SignupIP		 = "SignupIP";
	//本次登录账号服务器端口
	const string KEY_SignupPort		 = "SignupPort";
	
	/// <summary>
	/// The presence of this key marks an earlier save. Its value is read into m_ProfileVersion and
	/// written back by Save, so it stays 0 unless a different value was stored.
	/// </summary>
	public const string KEY_SYS_PROFILE_VERSION = "KEY_PROFILE_VERSION_1";

    //profile版本
    public static int m_ProfileVersion = 0;

    // 保存数据元素
    public static Settings s_Settings = new Settings();

    public static void Initialize()
    {
		InitProxy ();
		
        if (PlayerPrefs.HasKey(KEY_SYS_PROFILE_VERSION))
        {
            Load();            
        }
        else
        {
            Save();            
        }

    }
    /// <summary>
    /// Deleting the version key as well means the next Initialize takes the first-run path and
    /// saves defaults.
    /// </summary>
    public static void Clear()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }
	
	/// <summary>
	/// Runs on every Initialize and every Save, so the stored proxy flag and the five Proxy.IP keys
	/// always match the constants, whatever was stored before.
	/// </summary>
	public static void InitProxy(){
		s_Settings.ProxyEnable = GameConstants.USE_PROXY;
		
		PlayerPrefs.SetInt(KEY_ProxyEnable, s_Settings.ProxyEnable);
		
		string[] proxyIPs = new string[5]{GameConstants.PROXY_0,
			GameConstants.PROXY_1,
			GameConstants.PROXY_2,
			GameConstants.PROXY_3,
			GameConstants.PROXY_4};
		
		for (int i=0; i<5; i++) {
			
			PlayerPrefs.SetString("Proxy.IP"+(i+1), proxyIPs[i]);
			
		}
		
		PlayerPrefs.Save();
		
	}

    // 加载最近保存的数据元素
    public static void Load()
    {        
        Load(DEFAULT_USERID);
    }
    
    // 保存本次修改的数据元素
    public static void Save()
    {
        Save(DEFAULT_USERID);
    }
	

    public static void Load(int userID)
    {
        if (PlayerPrefs.HasKey(KEY_SYS_PROFILE_VERSION))
        {
            m_ProfileVersion = PlayerPrefs.GetInt(KEY_SYS_PROFILE_VERSION);
        }

        if (PlayerPrefs.HasKey(KEY_Username))
        {
            s_Settings.Username = PlayerPrefs.GetString(KEY_Username);
        }
        if (PlayerPrefs.HasKey(KEY_SoundVolume))
        {
            s_Settings.SoundVolume = PlayerPrefs.GetInt(KEY_SoundVolume);
        }
        if (PlayerPrefs.HasKey(KEY_MusicVolume))
        {
            s_Settings.MusicVolume = PlayerPrefs.GetInt(KEY_MusicVolume);
        }
        if (PlayerPrefs.HasKey(KEY_SoundOn))
        {
            // Booleans are stored as 1 or 0, and any other stored number loads as false.
            s_Settings.SoundOn = PlayerPrefs.GetInt(KEY_SoundOn) == 1;
        }
        if (PlayerPrefs.HasKey(KEY_Quality))
        {
            s_Settings.Quality = PlayerPrefs.GetInt(KEY_Quality);
        }
        if (PlayerPrefs.HasKey(KEY_SaveAccount))
        {
            s_Settings.SaveAccount = PlayerPrefs.GetInt(KEY_SaveAccount) == 1;
        }

		s_Settings.ProxyEnable = GameConstants.USE_PROXY;
		
        // Walks from slot 9 down to slot 0, so slot 0 is added last, gets the newest tick count
        // and sorts to the front, which keeps the saved order: slots 0 and 1 holding A and B
        // reload as A, B. Accounts already in the list are moved, not duplicated.
        for (int i = (Settings.USER_ID_LIST_COUNT - 1); i >= 0; i--)
        {
            if (PlayerPrefs.HasKey(KEY_USERID_LIST + "_" + i))
            {
                string account = PlayerPrefs.GetString(KEY_USERID_LIST + "_" + i);
                s_Settings.AddUserID(account);
            }
        }

        string keyPrefix;
        
        // For user 1234 the keys become 1234_SignupIP and 1234_SignupPort, while UserID and
        // UserToken always use the unprefixed keys.
        if (userID == DEFAULT_USERID)
        {
            keyPrefix = string.Empty;
        }
        else
        {            
            keyPrefix = userID + "_";
        }
                
        if (PlayerPrefs.HasKey(KEY_UserID))
        {
            s_Settings.UserID = PlayerPrefs.GetInt(KEY_UserID);
        }
                
        if (PlayerPrefs.HasKey(KEY_UserToken))
        {
            s_Settings.UserToken = PlayerPrefs.GetString(KEY_UserToken);
        }
        
        if (PlayerPrefs.HasKey(keyPrefix + KEY_SignupIP))
        {
            s_Settings.SignupIP = PlayerPrefs.GetString(keyPrefix + KEY_SignupIP);
        }
        if (PlayerPrefs.HasKey(keyPrefix + KEY_SignupPort))
        {
            s_Settings.SignupPort = PlayerPrefs.GetInt(keyPrefix + KEY_SignupPort);
        }
    }

    public static void Save(int userID)
    {
        PlayerPrefs.SetInt(KEY_SYS_PROFILE_VERSION, m_ProfileVersion);
        
        PlayerPrefs.SetString(KEY_Username, s_Settings.Username);
        PlayerPrefs.SetInt(KEY_SoundVolume, s_Settings.SoundVolume);
        PlayerPrefs.SetInt(KEY_MusicVolume, s_Settings.MusicVolume);
        PlayerPrefs.SetInt(KEY_SoundOn, s_Settings.SoundOn ? 1 : 0);
        PlayerPrefs.SetInt(KEY_Quality, s_Settings.Quality);
        PlayerPrefs.SetInt(KEY_SaveAccount, s_Settings.SaveAccount ? 1 : 0);
        
		// Proxy
        PlayerPrefs.SetInt(KEY_ProxyEnable, GameConstants.USE_PROXY);
        
        // Only slots below the current list length are written, and slot i gets the i-th newest
        // account.
        for (int i = 0; i < Settings.USER_ID_LIST_COUNT; i++)
        {
            if (i < s_Settings.UserIDList.Count)
            {
                PlayerPrefs.SetString(KEY_USERID_LIST + "_" + i, s_Settings.UserIDList[i].account);
            }
        }
        string keyPrefix;
        
        if (userID == DEFAULT_USERID)
        {
            keyPrefix = string.Empty;
        }
        else
        {            
            keyPrefix = userID + "_";
        }
        
        PlayerPrefs.SetInt(KEY_UserID, s_Settings.UserID);
        PlayerPrefs.SetString(KEY_UserToken, s_Settings.UserToken);
        PlayerPrefs.SetString(keyPrefix + KEY_SignupIP, s_Settings.SignupIP);
        PlayerPrefs.SetInt(keyPrefix + KEY_SignupPort, s_Settings.SignupPort);

		// The proxy keys are rewritten before the single flush below, so one PlayerPrefs.Save
		// stores everything.
		InitProxy ();
		
        PlayerPrefs.Save();
    }
}
