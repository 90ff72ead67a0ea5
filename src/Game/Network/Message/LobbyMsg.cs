/*
 * Defines the wire layouts for two lobby query exchanges, each with a request, a response and an
 * entry record, plus their byte message IDs. Sequential layout makes the marshaler map fields in
 * declaration order onto a native buffer, with strings stored as fixed-width inline character
 * arrays. Requests and responses begin with a shared GlobalMsg.MsgHeadDef. Responses add an
 * integer iNum, and the grand award pair also carries iType. After an entry record is unmarshaled,
 * call NormalizeMarshaledString before using its strings.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Game.Network.Message 
{
    public class LobbyMsg
    {
        public LobbyMsg()
        {
        }
        /****************************************************
        *  大喇叭
        *  byMessageID : RADIUS_GET_LOBBY_BULL_REQ
        *  byMessageID : RADIUS_GET_LOBBY_BULL_RES
        *****************************************************/
        [StructLayout(LayoutKind.Sequential)]
        public class LobbyBullDef
        {
            /// <summary>
            /// ByValTStr embeds a 256-character buffer inline, which is 256 bytes under the default
            /// ANSI character set; a longer string is truncated on marshaling so the terminator
            /// still fits.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szBullContent;
            public int iWeight;
            /// <summary>
            /// Starting from empty text and zero weight gives a fresh instance defined values to
            /// marshal instead of a null string.
            /// </summary>
            public LobbyBullDef()
            {
                szBullContent = string.Empty;
                iWeight = 0;
            }
            public void NormalizeMarshaledString()
            {
                szBullContent = Common.StringUtil.NormalizeMarshaledString(szBullContent);
            }
        }
        [StructLayout(LayoutKind.Sequential)]
        public class GetLobbyBullReqDef
        {
            /// <summary>
            /// Sequential layout puts the header at offset zero, so moving it would shift every
            /// later field.
            /// </summary>
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public GetLobbyBullReqDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        }
        [StructLayout(LayoutKind.Sequential)]
        public class GetLobbyBullResDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public int iNum;
            public GetLobbyBullResDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        }
        /****************************************************
        *  大奖
        *  byMessageID : RADIUS_GET_GRAND_AWARD_REQ
        *  byMessageID : RADIUS_GET_GRAND_AWARD_RES
        *****************************************************/
        [StructLayout(LayoutKind.Sequential)]
        public class GrandAwardDef
        {
            /// <summary>
            /// The widths 32, 64 and 20, in this order, fix the record's size; changing any of them
            /// moves every field after it on the wire.
            /// </summary>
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
                szNickname = Common.StringUtil.NormalizeMarshaledString(szNickname);
                szContent = Common.StringUtil.NormalizeMarshaledString(szContent);
                // The time string goes through a separate normalizing routine from the two text
                // fields.
                szTime = Common.StringUtil.NormalizeMarshaledTimeString(szTime);
            }
        }
        [StructLayout(LayoutKind.Sequential)]
        public class GetGrandAwardReqDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public int iType;
            public GetGrandAwardReqDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        }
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
        }
        /// <summary>
        /// Each response ID is its request ID plus one: 0xD3 pairs with 0xD4, and 0xD5 with 0xD6.
        /// </summary>
        public const byte RADIUS_GET_LOBBY_BULL_REQ                         = 0xD3;
        public const byte RADIUS_GET_LOBBY_BULL_RES                         = 0xD4;
        public const byte RADIUS_GET_GRAND_AWARD_REQ                        = 0xD5;
        public const byte RADIUS_GET_GRAND_AWARD_RES                        = 0xD6;
    }
}
