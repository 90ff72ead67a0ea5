/*
 * Loads the background music asset bundles one at a time into Bgms, then drives this object's
 * audio source from the BGM system's play and volume events. Start chains the loads through
 * OnLoadFinish, which stores each bundle's main asset at loadIndex and starts the next load; after
 * the last one it plays BGM_GAME on loop. Bgms must be at least as long as ResBgms, and each
 * BgmType value is used directly as an index into Bgms.
 */
using UnityEngine;
using Game.GameSystem.SubSystem;

public class BgmMgr : MonoBehaviour {

	public InstantiateResource[] ResBgms;
	public AudioClip[] Bgms;

	int loadIndex;

	bool debugEnable = false;

	// Use this for initialization
	void Awake () {
		// Keeps the manager and its clips alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		if(debugEnable)
			DEBUG.Audio ("BgmMgr.Start");

		SystemMgr.Instance.BgmSystem.OnPlayBgm          += OnPlayBgm;
		SystemMgr.Instance.BgmSystem.OnUpdateVolume     += OnUpdateVolume;

		for (int i = 0; i < ResBgms.Length; ++i)
		{
			ResBgms[i].OnLoadFinish += OnLoadFinish;
		}
		loadIndex = 0;

		// Loading always starts at index 0, so ResBgms must not be empty.
		ResBgms[loadIndex].Load();
	}

	public void OnApplicationQuit()
	{
		audio.Stop ();

		for (int i = 0; i < Bgms.Length; ++i)
		{
			Bgms[i] = null;
		}

		SystemMgr.Instance.BgmSystem.OnPlayBgm          -= OnPlayBgm;
		SystemMgr.Instance.BgmSystem.OnUpdateVolume     -= OnUpdateVolume;

		for (int i = 0; i < ResBgms.Length; ++i)
		{
			ResBgms[i].OnLoadFinish -= OnLoadFinish;
			ResBgms[i].Unload();
		}
	}
	
	private void OnLoadFinish()
	{
		if(debugEnable)
			DEBUG.Graphics ("BgmMgr.OnLoadFinish, " + loadIndex);

		// Assumes the bundle's main asset is an AudioClip.
		Bgms[loadIndex] = (AudioClip)ResBgms[loadIndex].AssetBundle.mainAsset;
		loadIndex++;

		if(loadIndex < ResBgms.Length)
		{
			ResBgms[loadIndex].Load();
		}
		else
		{
			OnPlayBgm(BgmSystem.BgmType.BGM_GAME, true);
		}
	}

	private void OnPlayBgm(BgmSystem.BgmType bgm, bool loop)
	{
		if(debugEnable)
			DEBUG.Graphics ("BgmMgr.OnPlayBgm, " + bgm + ", " + loop);

		// 정지
		if(bgm == BgmSystem.BgmType.BGM_NONE)
		{	
			audio.Stop ();
			return;
		}

		int index = (int)bgm;

		// A clip that has not finished loading is still null, so requests for it are ignored.
		if(Bgms[index] != null)
		{	
			audio.clip = Bgms[index];
			audio.loop = loop;

			audio.Play ();
		}
	}

	private void OnUpdateVolume(bool soundOn, int musicVolume)
	{
		if(soundOn)
		{
			// musicVolume is on a 0–100 scale, so 50 becomes 0.5.
			audio.volume = musicVolume/100.0f;
		}
		else
		{
			audio.volume = 0;
		}
	}
}
