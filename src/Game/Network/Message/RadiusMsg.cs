/*
 * Defines the byte ids, login result codes and fixed-layout payload classes for the radius request
 * and reply messages. Each payload class uses sequential layout, so marshaling reads or writes its
 * fields in declaration order, and ByValTStr strings sit inline in fixed-size buffers. Most
 * message classes start with a GlobalMsg.MsgHeadDef that the constructor creates. Classes with
 * string fields usually offer NormalizeMarshaledString, which passes each listed string through
 * StringUtil and stores the result back. ToString turns an id byte into a log label, and SkipLog
 * reports whether logging is skipped for an id.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using Common;

namespace Game.Network.Message
{
	public class RadiusMsg
	{
		/// <summary>
		/// Request ids and their replies mostly take consecutive values, with the reply one above
		/// the request (1 and 2, 6 and 7, 10 and 11). Some ids, such as RADIUS_ITEM_INFO,
		/// RADIUS_ADD_SPREAD_POINT and RADIUS_AWARD_ENERGY, have no reply constant here. All ids
		/// are bytes, so each fits 0 to 255 and ToString prints it as two hex digits.
		/// </summary>
		public const byte RADIUS_USER_AUTHEN = 1;

		public const byte RADIUS_USER_AUTHEN_RES = 2;

		public const byte RADIUS_ITEM_INFO = 5;

		public const byte RADIUS_UPDATE_ITEM_MONEY_INFO = 6;

		public const byte RADIUS_UPDATE_ITEM_MONEY_RES = 7;

		public const byte RADIUS_ADD_SPREAD_POINT = 8;

		public const byte RADIUS_AWARD_ENERGY = 9;

		public const byte RADIUS_CHANGE_PASSWORD = 10;

		public const byte RADIUS_CHANGE_PASSWORD_RES = 11;

		/// <summary>
		/// Sets (empty OldPasswd) or changes the second password, RadiusSetPasswdReqDef; the reply
		/// is RadiusSetPasswdResDef.
		/// </summary>
		public const byte RADIUS_SET_PASSWD_REQ = 133;

		public const byte RADIUS_SET_PASSWD_RES = 134;

		public const byte RADIUS_CREATE_ROLE = 160;

		public const byte RADIUS_CREATE_ROLE_RES = 161;

		public const byte RADIUS_EXCHANGE_MONEY = 162;

		public const byte RADIUS_EXCHANGE_MONEY_RES = 163;

		public const byte RADIUS_DRESS_STORE = 164;

		public const byte RADIUS_DRESS_STORE_RES = 165;

		public const byte RADIUS_DRESS_CHANGE = 166;

		public const byte RADIUS_DRESS_CHANGE_RES = 167;

		public const byte RADIUS_ADD_DRESS_MSG = 168;

		public const byte RADIUS_USER_SHOPPING = 170;

		public const byte RADIUS_USER_SHOPPING_RES = 171;

		public const byte RADIUS_USER_REFRESH_MONEY = 172;

		public const byte RADIUS_USER_REFRESH_MONEY_RES = 173;

		public const byte RADIUS_GET_SPREAD_INFO = 174;

		public const byte RADIUS_GET_SPREAD_INFO_RES = 175;

		public const byte RADIUS_PLAYER_DISCONNECT_MSG = 176;

		public const byte RADIUS_PLAYER_QUIT_MSG = 177;

		public const byte RADIUS_GAME_ACCOUNT_REQ = 178;

		public const byte RADIUS_CHANGE_SEXY_TYPE = 179;

		public const byte RADIUS_CHANGE_SEXY_TYPE_RES = 180;

		public const byte RADIUS_UPDATE_TASK_POINT = 181;

		public const byte RADIUS_USER_INFO_B_REQ = 188;

		public const byte RADIUS_USER_INFO_B_RES = 189;

		public const byte RADIUS_USER_B_UPDATE = 190;

		public const byte RADIUS_LOBBY_EXTRA_INFO_RES = 191;

		public const byte RADIUS_LOGIN_GET_SIGNUP_INFO = 192;

		public const byte RADIUS_LOGIN_GET_SIGNUP_INFO_RES = 193;

		public const byte RADIUS_ACCOUNT_EXCHANGE_MONEY = 194;

		public const byte RADIUS_SPREADER_INDEX_CHECK_REQ = 206;

		public const byte RADIUS_SPREADER_INDEX_CHECK_RES = 207;

		public const byte RADIUS_CHANGE_MONEY_REQ = 215;

		public const byte RADIUS_CHANGE_MONEY_RES = 216;

		public const byte RADIUS_USE_GIFT_BAG_REQ = 217;

		public const byte RADIUS_USE_GIFT_BAG_RES = 218;

		public const byte RADIUS_ADD_FIRST_MONEY_REQ = 219;

		public const byte RADIUS_ADD_FIRST_MONEY_RES = 220;

		public const byte RADIUS_FIRST_TO_SECOND_MONEY_REQ = 221;

		public const byte RADIUS_FIRST_TO_SECOND_MONEY_RES = 222;

		public const byte RADIUS_QUERY_FREE_MONEY_REQ = 223;

		public const byte RADIUS_QUERY_FREE_MONEY_RES = 224;

		/// <summary>
		/// Login result codes are sbyte, the same type as the Error field of
		/// RadiusUserAuthenResDef, so the two compare without a cast. The codes shown run from 1 to
		/// 10.
		/// </summary>
		public const sbyte RUAR_CAN_NOT_FIND_USER_NAME = 1;

		public const sbyte RUAR_PASSWORD_ERROR = 2;

		public const sbyte RUAR_ACCOUNT_DISABLE = 3;

		public const sbyte RUAR_CAN_NOT_FIND_USER_ID = 4;

		public const sbyte RUAR_TOKEN_ERROR = 5;

		public const sbyte RUAR_ALREADY_IN_GAME = 6;

		public const sbyte RUAR_DB_ERROR1 = 7;

		public const sbyte RUAR_MAINTAIN_STATUS = 8;

		public const sbyte RUAR_LOBBY_VERSION_ERROR = 9;

		public const sbyte RUAR_USER_FORBIDDED = 10;

		/// <summary>
		/// Builds a log label from the id: "0x", then the value as two upper-case hex digits, a
		/// space, then the qualified constant name. Example: 133 gives "0x85
		/// RadiusMsg.RADIUS_SET_PASSWD_REQ", and 216 gives "0xD8
		/// RadiusMsg.RADIUS_CHANGE_MONEY_RES". An id added above needs its own case here, or it
		/// gets the default label.
		/// </summary>
		public static string ToString(byte id)
		{
			string result;
			// The case labels are the constants themselves, so two constants with the same value
			// would fail to compile here. A new id must therefore keep a distinct value.
			switch (id)
			{
			case RADIUS_USER_AUTHEN:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USER_AUTHEN";
				break;
			case RADIUS_USER_AUTHEN_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USER_AUTHEN_RES";
				break;
			case RADIUS_ITEM_INFO:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_ITEM_INFO";
				break;
			case RADIUS_UPDATE_ITEM_MONEY_INFO:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_UPDATE_ITEM_MONEY_INFO";
				break;
			case RADIUS_UPDATE_ITEM_MONEY_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_UPDATE_ITEM_MONEY_RES";
				break;
			case RADIUS_ADD_SPREAD_POINT:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_ADD_SPREAD_POINT";
				break;
			case RADIUS_AWARD_ENERGY:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_AWARD_ENERGY";
				break;
			case RADIUS_CHANGE_PASSWORD:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_CHANGE_PASSWORD";
				break;
			case RADIUS_CHANGE_PASSWORD_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_CHANGE_PASSWORD_RES";
				break;
			case RADIUS_SET_PASSWD_REQ:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_SET_PASSWD_REQ";
				break;
			case RADIUS_SET_PASSWD_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_SET_PASSWD_RES";
				break;
			case RADIUS_CREATE_ROLE:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_CREATE_ROLE";
				break;
			case RADIUS_CREATE_ROLE_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_CREATE_ROLE_RES";
				break;
			case RADIUS_EXCHANGE_MONEY:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_EXCHANGE_MONEY";
				break;
			case RADIUS_EXCHANGE_MONEY_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_EXCHANGE_MONEY_RES";
				break;
			case RADIUS_DRESS_STORE:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_DRESS_STORE";
				break;
			case RADIUS_DRESS_STORE_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_DRESS_STORE_RES";
				break;
			case RADIUS_DRESS_CHANGE:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_DRESS_CHANGE";
				break;
			case RADIUS_DRESS_CHANGE_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_DRESS_CHANGE_RES";
				break;
			case RADIUS_ADD_DRESS_MSG:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_ADD_DRESS_MSG";
				break;
			case RADIUS_USER_SHOPPING:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USER_SHOPPING";
				break;
			case RADIUS_USER_SHOPPING_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USER_SHOPPING_RES";
				break;
			case RADIUS_USER_REFRESH_MONEY:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USER_REFRESH_MONEY";
				break;
			case RADIUS_USER_REFRESH_MONEY_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USER_REFRESH_MONEY_RES";
				break;
			case RADIUS_GET_SPREAD_INFO:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_GET_SPREAD_INFO";
				break;
			case RADIUS_GET_SPREAD_INFO_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_GET_SPREAD_INFO_RES";
				break;
			case RADIUS_PLAYER_DISCONNECT_MSG:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_PLAYER_DISCONNECT_MSG";
				break;
			case RADIUS_PLAYER_QUIT_MSG:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_PLAYER_QUIT_MSG";
				break;
			case RADIUS_GAME_ACCOUNT_REQ:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_GAME_ACCOUNT_REQ";
				break;
			case RADIUS_CHANGE_SEXY_TYPE:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_CHANGE_SEXY_TYPE";
				break;
			case RADIUS_CHANGE_SEXY_TYPE_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_CHANGE_SEXY_TYPE_RES";
				break;
			case RADIUS_UPDATE_TASK_POINT:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_UPDATE_TASK_POINT";
				break;
			case RADIUS_USER_INFO_B_REQ:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USER_INFO_B_REQ";
				break;
			case RADIUS_USER_INFO_B_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USER_INFO_B_RES";
				break;
			case RADIUS_USER_B_UPDATE:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USER_B_UPDATE";
				break;
			case RADIUS_LOBBY_EXTRA_INFO_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_LOBBY_EXTRA_INFO_RES";
				break;
			case RADIUS_LOGIN_GET_SIGNUP_INFO:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_LOGIN_GET_SIGNUP_INFO";
				break;
			case RADIUS_LOGIN_GET_SIGNUP_INFO_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_LOGIN_GET_SIGNUP_INFO_RES";
				break;
			case RADIUS_ACCOUNT_EXCHANGE_MONEY:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_ACCOUNT_EXCHANGE_MONEY";
				break;
			case RADIUS_SPREADER_INDEX_CHECK_REQ:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_SPREADER_INDEX_CHECK_REQ";
				break;
			case RADIUS_SPREADER_INDEX_CHECK_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_SPREADER_INDEX_CHECK_RES";
				break;
			case RADIUS_CHANGE_MONEY_REQ:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_CHANGE_MONEY_REQ";
				break;
			case RADIUS_CHANGE_MONEY_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_CHANGE_MONEY_RES";
				break;
			case RADIUS_USE_GIFT_BAG_REQ:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USE_GIFT_BAG_REQ";
				break;
			case RADIUS_USE_GIFT_BAG_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_USE_GIFT_BAG_RES";
				break;
			case RADIUS_ADD_FIRST_MONEY_REQ:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_ADD_FIRST_MONEY_REQ";
				break;
			case RADIUS_ADD_FIRST_MONEY_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_ADD_FIRST_MONEY_RES";
				break;
			case RADIUS_FIRST_TO_SECOND_MONEY_REQ:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_FIRST_TO_SECOND_MONEY_REQ";
				break;
			case RADIUS_FIRST_TO_SECOND_MONEY_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_FIRST_TO_SECOND_MONEY_RES";
				break;
			case RADIUS_QUERY_FREE_MONEY_REQ:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_QUERY_FREE_MONEY_REQ";
				break;
			case RADIUS_QUERY_FREE_MONEY_RES:
				result = "0x" + id.ToString("X2") + " RadiusMsg.RADIUS_QUERY_FREE_MONEY_RES";
				break;
			// Any byte without a case, such as 3 or 255, still gets its hex prefix ("0x03",
			// "0xFF") followed by fixed unknown-id text. Every input byte therefore yields a
			// string.
			default:
				result = "0x" + id.ToString("X2") + " Unkown Message ID";
				break;
			}
			return result;
		}

		/// <summary>
		/// Returns false for every id, so a caller that checks it before logging logs every
		/// message.
		/// </summary>
		public static bool SkipLog(byte id)
		{
			return false;
		}

		/// <summary>
		/// Login request payload. Sequential layout fixes each field's offset by its position, so
		/// moving, adding or retyping any field changes the marshaled layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUserAuthenDef
		{
			/// <summary>
			/// Creates the header and sets all six strings to empty, so a new instance has no null
			/// members before its fields are filled or it is marshaled.
			/// </summary>
			public RadiusUserAuthenDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserName = string.Empty;
				this.Password = string.Empty;
				this.Ip = string.Empty;
				this.UserToken = string.Empty;
				this.ServerName = string.Empty;
				this.Mac = string.Empty;
			}

			/// <summary>
			/// Reassigns all six string fields from StringUtil.NormalizeMarshaledString. The
			/// numeric fields are left untouched.
			/// </summary>
			public void NormalizeMarshaledString()
			{
				this.UserName = StringUtil.NormalizeMarshaledString(this.UserName);
				this.Password = StringUtil.NormalizeMarshaledString(this.Password);
				this.Ip = StringUtil.NormalizeMarshaledString(this.Ip);
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
				this.ServerName = StringUtil.NormalizeMarshaledString(this.ServerName);
				this.Mac = StringUtil.NormalizeMarshaledString(this.Mac);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			/// <summary>
			/// ByValTStr with SizeConst 16 stores the name inline in a 16-char buffer, which is 16
			/// bytes under the default Ansi char set. The marshaler keeps at most 15 chars plus a
			/// terminating null, so a 20-char name comes through as its first 15.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string UserName;

			/// <summary>
			/// A 40-char buffer keeps at most 39 chars. RadiusChangePasswordDef uses the same
			/// width, while RadiusSetPasswdReqDef uses 33.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
			public string Password;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string Ip;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			public int GameId;

			public int ServerId;

			public int SignupServerId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string ServerName;

			/// <summary>
			/// A single byte. The Mac buffer after it has byte alignment, so no padding is inserted
			/// between them.
			/// </summary>
			public sbyte LoginType;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string Mac;
		}

		/// <summary>
		/// Login reply payload, the largest class here. It packs account, currency, dress, buff,
		/// statistics and flag fields into one fixed layout. Nothing but position identifies a
		/// field, so its order must match the sender's exactly.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUserAuthenResDef
		{
			public RadiusUserAuthenResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserName = string.Empty;
				this.NickName = string.Empty;
				this.UserToken = string.Empty;
				this.PlayServerName = string.Empty;
				this.LastGameNum = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserName = StringUtil.NormalizeMarshaledString(this.UserName);
				this.NickName = StringUtil.NormalizeMarshaledString(this.NickName);
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
				this.PlayServerName = StringUtil.NormalizeMarshaledString(this.PlayServerName);
				this.LastGameNum = StringUtil.NormalizeMarshaledString(this.LastGameNum);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			/// <summary>
			/// One byte of the same sbyte type as the RUAR_ codes. It is followed directly by
			/// UserName's char buffer.
			/// </summary>
			public sbyte Error;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string UserName;

			/// <summary>
			/// This int follows 17 bytes of one-byte data (Error plus the 16-char name). Default
			/// packing aligns ints to four bytes, so padding is inserted before it. Retyping Error
			/// would shift this offset and every field after it.
			/// </summary>
			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			public int TitleNameID;

			/// <summary>
			/// SexType and VipType together take two bytes after the aligned TitleNameID. GoldYuan
			/// then needs a four-byte offset, so two padding bytes follow VipType.
			/// </summary>
			public byte SexType;

			public sbyte VipType;

			public int GoldYuan;

			public int FirstMoney;

			public int SecondMoney;

			public int YbNum;

			public int GcMoney;

			public int EnergyValue;

			public int ExpValue;

			/// <summary>
			/// Eight dress slot ids, each matched by name with a uint in the Tm group below:
			/// FaceDressID with FaceDressTm, through to SkinDressID with SkinDressTm. The ids come
			/// as one block and the Tm values as another, in the same slot order.
			/// </summary>
			public int FaceDressID;

			public int HeadDressID;

			public int BodyDressID;

			public int TrousersDressID;

			public int ShoesDressID;

			public int JewelryDressID;

			public int SuitDressID;

			public int SkinDressID;

			public uint Now;

			public uint FaceDressTm;

			public uint HeadDressTm;

			public uint BodyDressTm;

			public uint TrousersDressTm;

			public uint ShoesDressTm;

			public uint JewelryDressTm;

			public uint SuitDressTm;

			public uint SkinDressTm;

			public int AchievementPoint;

			public int CompeteControlValue;

			public int PlayServerID;

			public int PlaySignupServerID;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string PlayServerName;

			public int BuffA0;

			public int BuffA1;

			public int BuffA2;

			public int BuffB0;

			public int BuffB1;

			public int BuffB2;

			public int OldYBNum;

			public int PayContributionValue;

			/// <summary>
			/// Four numbered hand dress ids, followed by four numbered uint Tm fields in the same
			/// order. This is the same id and Tm arrangement as the slots above.
			/// </summary>
			public int MjHandDressId1;

			public int MjHandDressId2;

			public int MjHandDressId3;

			public int MjHandDressId4;

			public uint MjHandDressTm1;

			public uint MjHandDressTm2;

			public uint MjHandDressTm3;

			public uint MjHandDressTm4;

			/// <summary>
			/// LastGameNum is a 20-char string buffer, not an int, which is why
			/// NormalizeMarshaledString handles it along with the other strings.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string LastGameNum;

			public int TotalGameNum;

			public int WinGameNum;

			public int LoseGameNum;

			public int TaskPoint;

			public int TotalInFullNum;

			public int BkMoney;

			public int Ticket;

			public int SocietyFreeze;

			public int GiftBag;

			/// <summary>
			/// Five one-byte fields run from SetSecondPasswordPC to SpreaderIndex, starting after
			/// the aligned GiftBag. They end one byte past a four-byte boundary, so three padding
			/// bytes come before SpreaderId.
			/// </summary>
			public byte SetSecondPasswordPC;

			public byte SetQuesion;

			public byte SetMobile;

			public byte SetEmail;

			public byte SpreaderIndex;

			public int SpreaderId;
		}

		/// <summary>
		/// Password change request. The old and new passwords use equal 40-char buffers, so each
		/// keeps at most 39 chars after marshaling.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusChangePasswordDef
		{
			public RadiusChangePasswordDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.OldPassword = string.Empty;
				this.NewPassword = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.OldPassword = StringUtil.NormalizeMarshaledString(this.OldPassword);
				this.NewPassword = StringUtil.NormalizeMarshaledString(this.NewPassword);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
			public string OldPassword;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
			public string NewPassword;
		}

		/// <summary>
		/// Error here is a four-byte int, unlike the one-byte sbyte Error of the login reply.
		/// Readers must use the width declared in each class.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusChangePasswordResDef
		{
			public RadiusChangePasswordResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int Error;
		}

		/// <summary>
		/// Role creation request. SexType is one byte placed after an aligned run of ints and char
		/// buffers (16+40+32+20 = 108 chars), so three padding bytes sit before FaceDressId.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusCreateRoleDef
		{
			public RadiusCreateRoleDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserName = string.Empty;
				this.Password = string.Empty;
				this.NickName = string.Empty;
				this.UserToken = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserName = StringUtil.NormalizeMarshaledString(this.UserName);
				this.Password = StringUtil.NormalizeMarshaledString(this.Password);
				this.NickName = StringUtil.NormalizeMarshaledString(this.NickName);
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string UserName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
			public string Password;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			public byte SexType;

			public int FaceDressId;

			public int SkinDressId;
		}

		/// <summary>
		/// Reply with a one-byte sbyte Error after UserId. The marshaled size is rounded up to the
		/// int alignment, which adds trailing padding.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusCreateRoleResDef
		{
			public RadiusCreateRoleResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public sbyte Error;
		}

		/// <summary>
		/// Seventeen int fields with no header, strings or constructor, so the marshaled size is 68
		/// bytes and every field starts at zero. RadiusPlayerDisconnectDef holds one of these as
		/// DisAccInfo.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class PlayerDisAccInfoDef
		{
			public int AccountResultOrder;

			public int AccountWinYB;

			public int AccountWinFirstMoney;

			public int AccountWinSecondMoney;

			public int AccountSignupMoney;

			public int AccountExpValue;

			public int AccountOnlineTime;

			public int AccountBuffA0;

			public int AccountBuffA1;

			public int AccountBuffA2;

			public int AccountBuffB0;

			public int AccountBuffB1;

			public int AccountBuffB2;

			public int AccountControlValue;

			public int AccountAchievementPoint;

			public int AccountPayContributionValue;

			public int AccountTableUseMoney;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class RadiusPlayerDisconnectDef
		{
			/// <summary>
			/// Creates both nested objects, so a new message has a header and a DisAccInfo whose
			/// counters are all zero.
			/// </summary>
			public RadiusPlayerDisconnectDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.DisAccInfo = new RadiusMsg.PlayerDisAccInfoDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int GameId;

			public int ServerId;

			public RadiusMsg.PlayerDisAccInfoDef DisAccInfo;
		}

		/// <summary>
		/// Sex type change request. The one-byte SexyType comes last, after the 20-char token.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusChangeSexyTypeDef
		{
			public RadiusChangeSexyTypeDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserToken = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			public sbyte SexyType;
		}

		/// <summary>
		/// SexyType and Error are adjacent sbyte fields. Their declaration order is the only thing
		/// that decides which byte is which.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusChangeSexyTypeResDef
		{
			public RadiusChangeSexyTypeResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public sbyte SexyType;

			public sbyte Error;
		}

		/// <summary>
		/// Four int buff values with no header and no constructor. The class is 16 bytes and all
		/// fields default to zero.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class AccountFlagDef
		{
			public int BuffA0;

			public int BuffA1;

			public int BuffA2;

			public int BuffB0;
		}

		/// <summary>
		/// One item record made of id, count and status: three ints, 12 bytes, with no header.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class ItemInfoDef
		{
			public int ItemId;

			public int ItemNum;

			public int ItemStatus;
		}

		/// <summary>
		/// ItemInfoNum is only a count. The class holds no array, so any ItemInfoDef records are
		/// not part of this layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusItemInfoDef
		{
			public RadiusItemInfoDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int ItemInfoNum;
		}

		/// <summary>
		/// Money update request. UpdateItemInfoNum and UpdateDressInfoNum are plain counts, and no
		/// item or dress records are held in this class.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUpdateItemMoneyInfoDef
		{
			public RadiusUpdateItemMoneyInfoDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserToken = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			public int FirstMoney;

			public int SecondMoney;

			public int YbNum;

			public int UpdateItemInfoNum;

			public int UpdateDressInfoNum;
		}

		/// <summary>
		/// Reply carrying UserId and a one-byte Error.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUpdateItemMoneyResDef
		{
			public RadiusUpdateItemMoneyResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public sbyte Error;
		}

		/// <summary>
		/// Shopping request. DescribeInfo is the widest buffer in the class, 400 chars, keeping at
		/// most 399. BeforeMoney and BeforeSecMoney are separate fields from FirstMoney and
		/// SecondMoney, and nothing in the class links or checks them.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUserShoppingDef
		{
			public RadiusUserShoppingDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserName = string.Empty;
				this.NickName = string.Empty;
				this.UserToken = string.Empty;
				this.DescribeInfo = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserName = StringUtil.NormalizeMarshaledString(this.UserName);
				this.NickName = StringUtil.NormalizeMarshaledString(this.NickName);
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
				this.DescribeInfo = StringUtil.NormalizeMarshaledString(this.DescribeInfo);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string UserName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 400)]
			public string DescribeInfo;

			public int FirstMoney;

			public int SecondMoney;

			public int BeforeMoney;

			public int BeforeSecMoney;

			public int UpdateItemInfoNum;

			public int UpdateDressInfoNum;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUserShoppingResDef
		{
			public RadiusUserShoppingResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public sbyte Error;
		}

		/// <summary>
		/// Exchange request. It has Before fields for money, second money, Yb, task point and
		/// power, while GcMoney has no Before counterpart. BeforePower comes ahead of Power, the
		/// reverse of the other pairs.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusExchangeMoneyDef
		{
			public RadiusExchangeMoneyDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserName = string.Empty;
				this.NickName = string.Empty;
				this.UserToken = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserName = StringUtil.NormalizeMarshaledString(this.UserName);
				this.NickName = StringUtil.NormalizeMarshaledString(this.NickName);
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string UserName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			public int GcMoney;

			public int YbNum;

			public int FirstMoney;

			public int SecondMoney;

			public int BeforeMoney;

			public int BeforeSecMoney;

			public int BeforeYb;

			public int TaskPoint;

			public int BeforeTaskPoint;

			public int BeforePower;

			public int Power;
		}

		/// <summary>
		/// Reply carrying UserId and a one-byte Error.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusExchangeMoneyResDef
		{
			public RadiusExchangeMoneyResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public sbyte Error;
		}

		/// <summary>
		/// Unlike most requests here, UserToken comes before UserId, so the token's 20 chars start
		/// right after the header.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusDressStoreDef
		{
			public RadiusDressStoreDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserToken = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			public int UserId;
		}

		/// <summary>
		/// A dress id with its uint Tm value, 8 bytes. RadiusAddDressDef and RadiusAwardEnergyDef
		/// hold one of these as AddDressInfo.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class DressInfoDef
		{
			public int DressId;

			public uint DressTm;
		}

		/// <summary>
		/// DressNum is a count only, and the class holds no DressInfoDef array.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusDressStoreResDef
		{
			public RadiusDressStoreResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int DressNum;
		}

		/// <summary>
		/// Dress change request. It sends eight slot ids as a block, then the eight Tm values in
		/// the same slot order, then four hand ids and four hand Tm values. A slot's id and its Tm
		/// are therefore not adjacent in the layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusDressChangeDef
		{
			public RadiusDressChangeDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserToken = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			public int FaceDressId;

			public int HeadDressId;

			public int BodyDressId;

			public int TrousersDressId;

			public int ShoesDressId;

			public int JewelryDressId;

			public int SuitDressId;

			public int SkinDressId;

			public uint FaceDressTm;

			public uint HeadDressTm;

			public uint BodyDressTm;

			public uint TrousersDressTm;

			public uint ShoesDressTm;

			public uint JewelryDressTm;

			public uint SuitDressTm;

			public uint SkinDressTm;

			public int MjHandDressId1;

			public int MjHandDressId2;

			public int MjHandDressId3;

			public int MjHandDressId4;

			public uint MjHandDressTm1;

			public uint MjHandDressTm2;

			public uint MjHandDressTm3;

			public uint MjHandDressTm4;
		}

		/// <summary>
		/// Reply carrying UserId and a one-byte Error.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusDressChangeResDef
		{
			public RadiusDressChangeResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public sbyte Error;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class RadiusAddDressDef
		{
			/// <summary>
			/// Creates the nested AddDressInfo, so a new message starts with dress id 0 and Tm 0
			/// rather than a null member.
			/// </summary>
			public RadiusAddDressDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.AddDressInfo = new RadiusMsg.DressInfoDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public RadiusMsg.DressInfoDef AddDressInfo;
		}

		/// <summary>
		/// Quit message holding only the header, UserId and a 20-char token.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusPlayerQuitDef
		{
			public RadiusPlayerQuitDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserToken = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;
		}

		/// <summary>
		/// Request carrying only the header and UserId.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUserRefreshMoneyDef
		{
			public RadiusUserRefreshMoneyDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;
		}

		/// <summary>
		/// Reply with two money values and PowerPoint for the user.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUserRefreshMoneyResDef
		{
			public RadiusUserRefreshMoneyResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int FirstMoney;

			public int SecondMoney;

			public int PowerPoint;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class RadiusGetSpreadInfoDef
		{
			public RadiusGetSpreadInfoDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;
		}

		/// <summary>
		/// Spread info reply. RegDate is unsigned, and the two 16-char name buffers come last,
		/// after all the numeric fields.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusGetSpreadInfoResDef
		{
			public RadiusGetSpreadInfoResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserName = string.Empty;
				this.SUserName = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserName = StringUtil.NormalizeMarshaledString(this.UserName);
				this.SUserName = StringUtil.NormalizeMarshaledString(this.SUserName);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int SpreadCount;

			public int SpreadPoint;

			public int CurTaskPoint;

			public int SUserID;

			public uint RegDate;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string UserName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string SUserName;
		}

		/// <summary>
		/// SUserID and SpreadPoint follow UserId. The class has no strings and so no
		/// NormalizeMarshaledString.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusAddSpreadPointDef
		{
			public RadiusAddSpreadPointDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int SUserID;

			public int SpreadPoint;
		}

		/// <summary>
		/// Energy award message with user and nick name but no token. The constructor also builds
		/// AddDressInfo, so the nested dress record is never null on a new instance.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusAwardEnergyDef
		{
			public RadiusAwardEnergyDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserName = string.Empty;
				this.NickName = string.Empty;
				this.AddDressInfo = new RadiusMsg.DressInfoDef();
			}

			public void NormalizeMarshaledString()
			{
				this.UserName = StringUtil.NormalizeMarshaledString(this.UserName);
				this.NickName = StringUtil.NormalizeMarshaledString(this.NickName);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string UserName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			public int GameID;

			public int YbNum;

			public int FirstMoney;

			public int SecondMoney;

			public int BeforeYb;

			public int BeforeMoney;

			public int BeforeSecMoney;

			public RadiusMsg.DressInfoDef AddDressInfo;
		}

		/// <summary>
		/// Per-game difference values (the Dif fields) with a single 20-char string between them,
		/// and no header. RadiusGameAccountReqDef holds one as GameAccount. The constructor sets
		/// only the string, since the ints default to zero.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusAccountNodeDef
		{
			public RadiusAccountNodeDef()
			{
				this.RDLastGameNum = string.Empty;
			}

			/// <summary>
			/// Normalizes this node's only string. RadiusGameAccountReqDef.NormalizeMarshaledString
			/// handles just UserName and NickName, so GameAccount's string changes only when this
			/// method is called on it directly.
			/// </summary>
			public void NormalizeMarshaledString()
			{
				this.RDLastGameNum = StringUtil.NormalizeMarshaledString(this.RDLastGameNum);
			}

			public int RDGameCountDif;

			public int RDWinCountDif;

			public int RDLoseCountDif;

			public int RDFirstMoneyDif;

			public int RDYBDif;

			public int RDSecondMoneyDif;

			public int RDExpValueDif;

			public int RDOnlineTimeDif;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string RDLastGameNum;

			public int RDBuffA0Dif;

			public int RDBuffA1Dif;

			public int RDBuffA2Dif;

			public int RDBuffB0Dif;

			public int RDBuffB1Dif;

			public int RDBuffB2Dif;

			public int RDPayContributionValueDif;

			public int RDJBKPointDif;
		}

		/// <summary>
		/// Game account request. The two rate ints sit before the nested GameAccount node, so the
		/// node's fields follow the names and rates in the layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusGameAccountReqDef
		{
			public RadiusGameAccountReqDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserName = string.Empty;
				this.NickName = string.Empty;
				this.GameAccount = new RadiusMsg.RadiusAccountNodeDef();
			}

			public void NormalizeMarshaledString()
			{
				this.UserName = StringUtil.NormalizeMarshaledString(this.UserName);
				this.NickName = StringUtil.NormalizeMarshaledString(this.NickName);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int GameID;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string UserName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			public int RDSendMoneyRate;

			public int RDRecvMoneyRate;

			public RadiusMsg.RadiusAccountNodeDef GameAccount;
		}

		/// <summary>
		/// TaskPoint, then seven numbered flags, then seven numbered uint Tm values, for 15
		/// four-byte fields and 60 bytes. There is no header or constructor.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusGameTaskInfoDef
		{
			public int TaskPoint;

			public int TaskFlag1;

			public int TaskFlag2;

			public int TaskFlag3;

			public int TaskFlag4;

			public int TaskFlag5;

			public int TaskFlag6;

			public int TaskFlag7;

			public uint TaskTm1;

			public uint TaskTm2;

			public uint TaskTm3;

			public uint TaskTm4;

			public uint TaskTm5;

			public uint TaskTm6;

			public uint TaskTm7;
		}

		/// <summary>
		/// Task point request. PointGot is the last field, following the 32-char nick name buffer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusTaskPointGotReqDef
		{
			public RadiusTaskPointGotReqDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserName = string.Empty;
				this.NickName = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.UserName = StringUtil.NormalizeMarshaledString(this.UserName);
				this.NickName = StringUtil.NormalizeMarshaledString(this.NickName);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string UserName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			public int PointGot;
		}

		/// <summary>
		/// Groups of win, lose and table amounts for Total, Day and an unprefixed set, with
		/// ControlMoney first. The Total and Day groups each end in a uint flag, and Flag1 and
		/// Flag2 close the record. That makes 14 four-byte fields, 56 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUserInfoBNodeDef
		{
			public int ControlMoney;

			public int TotalWinAmount;

			public int TotalLoseAmount;

			public int TotalTableAmount;

			public uint TotalTMFlag;

			public int DayWinAmount;

			public int DayLoseAmount;

			public int DayTableAmount;

			public uint DayTMFlag;

			public int WinAmount;

			public int LoseAmount;

			public int TableAmount;

			public uint Flag1;

			public uint Flag2;
		}

		/// <summary>
		/// Money change request holding Change, Begin and End values for both GoldYuan and money.
		/// The class has no NormalizeMarshaledString, so its three strings stay exactly as
		/// marshaled. UserToken comes last, after the numeric fields.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusChangeMoneyReqDef
		{
			public RadiusChangeMoneyReqDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.NickName = string.Empty;
				this.PlayServerName = string.Empty;
				this.UserToken = string.Empty;
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			public int ServerId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string PlayServerName;

			public int ChangeGoldYuan;

			public int BeginGoldYuan;

			public int EndGoldYuan;

			public int ChangeMoney;

			public int BeginMoney;

			public int EndMoney;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;
		}

		/// <summary>
		/// Error is declared before UserId here, the reverse of RadiusChangePasswordResDef. The
		/// field order has to be followed per class.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusChangeMoneyResDef
		{
			public RadiusChangeMoneyResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int Error;

			public int UserId;

			public int SecondMoney;
		}

		/// <summary>
		/// Second password request using 33-char buffers, so each password keeps at most 32 chars.
		/// This is narrower than the 40-char buffers in RadiusChangePasswordDef.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusSetPasswdReqDef
		{
			public RadiusSetPasswdReqDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserToken = string.Empty;
				this.OldPasswd = string.Empty;
				this.Passwd = string.Empty;
			}

			public void NormalizeMarshaledString()
			{
				this.OldPasswd = StringUtil.NormalizeMarshaledString(this.OldPasswd);
				this.Passwd = StringUtil.NormalizeMarshaledString(this.Passwd);
				this.UserToken = StringUtil.NormalizeMarshaledString(this.UserToken);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
			public string OldPasswd;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
			public string Passwd;
		}

		/// <summary>
		/// Reply whose Error is a four-byte int.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusSetPasswdResDef
		{
			public RadiusSetPasswdResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int Error;
		}

		/// <summary>
		/// Its id, RADIUS_LOBBY_EXTRA_INFO_RES, has no request constant in this class. All of its
		/// fields are ints.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusLobbyExtraInfoResDef
		{
			public RadiusLobbyExtraInfoResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int JBKPointAdd;

			public int Gold2MDFlag;

			public int ExtraBuffA0;
		}

		/// <summary>
		/// Carries YbNum and SecondMoney for a user. There are no strings and no reply class here.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusAccountExchangeMoneyDef
		{
			public RadiusAccountExchangeMoneyDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int YbNum;

			public int SecondMoney;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class RadiusSpreaderIndexCheckReqDef
		{
			/// <summary>
			/// Unlike most classes here, the constructor leaves MsgHeadInfo null, so the header
			/// must be assigned before it is read.
			/// </summary>
			public RadiusSpreaderIndexCheckReqDef()
			{
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class RadiusSpreaderIndexCheckResDef
		{
			/// <summary>
			/// The constructor is empty here too, so MsgHeadInfo stays null until it is assigned.
			/// </summary>
			public RadiusSpreaderIndexCheckResDef()
			{
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int AddGiftBag;
		}

		/// <summary>
		/// This class and the ones after it have sequential layout too, like the classes above.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUseGiftBagReqDef
		{
			/// <summary>
			/// Creates the header and sets both strings to empty.
			/// </summary>
			public RadiusUseGiftBagReqDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.NickName = string.Empty;
				this.UserToken = string.Empty;
			}

			/// <summary>
			/// Normalizes NickName only. UserToken keeps whatever value the marshaler produced.
			/// </summary>
			public void NormalizeMarshaledString()
			{
				this.NickName = StringUtil.NormalizeMarshaledString(this.NickName);
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			/// <summary>
			/// The Begin values come between NickName and UserToken, so the token is the last
			/// field.
			/// </summary>
			public int BeginGiftBag;

			public int BeginSecondMoney;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;
		}

		/// <summary>
		/// Reply with Error first, then UserId, then the resulting gift bag value, the added second
		/// money and the resulting second money.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusUseGiftBagResDef
		{
			public RadiusUseGiftBagResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int Error;

			public int UserId;

			public int EndGiftBag;

			public int AddSecondMoney;

			public int EndSecondMoney;
		}

		/// <summary>
		/// No NormalizeMarshaledString. CheckInGame is an int placed after the 20-char token.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusAddFirstMoneyReqDef
		{
			public RadiusAddFirstMoneyReqDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserToken = string.Empty;
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int FirstMoneyNow;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;

			public int CheckInGame;
		}

		/// <summary>
		/// Reply with an int Error, the added first money and a Count.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusAddFirstMoneyResDef
		{
			public RadiusAddFirstMoneyResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int Error;

			public int AddFirstMoney;

			public int Count;
		}

		/// <summary>
		/// Request with no NormalizeMarshaledString, so NickName and UserToken are read as
		/// marshaled.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusFirstToSecondMoneyReqDef
		{
			public RadiusFirstToSecondMoneyReqDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.NickName = string.Empty;
				this.UserToken = string.Empty;
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string NickName;

			public int FirstMoneyNow;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;
		}

		/// <summary>
		/// Reply with an int Error and the resulting first and second money.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusFirstToSecondMoneyResDef
		{
			public RadiusFirstToSecondMoneyResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int Error;

			public int EndFirstMoney;

			public int EndSecondMoney;
		}

		/// <summary>
		/// Request holding only the header, UserId and a 20-char token.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusQueryFreeMoneyReqDef
		{
			public RadiusQueryFreeMoneyReqDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
				this.UserToken = string.Empty;
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public string UserToken;
		}

		/// <summary>
		/// Reply with an int Error and a Count, then Year, Mon and Day as three separate ints
		/// rather than one packed date value.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class RadiusQueryFreeMoneyResDef
		{
			public RadiusQueryFreeMoneyResDef()
			{
				this.MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}

			public GlobalMsg.MsgHeadDef MsgHeadInfo;

			public int UserId;

			public int Error;

			public int Count;

			public int Year;

			public int Mon;

			public int Day;
		}
	}
}
