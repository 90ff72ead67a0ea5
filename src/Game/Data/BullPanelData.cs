/*
 * Holds whether the text panel is shown and the text it shows.
 */
using UnityEngine;

namespace Game.Data
{
	public class BullPanelData {
		
		public bool PanelShow = false;
		
		public string BullContent;
	}
}
