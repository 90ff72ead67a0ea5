/*
 * Holds the show panel's pointer position, six selected cells and lighting state.
 */
using UnityEngine;

namespace Game.Data
{
	public class GameShowPanelData {
		
		public bool PanelShow = false;
		
		public int PointerIndex = 0;
		
		/// <summary>
		/// CellsSelectedIndex and CellsSelectedShow each hold six entries and share one index.
		/// </summary>
		public int[] CellsSelectedIndex = new int[6];
		
		public bool[] CellsSelectedShow = new bool[6];
		
		public int FiveJokerPrize = 0;
		
		public bool LightFrameShow = false;
		
		public bool LightBgShow = false;
		
		public int[] LightCreature = new int[10];
	}
}
