/*
 * Relays background-music requests and music-volume changes to listeners. It follows the audio
 * relay but reads the music level rather than the sound level.
 */
using UnityEngine;

namespace Game.GameSystem.SubSystem
{
	public class BgmSystem : GameSystemBase
	{
		private bool debugEnable = false;

		/// <summary>
		/// BGM_NONE is -1 and BGM_GAME starts at 0, so BGM_MULTI_LIGHT is 5.
		/// </summary>
		public enum BgmType {
			BGM_NONE = -1,
			BGM_GAME = 0,
			BGM_RUN,
			BGM_RESULT,
			BGM_RESULT_WIN,
			BGM_SLOT,
			BGM_MULTI_LIGHT
		}
		
		public event PlayBgmEventHandler OnPlayBgm;
		public event UpdateVolumeEventHandler OnUpdateVolume;

		public delegate void PlayBgmEventHandler(BgmType bgm, bool loop);
		public delegate void UpdateVolumeEventHandler(bool soundOn, int musicVolume);

		public void PlayBgm(BgmType bgm, bool loop) {
			if (debugEnable) {
				DEBUG.System("BgmSystem.PlayBgm, " + bgm);
			}
			OnPlayBgm(bgm, loop);
		}
		
		/// <summary>
		/// Uses the same SoundOn switch as the sound relay, so turning sound off also reaches music
		/// listeners. The level comes from MusicVolume.
		/// </summary>
		public void UpdateVolume() {
			GameData gameData = GameData.Instance;
			bool soundOn = gameData.SysButtonPanelData.SoundOn;
			int musicVolume = gameData.SetPanelData.MusicVolume;
			OnUpdateVolume(soundOn, musicVolume);
		}
	} 
}
