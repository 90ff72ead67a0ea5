using UnityEngine;

/// <summary>
/// The lobby's sound: one source for the music and one for the effects, each with its volume
/// (0 to 1). The sounds themselves are blank placeholders.
/// </summary>
public class MusicController
{
    private static MusicController instance;

    private AudioSource music;
    private AudioSource sfx;

    public static MusicController GetInstance()
    {
        if (instance == null || !instance.music)
        {
            instance = new MusicController();
        }
        return instance;
    }

    private MusicController()
    {
        GameObject holder = new GameObject("MusicController");
        music = holder.AddComponent<AudioSource>();
        music.loop = true;
        sfx = holder.AddComponent<AudioSource>();
    }

    public void SetVolume_Music(float volume)
    {
        music.volume = volume;
    }

    public void SetVolume_SFX(float volume)
    {
        sfx.volume = volume;
    }

    public void PlaySFX(SFXType type)
    {
        AudioClip clip = new AudioClip();
        clip.name = type.ToString();
        sfx.clip = clip;
        sfx.Play();
    }
}
