/*
 * Holds the twelve per-slot bet totals shown on the table.
 */
using UnityEngine;

namespace Game.Data
{
	public class TableBetPanelData {
		
		public int[] TableBets = new int[12];
	}
}
