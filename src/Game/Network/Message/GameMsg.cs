/*
 * Defines the game-server wire protocol: byte message-type codes, sbyte result and reason codes,
 * and one class per message whose sequential field order, fixed string sizes and fixed array sizes
 * set its binary form for interop marshaling. Most classes begin with a GlobalMsg.MsgHeadDef
 * header that their constructor creates, and every fixed array is allocated at its declared
 * length. Classes holding fixed-length strings expose NormalizeMarshaledString, which passes each
 * of those strings through StringUtil. Four classes carry no header and act as payload blocks; one
 * of them, BullInfoDef, is nested inside BullServerBullNoticeDef.
 */
using System;
using System.Runtime.InteropServices;
using Common;

namespace Game.Network.Message
{
	/// <summary>
	/// Acts only as a container for constants and nested message types; it holds no instance data.
	/// </summary>
	public class GameMsg
	{
		/// <summary>
		/// Game type codes for MsgHeadDef.MsgType; this block runs from 160 to 186 with 175 and 176
		/// unassigned, and the betting block below runs from 16 to 38, so neither block reaches the
		/// connection codes 252 to 255 in GlobalMsg.
		/// </summary>
		public const byte AUTHEN_REQ_MSG =                  160;
		public const byte AUTHEN_RES_MSG =                  161;
		public const byte AGAIN_LOGIN_RES_MSG =             162;
		public const byte AGAIN_LOGIN_OTHER_NOTICE_MSG =    163;
		public const byte SITDOWN_REQ_MSG =                 164;
		public const byte SITDOWN_RES_MSG =                 165;
		public const byte TABLE_PLAYER_JOIN_MSG =           166;
		public const byte TABLE_PLAYER_LEAVE_MSG =          167;
		public const byte READY_REQ_MSG =                   168;
		public const byte READY_NOTICE_MSG =                169;
		public const byte TABLE_CHAT_INFO_MSG =             170;
		public const byte TABLE_PLAYER_DELAY_KICK_MSG =     171;
		public const byte EXTRA_USER_INFO_RES_MSG =         172;
		public const byte ENERGY_AWARD_NOTICE_MSG =         173;
		public const byte CLIENT_NET_ERROR_MSG =            174;
		public const byte KICK_OUT_SERVER_MSG =             177;        // 提出服务器
		public const byte CLIENT_GET_ACHIEVEMENT_INFO =     178;
		public const byte CLIENT_ACHIEVEMENT_INFO_RES =     179;
		public const byte ESCAPE_REQ_MSG =                  180;
		public const byte ESCAPE_RES_MSG =                  181;
		public const byte MONEY_NOT_ENOUGH_NOTICE =         182;
		public const byte SERVER_STATUS_NOTICE =            183;
		public const byte LOTTERY_BRING_NOTICE_MSG =        184;
		public const byte CHECK_MAC_USERID_REQ =	        185;
		public const byte CHECK_MAC_USERID_RES =	        186;
		/// <summary>
		/// Betting-round codes use a separate low range in which 22, 23 and 26 to 31 are
		/// unassigned.
		/// </summary>
		public const byte PLAYER_BET_REQ_MSG =              16;
		public const byte PLAYER_BET_NOTICE_MSG =           17;
		public const byte BET_TABLE_INFO_NOTICE_MSG =       18;
		public const byte GAME_RESULT_NOTICE_MSG =          19;
		public const byte PLAYER_SINGLE_INFO_MSG =          20;
		public const byte TABLE_HISTORY_INFO_MSG =          21;
		public const byte CON_OR_CANCEL_BET_REQ =           24;
		public const byte CON_OR_CANCEL_BET_RES =           25;
		public const byte RT_SHOW_OVER_REQ_MSG =            32;
		public const byte LEAVE_GAME_REQ =                  33;
		public const byte LEAVE_GAME_RES =                  34;
		public const byte DIAL_SHOW_OVER_REQ =              35;
		public const byte JEWEL_INFO_NOTICE =               36;
		public const byte UP_DOWN_SCORE_REQ =               37;
		public const byte UP_DOWN_SCORE_RES =               38;
		public const int BULL_SERVER_BULL_NOTICE =          81;  // 公告消息


