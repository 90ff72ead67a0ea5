/*
 * Holds one set of player preferences with built-in defaults, plus a list of recent accounts that
 * AddUserID keeps unique, newest first and at most ten long.
 */
using UnityEngine;
using System.Collections.Generic;

#region UserIDItem

//账号列表项
public class UserIDItem:System.IComparable
{
	public long time;
	public string account;

	/// <summary>
	/// Orders by descending time, so List.Sort puts the most recent account at index 0; for
	/// example, ticks 500 and 300 sort as 500, 300.
	/// </summary>
	public int CompareTo(object obj)
	{
	    if (this.time > ((UserIDItem)obj).time)
	    {
	        return -1;
	    }
	    else if (this.time < ((UserIDItem)obj).time)
	    {
	        return 1;
	    }
		else
		{
			return 0;
		}
	}

	
}

#endregion

public class Settings  {

	// 账号列表最大条数
	public const int USER_ID_LIST_COUNT = 10;

	//用户名
	public string Username;

	// 声音音量
	public int SoundVolume;

	// 音乐音量
	public int MusicVolume;

	//是否开启声音
	public bool SoundOn;

	//图片质量 2 
	public int Quality;

	//是否保存用户名和密码
	public bool SaveAccount;

	//是否启用代理
	public int ProxyEnable;

	//上次登录账号列表
	public List<UserIDItem> UserIDList = new List<UserIDItem>();
	
	//本次登录账号ID
	public int UserID;
	
	//本次登录账号Token
	public string UserToken;
	
	//本次登录账号服务器IP
	public string SignupIP;
	
	//本次登录账号服务器端口
	public int SignupPort;


	public Settings ()
	{

		this.Username      = string.Empty;
		this.SoundVolume   = 100;
		this.MusicVolume   = 100;
		this.SoundOn       = true;
		this.Quality       = 2;
		this.SaveAccount   = true;
		this.ProxyEnable   = GameConstants.USE_PROXY;
		this.UserID        = 0;
		this.UserToken     = string.Empty;
		this.SignupIP      = string.Empty;
		this.SignupPort    = 8080;
	}

	public void AddUserID(string userID){
		
		//查找是否有账号，有的话，删除，后面进行添加，这样可以刷新时间
		foreach (UserIDItem item in UserIDList) {
			if (item.account.Equals(userID)) {
				UserIDList.Remove (item);				
				break;
			}
		}
		
		// The list is always sorted newest first, so the slot at USER_ID_LIST_COUNT - 1 holds the
		// oldest account. Removing it when full keeps the count at ten: ten entries drop to nine,
		// then the new account makes ten again.
		if (UserIDList.Count >= USER_ID_LIST_COUNT) {
			//账号已满时将最后一个账号换为新账号
			UserIDList.RemoveAt (USER_ID_LIST_COUNT - 1);
		}

		//保持10个账号
		UserIDItem newItem = new UserIDItem ();
		newItem.time = System.DateTime.Now.Ticks;
		newItem.account = userID;
		UserIDList.Add (newItem);
		
		UserIDList.Sort ();
		
	}    
}
