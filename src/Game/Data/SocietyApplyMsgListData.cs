/*
 * Holds a list of society message items, which starts empty for callers to fill.
 */
using System.Collections.Generic;
using Game.Network.Message;

namespace Game.Data
{
	public class SocietyApplyMsgListData
	{
		public List<SocietyMsg.SocietyMsgItemDef> applyMsgList = new List<SocietyMsg.SocietyMsgItemDef>();
	}
}