		/// <summary>
		/// Result codes are sbyte and grouped by prefix; several groups reuse the same small values
		/// (1 appears in five of them), so a code has meaning only within the group of the message
		/// it arrives in.
		/// </summary>
		public const sbyte ARD_SERVER_CLOSE_ERROR =         51;
		public const sbyte ARD_SERVER_FULL_ERROR =          52;
		public const sbyte ARD_SERVER_MAINTAIN_ERROR =      53;
		public const sbyte ARD_COMPETE_AUTHEN_ERROR =       61;
		public const sbyte ARD_COMPETE_SIGNUP_ERROR =       62;
		
		public const sbyte RUAR_CAN_NOT_FIND_USER_NAME =    1;
		public const sbyte RUAR_PASSWORD_ERROR =            2;
		public const sbyte RUAR_ACCOUNT_DISABLE =           3;
		public const sbyte RUAR_CAN_NOT_FIND_USER_ID =      4;
		public const sbyte RUAR_TOKEN_ERROR =               5;
		public const sbyte RUAR_ALREADY_IN_GAME =           6;
		public const sbyte RUAR_DB_ERROR1 =                 7;
		public const sbyte RUAR_MAINTAIN_STATUS =           8;
		public const sbyte RUAR_LOBBY_VERSION_ERROR =       9;
		
		/// <summary>
		/// SRD and SDR share one numbering from 1 to 3 despite their different prefixes, and the
		/// TPL group starts again at 1.
		/// </summary>
		public const sbyte SRD_USER_STATE_ERROR =           1;
		public const sbyte SDR_NO_FIND_TABLE =              2;
		public const sbyte SDR_TABLE_ALREADY_USING =        3;
		public const sbyte TPL_QUIT_PROGRAME =              1;
		public const sbyte TPL_READY_LEAVE_FOR_CHANGE =     2;
		public const sbyte TPL_GAME_DISCONNECT =            3;
		public const sbyte TPL_GAME_LEAVE =                 4;
		
		public const sbyte KOS_OTHER_PLAYER_LOGIN =         1;
		public const sbyte KOS_ADMIN_KICK =	                2;
		
		/// <summary>
		/// Values for ConOrCancelReqDef.ReqType: continue places last round's stakes again; cancel
		/// takes back the stake of area CancleIndex, or of every area when it is -1.
		/// </summary>
		public const sbyte COC_CONTINUE =                   1;
		public const sbyte COC_CANCEL =                     2;
		
		/// <summary>
		/// Default sequential packing puts the 8-byte header at 0, UserId at 8, the 20-byte token
		/// buffer at 12 to 31 and LoginType at 32, for 36 bytes after padding to int alignment;
		/// reordering or retyping any field changes the layout the peer reads.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class AuthenReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int UserId;
			/// <summary>
			/// ByValTStr reserves a fixed SizeConst buffer that includes the terminating null, so
			/// at most 19 characters of the token survive marshaling and longer values are cut off.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)] 
			public string UserToken;
			public sbyte LoginType;
			
			/// <summary>
			/// Setting the header and token here means a new instance never holds null in either
			/// field.
			/// </summary>
			public AuthenReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				UserToken = string.Empty;
			}
			
