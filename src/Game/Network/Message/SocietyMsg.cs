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

        // SocietyInfoResDef.Role: where the player stands; 0 outside any company.
        public const sbyte ROLE_MEMBER = 1;
        public const sbyte ROLE_OWNER = 2;

        // Error of the replies that the client tells apart; 0 is success.
        public const sbyte SE_NO_MEMBER = 4;
        public const sbyte SE_SECOND_PASSWORD = 5;
        public const sbyte SE_NO_CONTACT = 6;
        public const sbyte SE_AMOUNT = 7;
        public const sbyte SE_NOT_ENOUGH = 8;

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
        /// since 1970 (UTC); SendNickName is the player who acted (applicant, donor, the owner of a
        /// relief), RecvNickName the mailbox's player, MsgContent the company's name; ExtraInfo1 is
        /// the amount of a donation or a relief.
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

        /// <summary>
        /// A community request that names only the player (the entry, the player's or the
        /// owner's company, quitting, rejecting every application); the requests below add their
        /// values after these fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyUserReqDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public int UserId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string UserToken;

            public SocietyUserReqDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
                UserToken = string.Empty;
            }

            public virtual void NormalizeMarshaledString()
            {
                UserToken = StringUtil.NormalizeMarshaledString(UserToken);
            }
        }

        /// <summary>
        /// The company list up to the page after PageIndex.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class GetCompanyListReqDef : SocietyUserReqDef
        {
            public int PageIndex;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class SocietyJoinReqDef : SocietyUserReqDef
        {
            public int SocietyId;
        }

        /// <summary>
        /// The members of the player's company; the simple style leaves their nicknames out.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class GetSocietyMembersReqDef : SocietyUserReqDef
        {
            public int SimpleStyle;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class ModifyMemberReqDef : SocietyUserReqDef
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string MemberIntro = string.Empty;

            public override void NormalizeMarshaledString()
            {
                base.NormalizeMarshaledString();
                MemberIntro = StringUtil.NormalizeMarshaledString(MemberIntro);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public class ModifySocietyIntroReqDef : SocietyUserReqDef
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string SocietyIntro = string.Empty;

            public override void NormalizeMarshaledString()
            {
                base.NormalizeMarshaledString();
                SocietyIntro = StringUtil.NormalizeMarshaledString(SocietyIntro);
            }
        }

        /// <summary>
        /// Money of the player's silver to the company's funds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyDonateReqDef : SocietyUserReqDef
        {
            public int Money;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string SecondPassword = string.Empty;

            public override void NormalizeMarshaledString()
            {
                base.NormalizeMarshaledString();
                SecondPassword = StringUtil.NormalizeMarshaledString(SecondPassword);
            }
        }

        /// <summary>
        /// The messages of a kind after the first Offset ones: ReqType 1 (COMPANY_MSG_APPLY) the
        /// applications to the owner's company, any other the player's mailbox.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class GetSocietyMsgReqDef : SocietyUserReqDef
        {
            public int ReqType;
            public int Offset;
        }

        /// <summary>
        /// MsgIndex -2 deletes the whole mailbox, otherwise the message MsgId.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class DeleteSocietyMsgReqDef : SocietyUserReqDef
        {
            public int MsgIndex;
            public int MsgId;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class SearchMemberReqDef : SocietyUserReqDef
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NickName = string.Empty;

            public override void NormalizeMarshaledString()
            {
                base.NormalizeMarshaledString();
                NickName = StringUtil.NormalizeMarshaledString(NickName);
            }
        }

        /// <summary>
        /// A member of the owner's company, by user id and nickname: removing it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyMemberReqDef : SearchMemberReqDef
        {
            public int MemberId;
        }

        /// <summary>
        /// Money of the funds to the member, confirmed by the owner's second password.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietySuccourReqDef : SocietyMemberReqDef
        {
            public int Money;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string SecondPassword = string.Empty;

            public override void NormalizeMarshaledString()
            {
                base.NormalizeMarshaledString();
                SecondPassword = StringUtil.NormalizeMarshaledString(SecondPassword);
            }
        }

        /// <summary>
        /// The donations and reliefs after the first Offset ones.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class GetDonateSuccourReqDef : SocietyUserReqDef
        {
            public int Offset;
        }

        /// <summary>
        /// Accepts (Agree 1) or rejects (0) the application MsgId, at MsgIndex in the list.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyApplyResultReqDef : SocietyUserReqDef
        {
            public int MsgIndex;
            public int MsgId;
            public int Agree;
        }

        /// <summary>
        /// Where the player stands after a request: Role (ROLE_*), the company and the player's
        /// entry in it (empty in none), and the player's silver. The entry, company, join, quit,
        /// contact, notice, donation, relief, removal and application replies carry it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyInfoResDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public sbyte Error;
            public sbyte Role;
            public int SecondMoney;
            public SocietyComplexInfoItemDef SocietyInfo;
            public SocietySelfInfoResDef SelfInfo;

            public SocietyInfoResDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
                SocietyInfo = new SocietyComplexInfoItemDef();
                SelfInfo = new SocietySelfInfoResDef();
            }

            public void NormalizeMarshaledString()
            {
                SocietyInfo.NormalizeMarshaledString();
                SelfInfo.NormalizeMarshaledString();
            }
        }

        /// <summary>
        /// PageCount pages of companies in all; iNum SocietySimpleInfoItemDef follow, from the first.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class CompanyListResDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public int PageCount;
            public int iNum;

            public CompanyListResDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        }

        /// <summary>
        /// The members, or the members a search found; iNum SocietyMemberInfoItemDef follow.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyMemberListResDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public int iNum;

            public SocietyMemberListResDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        }

        /// <summary>
        /// Messages of the kind ReqType asked for, or the mailbox after a deletion; Count is how
        /// many of them the server holds; iNum SocietyMsgItemDef follow.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SocietyMsgListResDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public sbyte Error;
            public int ReqType;
            public int Count;
            public int iNum;

            public SocietyMsgListResDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        }

        /// <summary>
        /// iNum SocietyDonateItemDef follow.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class DonateSuccourListResDef
        {
            public GlobalMsg.MsgHeadDef MsgHeadInfo;
            public int iNum;

            public DonateSuccourListResDef()
            {
                MsgHeadInfo = new GlobalMsg.MsgHeadDef();
            }
        }
    }
}
