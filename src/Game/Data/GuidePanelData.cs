/*
 * Holds whether the guide panel is shown and which guide step is current.
 */
using UnityEngine;

namespace Game.Data
{
	public class GuidePanelData {
		public bool PanelShow;
		public int CurGuideIndex;
	}
}