			/// <summary>
			/// Passes the token through StringUtil.NormalizeMarshaledString; any ByValTStr field
			/// added to this class needs the same call here.
			/// </summary>
			public void NormalizeMarshaledString()
			{
				UserToken = StringUtil.NormalizeMarshaledString(UserToken);
			}
		};
		/// <summary>
		/// Three padding bytes follow the sbyte Error at 8, so PlayServerId lands at 12,
		/// PlaySignupServerId at 16 and the 20-byte name at 20, for 40 bytes in all; the sender
		/// must pad in the same way.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class AuthenResDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte Error;
			public int PlayServerId;
			public int PlaySignupServerId;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)] 
			public string PlayServerName;
			
			public AuthenResDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				PlayServerName = string.Empty;
			}
			
			public void NormalizeMarshaledString()
			{
				PlayServerName = StringUtil.NormalizeMarshaledString(PlayServerName);
			}
		};
		/// <summary>
		/// The two trailing sbytes end at byte 14, and the int TableNum forces 4-byte alignment, so
		/// the marshaled size is 16.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class AgainLoginResDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int TableNum;
			public sbyte TableNumExtra;
			public sbyte PlayerNum;
			
			public AgainLoginResDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class AgainLoginOtherNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int UserId;
			
			public AgainLoginOtherNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// BindUserId follows the sbyte TableNumExtra, so three padding bytes put it at 16 and make
		/// the whole request 20 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class SitDownReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int TableNum;
			public sbyte TableNumExtra;
			public int BindUserId;
			
			public SitDownReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class SitDownResDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte Error;
			public int TableNum;
			public sbyte TableNumExtra;
			public sbyte PlayerNum;
			
			public SitDownResDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// Consists of the header alone, 8 bytes, so the type code carries the whole message.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class TablePlayerJoinDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			
			public TablePlayerJoinDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class TablePlayerLeaveDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int UserId;
			public sbyte LeaveType;
			
			public TablePlayerLeaveDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class ReadyReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			
			public ReadyReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class ReadyNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int UserId;
			
			public ReadyNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class TableChatInfoDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int UserId;
			public int ChatId;
			
			public TableChatInfoDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class TablePlayerDelayKickDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int UserId;
			public int LockInfo;
			public int DelayTime;
			
			public TablePlayerDelayKickDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class ExtraUserInfoResDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int EnergyValue;
			public int TaskPoint;
			public int JbkPoint;
			
			public ExtraUserInfoResDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// Five 4-byte fields follow the header, which makes 28 bytes; DressTm is the only unsigned
		/// one.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class EnergyAwardNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int YbNum;
			public int FirstMoney;
			public int SecondMoney;
			public int DressId;
			public uint DressTm;
			
			public EnergyAwardNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// At 8 header bytes, 256 string bytes and eight ints, this is 296 bytes, the largest class
		/// in this file.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class ClientNetErrorDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] 
			public string ErrorInfo;
			/// <summary>
			/// The constructor allocates exactly eight elements so the array matches the declared
			/// length the marshaler expects for ByValArray fields.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] 
			public int[] ErrorCode;
			
			public ClientNetErrorDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				ErrorInfo = string.Empty;
				ErrorCode = new int[8];
			}
			
			public void NormalizeMarshaledString()
			{
				ErrorInfo = StringUtil.NormalizeMarshaledString(ErrorInfo);
			}
		};
		/// <summary>
		/// Type at 8, padding, then KickUserId at 12 give 16 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class KickOutServerDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte Type;
			public int KickUserId;
			
			public KickOutServerDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class EscapeReqMsgDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte EscapeReason;
			
			public EscapeReqMsgDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class EscapeResMsgDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte EscapeReason;
			
			public EscapeResMsgDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class MoneyNotEnoughNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int Reserved;
			
			public MoneyNotEnoughNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class ServerStatusNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int ServerStatus;
			
			public ServerStatusNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class LotteryBringClientDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int Type;
			public int LotteryOne;
			
			public LotteryBringClientDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// The MAC text buffer is 32 bytes, which leaves room for 31 characters plus the null.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class CheckMacUseridReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] 
			public string Mac;
			
			public CheckMacUseridReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				Mac = string.Empty;
			}
			
			public void NormalizeMarshaledString()
			{
				Mac = StringUtil.NormalizeMarshaledString(Mac);
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class CheckMacUseridResDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int Result;
			
			public CheckMacUseridResDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class PlayerBetReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int BetIndex;
			public int BetNum;
			
			public PlayerBetReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// The three sbytes occupy 8 to 10, one padding byte moves BetIndex to 12, and BetNum at 16
		/// ends the message at 20 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class PlayerBetNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte Error;
			public sbyte GameStatus;
			public sbyte TimeCount;
			public int BetIndex;
			public int BetNum;
			
			public PlayerBetNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// After the three sbytes at 8 to 10, one padding byte aligns BetMoney to 12; its twelve
		/// ints fill 12 to 59 and TreasureBowl sits at 60, for 64 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class BetTableInfoNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte WithExtraInfo;
			public sbyte GameStatus;
			public sbyte TimeCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] 
			public int[] BetMoney;
			public int TreasureBowl;
			
			public BetTableInfoNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				BetMoney = new int[12];
			}
		};
		/// <summary>
		/// Has no header, so it is a block marshaled apart from any message head; after HelpUserNum
		/// the fields pack byte-tight: the dials at 4, 9 and 14, NeedQuit at 19, AnimalIndex at 20,
		/// GameNum from 21 to 40 and CurPrizeTable from 41 to 52, padded to 56.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class StartGameInfoDef
		{
			public int HelpUserNum;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] 
			public sbyte[] Dial0;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] 
			public sbyte[] Dial1;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] 
			public sbyte[] Dial2;
			public sbyte NeedQuit;
			public sbyte AnimalIndex;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)] 
			public string GameNum;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] 
			public sbyte[] CurPrizeTable;
			
			public StartGameInfoDef()
			{
				Dial0 = new sbyte[5];
				Dial1 = new sbyte[5];
				Dial2 = new sbyte[5];
				GameNum = string.Empty;
				CurPrizeTable = new sbyte[12];
			}
			
			/// <summary>
			/// GameNum is the only string in this block, so it is the only field normalized.
			/// </summary>
			public void NormalizeMarshaledString()
			{
				GameNum = StringUtil.NormalizeMarshaledString(GameNum);
			}
		};
		/// <summary>
		/// Result and TurnGap are two 10-slot arrays packed from 9 and 19; ResultShowTime needs
		/// 2-byte alignment, so one padding byte puts it at 30 and the message at 32 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class GameResultNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte PrizeCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] 
			public sbyte[] Result;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] 
			public byte[] TurnGap;
			public ushort ResultShowTime;
			
			public GameResultNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				Result = new sbyte[10];
				TurnGap = new byte[10];
			}
		};
		/// <summary>
		/// UserName (16) and NickName (32) fill 12 to 59; after SexType and VipType at 72 and 73,
		/// two padding bytes put ExpValue at 76, and BgLinePrizeTable spans 116 to 131 before
		/// FiveJokerPrize at 132, for 136 bytes in total.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class PlayerSingleInfoDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int UserId;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] 
			public string UserName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] 
			public string NickName;
			public int FirstMoney;
			public int SecondMoney;
			public int ThirdMoney;
			public sbyte SexType;
			public sbyte VipType;
			public int ExpValue;
			public int RoomType;
			public int RoomMoneyType;
			public int UpChangeMoney;
			public int UpChangeScore;
			public int DownChangeMoney;
			public int DownChangeScore;
			public int PlayerScore;
			public int TreasureBowl;
			public int TreasureBowlEnable;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] 
			public int[] BgLinePrizeTable;
			public int FiveJokerPrize;
			
			public PlayerSingleInfoDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				UserName = string.Empty;
				NickName = string.Empty;
				BgLinePrizeTable = new int[4];
			}
			
			/// <summary>
			/// Both fixed-length names go through the same normalization, and any string field
			/// added later needs its own line here.
			/// </summary>
			public void NormalizeMarshaledString()
			{
				UserName = StringUtil.NormalizeMarshaledString(UserName);
				NickName = StringUtil.NormalizeMarshaledString(NickName);
			}
		};
		/// <summary>
		/// LastResult spans 8 to 17, with AgainLogin and PlayMoneyType at 18 and 19; the alignment
		/// is only 2, so the size stays 20 with no padding.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class TableHistoryInfoDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] 
			public sbyte[] LastResult;
			public sbyte AgainLogin;
			public sbyte PlayMoneyType;
			
			public TableHistoryInfoDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				LastResult = new sbyte[10];
			}
		};
		/// <summary>
		/// A header-less block of two 12-int arrays, 96 bytes; both arrays are allocated at full
		/// length because ByValArray marshaling expects exactly SizeConst elements.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class AgainLoginGameInfoDef
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] 
			public int[] BetMoney;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] 
			public int[] LastBetMoney;
			
			public AgainLoginGameInfoDef()
			{
				BetMoney = new int[12];
				LastBetMoney = new int[12];
			}
		};
		/// <summary>
		/// ReqType sits at 8 and, after three padding bytes, the signed CancleIndex sits at 12,
		/// which makes 16 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class ConOrCancelReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte ReqType;
			public int CancleIndex;
			
			public ConOrCancelReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// Error and ReqType take bytes 8 and 9, two padding bytes follow, and CancleIndex at 12
		/// brings the size to 16, the same as the request.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class ConOrCancelResDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte Error;
			public sbyte ReqType;
			public int CancleIndex;
			
			public ConOrCancelResDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class RtShowOverReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte ReqType;
			
			public RtShowOverReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class LeaveGameReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public sbyte LeaveType;
			
			public LeaveGameReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class LeaveGameResDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int NowGameMoney;
			public int NowExpValue;
			
			public LeaveGameResDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class DialShowOverReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int GetDialNum;
			
			public DialShowOverReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class JewelInfoNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public uint Jewels;
			
			public JewelInfoNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class UpDownScoreReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int OperType;
			public int MoneyType;
			
			public UpDownScoreReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// Error is an int here rather than an sbyte, so it occupies four bytes at offset 8, and
		/// the following ints sit at 12, 16 and 20.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class UpDownScoreResDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int Error;
			public int MoneyType;
			public int AddMoney;
			public int AddScore;
			
			public UpDownScoreResDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		/// <summary>
		/// The nested BullInfoDef aligns to 4 and starts right after the 8-byte header, giving 224
		/// bytes; this class has no NormalizeMarshaledString of its own, so Content is normalized
		/// only through BullInfo.NormalizeMarshaledString.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class BullServerBullNoticeDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public GameMsg.BullInfoDef BullInfo;
			
			public BullServerBullNoticeDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				BullInfo = new GameMsg.BullInfoDef();
			}
		};
		/// <summary>
		/// Header-less body: Type at 0, the 200-byte Content at 1 to 200, three padding bytes, then
		/// GameId, ServerId and RoomMoneyType at 204, 208 and 212, for 216 bytes in all.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class BullInfoDef
		{
			public sbyte Type;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200)] 
			public string Content;
			public int GameId;
			public int ServerId;
			public int RoomMoneyType;
			
			public BullInfoDef()
			{
				Content = string.Empty;
			}
			
			public void NormalizeMarshaledString()
			{
				Content = StringUtil.NormalizeMarshaledString(Content);
			}
		};
		/// <summary>
		/// Holds only strings, so the three buffers pack with no padding to 32 + 64 + 20 = 116
		/// bytes, and each buffer holds one character fewer than its size because of the null
		/// terminator.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class GrandAwardDef
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] 
			public string szNickname;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] 
			public string szContent;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)] 
			public string szTime;
			
			public GrandAwardDef()
			{
				szNickname = string.Empty;
				szContent = string.Empty;
				szTime = string.Empty;
			}
			
			public void NormalizeMarshaledString()
			{
				szNickname = StringUtil.NormalizeMarshaledString(szNickname);
				szContent = StringUtil.NormalizeMarshaledString(szContent);
				szTime = StringUtil.NormalizeMarshaledString(szTime);
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class GetGrandAwardReqDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int iType;
			
			public GetGrandAwardReqDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
		[StructLayout(LayoutKind.Sequential)]
		public class GetGrandAwardResDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int iType;
			public int iNum;
			
			public GetGrandAwardResDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		};
	};
}
