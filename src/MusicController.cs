/// <summary>
/// The lobby's music and sound effects.
/// </summary>
public class MusicController
{
    private static MusicController instance = new MusicController();

    public static MusicController GetInstance()
    {
        return instance;
    }

    public void SetVolume_Music(float volume)
    {
    }

    public void SetVolume_SFX(float volume)
    {
    }

    public void PlaySFX(SFXType type)
    {
    }
}
