/*
 * Holds the wait panel's visibility, dot count and loading flag.
 */
using UnityEngine;

namespace Game.Data
{
	public class WaitPanelData {
		
		public bool PanelShow = false;
		
		public int DotNum = 0;
		
		public bool ShowLoading = false;
	}
}
