/*
 * Defines the sign-up message type codes and the marshaling layouts for the sign-up request, its
 * response and the game server list notice, each beginning with a shared message header. Server
 * entries use a separate layout without a header.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace Game.Network.Message
{
    public class SignupMsg
    {
        public const byte USER_SIGN_UP_REQ = 0x01;
        public const byte USER_SIGN_UP_RES = 0x02;
        public const byte SIGNUP_GAME_SERVER_LIST_NOTICE = 0x03;
        
        /// <summary>
        /// Sequential layout keeps fields in declaration order when marshaled, so reordering or
        /// inserting fields changes the byte layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class UserSignUpReqDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public int LockServerID;
            
            public UserSignUpReqDef()
            {
                // The header is constructed here so each new instance starts with one already in
                // place.
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        };
        
        [StructLayout(LayoutKind.Sequential)]
        public class UserSignUpResDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public sbyte Error;
            public uint Ip1;
            public int Port1;
            public uint Ip2;
            public int Port2;
            
            public UserSignUpResDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        };
        
        [StructLayout(LayoutKind.Sequential)]
        public class SignupGameServerListNoticeDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public int GameServerCount;
            
            public SignupGameServerListNoticeDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        };
        
        /// <summary>
        /// Unlike the three message layouts above, this one has no header field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SignupGameServerItemDef
        {
            public int GameServerId;
            public uint Ip1;
            public int Port1;
            public uint Ip2;
            public int Port2;
            public int MaxPlayerNum;
            public int NowPlayerNum;
        };
    }
}
