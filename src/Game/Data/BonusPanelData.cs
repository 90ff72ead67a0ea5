/*
 * Holds the bonus panel's visibility flags, five item slots, scores and line data.
 */
using UnityEngine;

namespace Game.Data
{
	public class BonusPanelData {
		public bool PanelShow = false;
		public bool WordShow = false;
		public bool FrameShow = false;
		public bool[] BonusWinShow = new bool[5];
		public bool ResultShow = false;
		public bool LineShow = false;
		/// <summary>
		/// ItemsType and ItemsFrame match BonusWinShow's five entries, so one index refers to one
		/// item.
		/// </summary>
		public int[] ItemsType = new int[5];
		public int[] ItemsFrame = new int[5];
		public int WinScore = 0;
		public int BonusScore = 0;
		public int LineStart = 0;
		public int LineNum = 0;
		public int[] LinePrize = new int[4];
	}
}
