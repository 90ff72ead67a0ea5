/*
 * Keeps a panel show flag and an integer timer, starting as false and zero.
 */
namespace Game.Data
{
	public class HelpPanelData
	{
		public bool PanelShow = false;
		public int Timer = 0;
	}
}
