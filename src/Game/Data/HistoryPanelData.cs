/*
 * Holds the room type and a fixed list of ten history values.
 */
using UnityEngine;

namespace Game.Data
{
	public class HistoryPanelData {
		
		public int RoomType = 0;
		
		public int[] Histories = new int[10];
	}
}
