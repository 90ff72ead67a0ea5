/*
 * Holds a list of society simple info items, which starts empty for callers to fill.
 */
using System.Collections.Generic;
using Game.Network.Message;

namespace Game.Data
{
	public class CompanyListData
	{
		public List<SocietyMsg.SocietySimpleInfoItemDef> CompanyList = new List<SocietyMsg.SocietySimpleInfoItemDef>(); 
	}
}
