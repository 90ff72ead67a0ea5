namespace Game.Data
{
	public class SetPanelData
	{
		public bool PanelShow = false;

		/// <summary>
		/// Left at zero until assigned, like both volume fields.
		/// </summary>
		public int Quality;

		public int SoundVolume;

		public int MusicVolume;

		/// <summary>
		/// Seconds left before the open settings panel confirms itself.
		/// </summary>
		public int Timer;
	}
}
