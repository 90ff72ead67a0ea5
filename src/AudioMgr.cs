using UnityEngine;
using Game.GameSystem.SubSystem;

/// <summary>
/// Plays the table's sounds as AudioSystem asks, the way BgmMgr plays its music: Audios holds one
/// clip for each AudioSystem.AudioType, in the enum's order. It listens from its Start, before any
/// sound is asked for.
/// </summary>
public class AudioMgr : MonoBehaviour
{
    public AudioClip[] Audios;

    void Start()
    {
        SystemMgr.Instance.AudioSystem.OnPlayAuto += OnPlayAuto;
        SystemMgr.Instance.AudioSystem.OnPlayManual += OnPlayManual;
        SystemMgr.Instance.AudioSystem.OnUpdateVolume += OnUpdateVolume;
    }

    void OnApplicationQuit()
    {
        SystemMgr.Instance.AudioSystem.OnPlayAuto -= OnPlayAuto;
        SystemMgr.Instance.AudioSystem.OnPlayManual -= OnPlayManual;
        SystemMgr.Instance.AudioSystem.OnUpdateVolume -= OnUpdateVolume;
    }

    private void OnPlayAuto(AudioSystem.AudioType type)
    {
        OnPlayManual(type, 0, false);
    }

    /// <summary>
    /// AUDIO_NONE stops the sound. index is not used: each sound has one clip.
    /// </summary>
    private void OnPlayManual(AudioSystem.AudioType type, int index, bool loop)
    {
        if (type == AudioSystem.AudioType.AUDIO_NONE)
        {
            audio.Stop();
            return;
        }
        audio.clip = Audios[(int)type];
        audio.loop = loop;
        audio.Play();
    }

    private void OnUpdateVolume(bool soundOn, int soundVolume)
    {
        audio.volume = soundOn ? soundVolume / 100.0f : 0;
    }
}
