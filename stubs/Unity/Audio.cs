// Stand-in for the UnityEngine audio types: they keep their state, nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
