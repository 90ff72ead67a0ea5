/*
 * Holds whether the prize panel is shown and its timer count.
 */
using UnityEngine;

namespace Game.Data
{
	public class PrizePanelData {
		
		public bool PanelShow = false;
		
		public int Timer = 0;
	}
}
