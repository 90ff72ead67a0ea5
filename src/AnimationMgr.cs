/*
 * Loads the creature resources one at a time, each load started when the previous one finishes. It
 * instantiates a creature whenever AnimationSystem raises OnPlayAnimation with an index from 0 to
 * 9. At quit it unsubscribes and unloads every resource.
 */
using Game;
using Game.GameSystem.SubSystem;
using UnityEngine;

/// <summary>
/// 动画管理类
/// </summary>
public class AnimationMgr : IScene
{

	// Resource
	public InstantiateResource[] ResCreatures;  // 0: Cat, 1: Lion, 2: Monkey, 3: Panda, 4: Pigeon, 5: Pig, 6: Rabbit, 7: Snake, 8: Swallow, 9: WarningPanel

	private int loadIndex = 0;

	private bool debugEnable = false;

	private void Start()
	{
		if (debugEnable)
			DEBUG.Graphics("AnimationMgr.Start");

		SystemMgr.Instance.AnimationSystem.OnPlayAnimation += OnPlayAnimation;

		for (int i = 0; i < ResCreatures.Length; i++)
			ResCreatures[i].OnLoadFinish += OnLoadFinish;

		loadIndex = 0;
		// Only the first load starts here; OnLoadFinish starts the rest, so the array must not be
		// empty.
		ResCreatures[loadIndex].Load();
	}

	public void OnApplicationQuit()
	{
		SystemMgr.Instance.AnimationSystem.OnPlayAnimation -= OnPlayAnimation;

		for (int i = 0; i < ResCreatures.Length; i++)
		{
			ResCreatures[i].OnLoadFinish -= OnLoadFinish;
			ResCreatures[i].Unload();
		}
	}

	private void OnLoadFinish()
	{
		if (debugEnable)
			DEBUG.Graphics("AnimationMgr.OnLoadFinish, " + loadIndex);

		loadIndex++;
		if (loadIndex < ResCreatures.Length)
			ResCreatures[loadIndex].Load();
	}

	// Event Handler
	private void OnPlayAnimation(int creature)
	{
		if (debugEnable)
			DEBUG.Graphics("AnimationMgr.OnPlayAnimation, " + creature);

		// Indexes above 9 are rejected, so ResCreatures needs at least ten entries.
		if (creature < 0 || creature > 9)
		{
			DEBUG.Graphics("Error OnPlayAnimation, " + creature);
			return;
		}

		ResCreatures[creature].Instantiate();
	}
}
