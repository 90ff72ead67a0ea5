using System.Runtime.InteropServices;
using Common;

namespace Game.Network.Message
{
    /// <summary>
    /// Codes and fixed-layout payloads of the community ("company") requests on the lobby
    /// connection. Each reply's code is its request's code plus one. A list reply carries a count
    /// in its header and that many items after it in the same message.
    /// </summary>
    public class SocietyMsg
    {
        public const byte SOCIETY_JOIN_REQ = 101;
        public const byte SOCIETY_JOIN_RES = 102;
        public const byte GET_ALL_COMPANY_LIST_REQ = 103;
        public const byte GET_ALL_COMPANY_LIST_RES = 104;
        public const byte GET_MYCOMPANY_INFO_REQ = 105;
        public const byte GET_MYCOMPANY_INFO_RES = 106;
        public const byte GET_BOSS_COMPANY_INFO_REQ = 107;
        public const byte GET_BOSS_COMPANY_INFO_RES = 108;
        public const byte GET_ALL_SOCIETY_MEMBERS_REQ = 109;
        public const byte GET_ALL_SOCIETY_MEMBERS_RES = 110;
        public const byte SOCIETY_APPLY_EXIT_REQ = 111;
        public const byte SOCIETY_APPLY_EXIT_RES = 112;
        public const byte SOCIETY_MODIFY_MEMBER_REQ = 113;
        public const byte SOCIETY_MODIFY_MEMBER_RES = 114;
        public const byte SOCIETY_DONATE_REQ = 115;
        public const byte SOCIETY_DONATE_RES = 116;
        public const byte DELETE_SOCIETYMSG_REQ = 117;
        public const byte DELETE_SOCIETYMSG_RES = 118;
        public const byte GET_ALL_SOCIETYMSG_REQ = 119;
        public const byte GET_ALL_SOCIETYMSG_RES = 120;
        public const byte SEARCH_MEMBER_REQ = 121;
        public const byte SEARCH_MEMBER_RES = 122;
        public const byte SOCIETY_SUCCOUR_REQ = 123;
        public const byte SOCIETY_SUCCOUR_RES = 124;
        public const byte REMOVE_MEMBER_REQ = 125;
        public const byte REMOVE_MEMBER_RES = 126;
        public const byte SOCIETY_ENTRY_REQ = 127;
        public const byte SOCIETY_ENTRY_RES = 128;
        public const byte GET_ALL_DONATESUCCOUR_REQ = 129;
        public const byte GET_ALL_DONATESUCCOUR_RES = 130;
        public const byte SOCIETY_APPLY_RESULT_REQ = 131;
        public const byte SOCIETY_APPLY_RESULT_RES = 132;
        public const byte SOCIETY_APPLY_RESULT_CLEAR_REQ = 135;
        public const byte SOCIETY_APPLY_RESULT_CLEAR_RES = 136;
        public const byte MODIFY_SOCIETY_INTRO_REQ = 137;
        public const byte MODIFY_SOCIETY_INTRO_RES = 138;
        public const byte SOCIETY_ESTABLISH_REQ = 139;
        public const byte SOCIETY_ESTABLISH_RES = 140;

        [StructLayout(LayoutKind.Sequential)]
        public class SocietySimpleInfoItemDef
        {
            public int SocietyId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string SocietyName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NickName;
            public int SocietyExp;
            public int MemberCount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string SocietyIntro;

            public SocietySimpleInfoItemDef()
            {
                SocietyName = string.Empty;
                NickName = string.Empty;
                SocietyIntro = string.Empty;
            }

            public void NormalizeMarshaledString()
            {
                SocietyName = StringUtil.NormalizeMarshaledString(SocietyName);
                NickName = StringUtil.NormalizeMarshaledString(NickName);
                SocietyIntro = StringUtil.NormalizeMarshaledString(SocietyIntro);
            }
        }

        /// <summary>
        /// The player's company in full; NickName is the owner's, SocietyMoney the funds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyComplexInfoItemDef
        {
            public int SocietyId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string SocietyName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NickName;
            public int SocietyExp;
            public int MemberCount;
            public int SocietyMoney;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string SocietyIntro;

            public SocietyComplexInfoItemDef()
            {
                SocietyName = string.Empty;
                NickName = string.Empty;
                SocietyIntro = string.Empty;
            }

            public void NormalizeMarshaledString()
            {
                SocietyName = StringUtil.NormalizeMarshaledString(SocietyName);
                NickName = StringUtil.NormalizeMarshaledString(NickName);
                SocietyIntro = StringUtil.NormalizeMarshaledString(SocietyIntro);
            }
        }

        /// <summary>
        /// The player's own entry in the company: MemberIntro is the contact number.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietySelfInfoResDef
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string MemberIntro;

            public SocietySelfInfoResDef()
            {
                MemberIntro = string.Empty;
            }

            public void NormalizeMarshaledString()
            {
                MemberIntro = StringUtil.NormalizeMarshaledString(MemberIntro);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public class SocietyMsgCountResDef
        {
            public int Count;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class SocietyMemberInfoItemDef
        {
            public int UserId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NickName;

            public SocietyMemberInfoItemDef()
            {
                NickName = string.Empty;
            }

            public void NormalizeMarshaledString()
            {
                NickName = StringUtil.NormalizeMarshaledString(NickName);
            }
        }

        /// <summary>
        /// A message of the company's mailbox. MsgType is a SocietyMsgType; LogTime is in seconds
        /// since 1970 (UTC); ExtraInfo1 is the amount of a donation or a relief.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyMsgItemDef
        {
            public int MsgId;
            public sbyte MsgType;
            public int LogTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string SendNickName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string RecvNickName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string MsgContent;
            public int ExtraInfo1;

            public SocietyMsgItemDef()
            {
                SendNickName = string.Empty;
                RecvNickName = string.Empty;
                MsgContent = string.Empty;
            }

            public void NormalizeMarshaledString()
            {
                SendNickName = StringUtil.NormalizeMarshaledString(SendNickName);
                RecvNickName = StringUtil.NormalizeMarshaledString(RecvNickName);
                MsgContent = StringUtil.NormalizeMarshaledString(MsgContent);
            }
        }

        /// <summary>
        /// One donation (SecondMoney above 0) or relief (below 0); RecordTime as LogTime.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyDonateItemDef
        {
            public int UserId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NickName;
            public int SecondMoney;
            public int RecordTime;

            public SocietyDonateItemDef()
            {
                NickName = string.Empty;
            }

            public void NormalizeMarshaledString()
            {
                NickName = StringUtil.NormalizeMarshaledString(NickName);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public class SocietyEstablishReqDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public int UserId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string UserToken;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string UserName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NickName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string SocietyName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string SocietyIntro;
            public int SecondMoney;

            public SocietyEstablishReqDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
                UserToken = string.Empty;
                UserName = string.Empty;
                NickName = string.Empty;
                SocietyName = string.Empty;
                SocietyIntro = string.Empty;
            }
        }
    }
}
