/*
 * Loads three effect resources in sequence. Once EffectSystem raises OnPlayEffect with a nonzero
 * type, Update spawns one of each effect at random positions every interval. Type 1 spawns every
 * two seconds, type 2 every second, and type 0 stops spawning.
 */
using Game;
using Game.GameSystem.SubSystem;
using UnityEngine;

/// <summary>
/// 特效管理类
/// </summary>
public class EffectMgr : IScene
{
    // Resource
    public InstantiateResource[] ResEffect;  // 0: Star, 1: Volume, 2: Converge

    /// <summary>
    /// Kept from the previous type when a value other than 1 or 2 arrives.
    /// </summary>
    private float effectInterval = 2.0f;

    private int loadIndex = 0;

    private bool debugEnable = false;

    private int effectType = 0;
    private float effectTimer = 0;


    private void Start()
    {
        if (debugEnable)
            DEBUG.Graphics("EffectMgr.Start");

		SystemMgr.Instance.EffectSystem.OnPlayEffect += OnPlayEffect;

		for (int i = 0; i < ResEffect.Length; i++)
            ResEffect[i].OnLoadFinish += OnLoadFinish;

        loadIndex = 0;
        ResEffect[loadIndex].Load();
    }

    void Update()
    {
        if (effectType == 0)
            return;

        if (Time.time - effectTimer > effectInterval)
        {
            // Each position has x in 0 to 1, y in 0 to 0.5 and z 0.
            ResEffect[0].Instantiate(new Vector3(Random.Range(0.0f, 1), Random.Range(0.0f, 0.5f), 0));
            ResEffect[1].Instantiate(new Vector3(Random.Range(0.0f, 1), Random.Range(0.0f, 0.5f), 0));
            ResEffect[2].Instantiate(new Vector3(Random.Range(0.0f, 1), Random.Range(0.0f, 0.5f), 0));

            effectTimer = Time.time;
        }
    }

	public void OnApplicationQuit()
	{
		SystemMgr.Instance.EffectSystem.OnPlayEffect -= OnPlayEffect;

		for (int i = 0; i < ResEffect.Length; i++)
		{
			ResEffect[i].OnLoadFinish -= OnLoadFinish;
			ResEffect[i].Unload();
		}
	}

	private void OnLoadFinish()
	{
		if (debugEnable)
			DEBUG.Graphics("EffectMgr.OnLoadFinish, " + loadIndex);

		loadIndex++;
		if (loadIndex < ResEffect.Length)
			ResEffect[loadIndex].Load();
	}

    // Event Handler
    private void OnPlayEffect(int type)
    {
        if (debugEnable)
            DEBUG.Graphics("EffectMgr.OnPlayEffect, " + type);

        // Out-of-range types are logged but still stored, so any nonzero value turns spawning on.
        if (type < 0 || type > 2)
            DEBUG.Graphics("Error OnPlayEffect, " + type);
        
        effectType = type;
        // Resetting the timer puts the first spawn one full interval after the event.
        effectTimer = Time.time;
        if (type == 1)
        {
            effectInterval = 2.0f;
        }
        else if (type == 2)
        {
            effectInterval = 1.0f;
        }
    }
}
