/*
 * Holds the betting panel's state as public fields that callers read and write directly, with no
 * checks. The per-slot arrays are all sized 12, so one index addresses the same slot in each. The
 * coin step is stored as a 1-based CoinSelected into BasePoint, and NowBasePoint converts between
 * that index and its value.
 */
using UnityEngine;

namespace Game.Data
{
	public class BetPanelData {
		public int BetMin1 = 0;
		public int BetMax1 = 0;
		public int BetMin2 = 0;
		public int BetMax2 = 0;
		public int[] Bets = new int[12];
		public int[] LastBets = new int[12];
		public int[] ContinueBets = new int[12];
		public int[] Prizes = new int[12];
		public int AutoBetMoney = 0;
		public bool[] BetEnable = new bool[12];
		public int TotalBet = 0;
		public int CheckBet = 0;
		public int LastTotalBet = 0;
		public int ContinueTotalBet = 0;
		public bool BetWinFlagShow = false;
		public int GoldSharkPrize = 0;
		public int[] BetWinFlag = new int[12];
		public bool AutoBet = false;
		public bool CancelEnable = false;
		public bool ContinueEnable = false;
		public bool AutoEnable = false;
		
		public int[,] BasePoints = new int[,] {
			{ 10, 50, 100 },
			{ 10, 50, 100 },
			{ 100, 500, 1000 },
			{ 500, 1000, 5000 }
		};
		
		public int[] BasePoint = { 10, 50, 100 };
		
		public int CoinSelected = 3;
		
		/// <summary>
		/// Get returns BasePoint[CoinSelected - 1], so the default 3 yields 100, and CoinSelected
		/// must stay within 1..BasePoint.Length or the read throws. Set scans for an equal entry,
		/// so setting 50 makes CoinSelected 2. A value not in BasePoint leaves CoinSelected
		/// unchanged.
		/// </summary>
		public int NowBasePoint {
			get { 
				return BasePoint[CoinSelected - 1];
			}
			
			set {
				for (int i = 0; i < BasePoint.Length; i++) {
					if (BasePoint[i] == value) {
						CoinSelected = i+1;
						break;
					}
				}
			}
		}
	}
}
