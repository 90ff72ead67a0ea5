/*
 * Holds society donate items and a separate integer list; nothing here keeps their lengths
 * matched.
 */
using System.Collections.Generic;
using Game.Network.Message;

namespace Game.Data
{
	public class SocietyDonateHelpHistoryData
	{
		public List<SocietyMsg.SocietyDonateItemDef> donateHelpList = new List<SocietyMsg.SocietyDonateItemDef>();  
		public List<int> donateHelpStatusList = new List<int>();
	}
}
