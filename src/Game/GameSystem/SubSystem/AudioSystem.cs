/*
 * Relays sound requests and volume changes to listeners. Playback is either automatic or manual,
 * where the caller adds an index and loop flag. UpdateVolume reads the shared GameData settings
 * and pushes them out, so it must run after those settings change.
 */
using UnityEngine;

namespace Game.GameSystem.SubSystem
{
	public class AudioSystem : GameSystemBase
	{
		private bool debugEnable = false;
		
		/// <summary>
		/// AUDIO_NONE is -1 and A03 starts at 0, with each later member counting up by one. So A34
		/// is 7, GS002 is 8 and GS024 is 18.
		/// </summary>
		public enum AudioType {
			AUDIO_NONE = -1,
			
			A03 = 0,
			A07,
			A08,
			A10,
			A11,
			A24,
			A25,
			A34,
			
			GS002,
			GS003,
			GS012,
			GS013,
			GS016,
			GS017,
			GS018,
			GS019,
			GS020,
			GS021,
			GS022,
			GS023,
			GS024
		}
		
		public event PlayAutoEventHandler OnPlayAuto;
		public event PlayManualEventHandler OnPlayManual;
		public event UpdateVolumeEventHandler OnUpdateVolume;
		
		public delegate void PlayAutoEventHandler(AudioType audio);
		public delegate void PlayManualEventHandler(AudioType audio, int index, bool loop);
		public delegate void UpdateVolumeEventHandler(bool soundOn, int soundVolume);
		
		/// <summary>
		/// Raises OnPlayAuto directly, so a listener must be subscribed before the first call.
		/// </summary>
		public void PlayAuto(AudioType audio) {
			if (debugEnable) {
				DEBUG.System("AudioSystem.PlayAudio, " + audio);
			}
			OnPlayAuto(audio);
		}
		
		public void PlayManual(AudioType audio, int index, bool loop) {
			if (debugEnable) {
				DEBUG.System("AudioSystem.PlayAudio, " + audio);
			}
			OnPlayManual(audio, index, loop);
		}
		
		/// <summary>
		/// Combines the on/off switch from SysButtonPanelData with the sound level from
		/// SetPanelData. Listeners therefore receive both values together and decide between mute
		/// and level themselves.
		/// </summary>
		public void UpdateVolume() {
			GameData gameData = GameData.Instance;
			bool soundOn = gameData.SysButtonPanelData.SoundOn;
			int soundVolume = gameData.SetPanelData.SoundVolume;
			OnUpdateVolume(soundOn, soundVolume);
		}
	}
}
