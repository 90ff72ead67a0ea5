/*
 * Keeps a single sound flag, which starts as false.
 */
namespace Game.Data
{
	public class SysButtonPanelData
	{
		public bool SoundOn = false;
	}
}
