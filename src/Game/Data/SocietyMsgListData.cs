/*
 * Holds a second list of society message items, which starts empty.
 */
using System.Collections.Generic;
using Game.Network.Message;

namespace Game.Data
{
	public class SocietyMsgListData
	{
		public List<SocietyMsg.SocietyMsgItemDef> msgList = new List<SocietyMsg.SocietyMsgItemDef>();
	}
}
