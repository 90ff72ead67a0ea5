/*
 * Holds the pieces shared by the whole protocol: the message version, the connection-control type
 * codes, the 8-byte MsgHeadDef that the message classes here and most of those in GameMsg begin
 * with, and the control messages, which carry little or nothing beyond that header.
 */
using System;
using System.Runtime.InteropServices;

namespace Game.Network.Message
{
	public class GlobalMsg
	{
		/// <summary>
		/// MsgHeadDef.Version has the same sbyte type, so this value is assigned to it without a
		/// cast.
		/// </summary>
		public const sbyte MESSAGE_VERSION =                3;
		
		/// <summary>
		/// Connection-control codes count down from 255, the top of the byte range, away from the
		/// game codes in GameMsg.
		/// </summary>
		public const byte KEEP_ALIVE_MSG =                  255;
		public const byte CLIENT_DISCONNECT_MSG =           254;
		public const byte SERVER_DISCONNECT_MSG =           253;
		public const byte SERVER_RECONNECT_MSG =            252;

		/// <summary>
		/// The fields total 8 bytes with SocketIndex at 2 and Flag at 6, both already 2-byte
		/// aligned, so no padding is added; the empty constructor leaves every field at 0, Version
		/// and MsgType included, until a sender fills them.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class MsgHeadDef
		{
			public sbyte Version;
			public byte MsgType;
			public ushort SocketIndex;
			public sbyte MsgFromType;
			public sbyte Reserve;
			public ushort Flag;
			
			public MsgHeadDef()
			{
			}
		}
		
		[StructLayout(LayoutKind.Sequential)]
		public class KeepAliveDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			
			public KeepAliveDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		}
		
		[StructLayout(LayoutKind.Sequential)]
		public class ClientDisconnectDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			public int UserId;
			
			public ClientDisconnectDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		}
		
		[StructLayout(LayoutKind.Sequential)]
		public class ServerDisconnectDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			
			public ServerDisconnectDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		}
		
		[StructLayout(LayoutKind.Sequential)]
		public class ServerReconnectDef
		{
			public GlobalMsg.MsgHeadDef MsgHeadInfo;
			
			public ServerReconnectDef()
			{
				MsgHeadInfo = new GlobalMsg.MsgHeadDef();
			}
		}
	};
}
