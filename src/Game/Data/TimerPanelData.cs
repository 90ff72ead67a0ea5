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
	}
}
