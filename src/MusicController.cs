using UnityEngine;

/// <summary>
/// The lobby's sound: one source for the music and one for the effects, each with its volume
/// (0 to 1). The music plays from the start, at the saved music volume (0 with sound off). The
/// sounds themselves are blank placeholders.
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
        music.clip = new AudioClip();
        music.clip.name = "LobbyMusic";
        sfx = holder.AddComponent<AudioSource>();
        SetVolume_Music(PlayerProfile.s_Settings.SoundOn ? PlayerProfile.s_Settings.MusicVolume * 0.01f : 0.0f);
        music.Play();
        DEBUG.Audio("MusicController: playing " + music.clip.name);
    }

    public void SetVolume_Music(float volume)
    {
        music.volume = volume;
        DEBUG.Audio("MusicController: music volume " + volume);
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
