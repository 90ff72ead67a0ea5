/*
 * Holds a list of grand award entries, which starts empty for callers to fill.
 */
using System.Collections.Generic;
using Game.Network.Message;

namespace Game.Data
{
	public class GrandAwardData
	{
		public List<LobbyMsg.GrandAwardDef> GrandAwardList = new List<LobbyMsg.GrandAwardDef>();
	}
}
