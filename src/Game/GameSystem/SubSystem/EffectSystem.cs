/*
 * Relays effect requests to listeners of OnPlayEffect, tagged by effect type.
 */
using UnityEngine;

namespace Game.GameSystem.SubSystem
{
	public class EffectSystem : GameSystemBase
	{
		private bool debugEnable = false;

		public event PlayEffectEventHandler OnPlayEffect;
		public delegate void PlayEffectEventHandler(int type);
		
		/// <summary>
		/// Types outside 0..2 are logged as errors but still forwarded.
		/// </summary>
		public void PlayEffect(int type) {
			if (debugEnable) {
				DEBUG.System("EffectSystem.PlayEffect, " + type);
			}
			if (type < 0 || type > 2) {
				DEBUG.System("Error type =" + type, LogType.Error);
			}
			OnPlayEffect(type);
		}
	}
}
