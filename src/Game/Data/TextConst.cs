/*
 * Holds fixed Chinese player-facing messages as string constants, grouped into room-entry errors,
 * login errors, in-game quit notices, server-connection notices and free-coin messages. Most
 * messages put "\n\n" between the problem and the advice, so they display as two separated lines.
 * Some constants are fragments rather than whole messages. ERROR_ID ends with a colon and needs an
 * error number appended. YOUR is a short prefix. GOT_FREE_MONEY_0 and GOT_FREE_MONEY_1 form one
 * sentence only when a remaining count is placed between them. The forced-leave notices are shown
 * by the bet-table notice handler when a round ends.
 */
namespace Game.Data
{

	public class TextConst {
		
		public const string ROOM_FULL = "亲，这个游戏房间满员，\n\n请选择其他游戏房间进入!";
		
		public const string ROOM_NOT_OPEN = "亲，这个游戏房间未开放，\n\n请选择其他游戏房间进入!";
		
		public const string ROOM_TIME_NOT_OPEN = "亲，这个游戏房间未到开放时间，\n\n请选择其他游戏房间进入!";
		
		public const string UNKNOWN_ERROR = "亲，发生未知错误，\n\n请重新登录!";
		
		public const string GAME_MAINTAIN = "亲，这个游戏正在维护中，\n\n请关注公告或咨询客服！!";
		
		public const string ROOM_CLOSED = "亲，这个房间已经关闭，\n\n请选择其他游戏房间进入!";
		
		public const string ROOM_MAINTAIN = "亲，这个房间维护中，\n\n请选择其他游戏房间进入!";
		
		public const string USER_NOT_FOUND = "亲，找不到这个游戏账号，\n\n请重新登陆!";
		
		public const string PASSWD_ERROR = "亲，输入密码错误，\n\n请重新输入!";
		
		public const string ACCOUNT_DISABLE = "亲，这个游戏帐号已被禁用，\n\n如有疑问请联系客服!";
		
		public const string USER_ID_NOT_FOUND = "亲，找不到这个游戏账号，\n\n请重新登陆!";
		
		public const string MULTIPLE_LOGIN = "亲，这个游戏账号已在其他地方登录!";
		
		public const string ALREADY_LOGIN = "亲，这个游戏账号已经存在，\n\n不能重复登录!";
		
		public const string DATABASE_ERROR = "亲，发现游戏异常错误，\n\n请重新登录!";
		
		public const string ERROR_ID = "亲，发现游戏异常错误，\n\n错误编号:";
		
		public const string SERVER_FULL = "亲，这个游戏房间已经满员!";
		
		public const string YOUR = "您的";
		
		/// <summary>
		/// Shown when the round-end notice carries quit code 1, with the player's balance under the
		/// room's entry limit.
		/// </summary>
		public const string LESS_LIMIT = "亲，您低于游戏房间进入限制，\n\n请选择进入其他游戏房间";
		
		/// <summary>
		/// Shown when the round-end notice carries quit code 3.
		/// </summary>
		public const string GAME_WILL_MAINTAIN = "亲，非常抱歉！\n\n现在游戏开始维护，请退出房间！";
		
		/// <summary>
		/// Shown when the round-end notice carries quit code 2.
		/// </summary>
		public const string ROOM_WILL_CLOSE = "亲，非常抱歉！\n\n游戏房间即将关闭，请退出房间！";
		
		/// <summary>
		/// The 100000 in this text matches the FirstMoney threshold at which the round-end handler
		/// shows this message.
		/// </summary>
		public const string MORE_FIRST_MONEY = "亲，您的银币已超过100000，\n\n请在大厅免费领币处兑换成金币！";
		
		public const string END_GAME_CONFIRM = "亲，游戏还没有结束！\n\n您确定要马上退出游戏吗？";
		
		public const string END_GAME_CONFIRM2 = "亲，您确定要退出游戏吗？";
		
		public const string LEVEL_NOT_ENOUGH = "亲，您暂时还不能使用本功能，\n\n继续努力哦！";
		
		public const string MONEY_NOT_ENOUGH = "亲，您的游戏币数不够了，\n\n请前往大厅获取游戏币！";
		
		public const string CONNECT_GROUP_SERVER_FAILED = "系统：连接群发服务器失败!";
		
		public const string GROUP_SERVER_DISCONNECTED = "系统：群发服务器连接已被断开!";
		
		public const string GAME_SERVER_DISCONNECTED = "系统：游戏服务器连接已被断开!";
		
		public const string CONNECT_CENTER_SERVER_FAILED = "系统：连接中心服务器失败!";
		
		public const string CENTER_SERVER_DISCONNECTED = "系统：中心服务器连接已被断开!";
		
		public const string KOS_OTHER_PLAYER_LOGIN = "账号被其他玩家登录";
		
		public const string KOS_ADMIN_KICK = "被管理员踢下线";
		
		public const string GET_FREE_MONEY_TIP = "亲，你现在可以申领30000银币";
		
		public const string GOT_FREE_MONEY_0 = "亲，你已成功领取30000银币，\n\n今天还有";
		
		public const string GOT_FREE_MONEY_1 = "次机会";
		
		public const string GOT_FREE_MONEY_ERROR5 = "亲，你已经领过5次银币了，明天才能再领";
	}
}
