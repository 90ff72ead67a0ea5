/*
 * Holds a list of society member info items, which starts empty for callers to fill.
 */
using System.Collections.Generic;
using Game.Network.Message;

namespace Game.Data
{
	public class SocietyMemberListData
	{
		public List<SocietyMsg.SocietyMemberInfoItemDef> memberList = new List<SocietyMsg.SocietyMemberInfoItemDef>();
	}
}
