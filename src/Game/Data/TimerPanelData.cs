/*
 * Holds the timer panel's mode, fill amount, radar angle, number and status.
 */
using UnityEngine;

namespace Game.Data 
{
	public class TimerPanelData {
		
		public int TimerMode = 0;
		
		public float FillAmount = 0.0f;
		
		public float RadarAngle = 0.0f;
		
		public int TimerNum = 0;
		
		public int LargeStatus = 0;

		/// <summary>
		/// Values of TimerMode: 0 spins the radar, 1 counts the betting time down, 2 shows the result.
		/// </summary>
		public static class TIMER_MODE
		{
			public const int RADAR = 0;
			public const int NUM = 1;
			public const int LARGE = 2;
		}
	}
}
