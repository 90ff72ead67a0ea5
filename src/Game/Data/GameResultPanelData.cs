/*
 * Holds the result panel's flags, per-result values and the score shown.
 */
using UnityEngine;

namespace Game.Data
{
	public class GameResultPanelData {
		
		public bool PanelShow = false;
		
		public bool ResultShow = false;
		
		/// <summary>
		/// Results, ResultsWin and Prizes each hold 13 entries and share one index.
		/// </summary>
		public int[] Results = new int[13];
		
		public bool[] ResultsWin = new bool[13];
		
		public int[] Prizes = new int[13];
		
		public int ResultScore = 0;
		
		public bool ScoreShow = false;
		
		public int IconCount = 0;
		
		public int CurResult = 0;
	}
}
