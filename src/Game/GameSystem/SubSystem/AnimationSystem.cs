/*
 * Relays animation requests to listeners of OnPlayAnimation, tagged by creature number.
 */
using UnityEngine;

namespace Game.GameSystem.SubSystem
{
	public class AnimationSystem : GameSystemBase
	{
		private bool debugEnable = false;
		
		public event PlayAnimationEventHandler OnPlayAnimation;
		public delegate void PlayAnimationEventHandler(int creature);
		
		/// <summary>
		/// Values outside 0..9 are logged as errors but still forwarded. The event is raised with
		/// no null check, so a listener must be subscribed before the first call.
		/// </summary>
		public void PlayAnimation(int creature) {
			if (debugEnable) {
				DEBUG.System("AnimationSystem.PlayAnimation, " + creature);
			}
			if (creature < 0 || creature > 9) {
				DEBUG.System("Error animal =" + creature, LogType.Error);
			}
			OnPlayAnimation(creature);
		}
	}
}
