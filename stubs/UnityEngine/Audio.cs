// Stand-in for the Unity engine: audio keeps its state (clip, playing); no sound device is used.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        private bool _paused;

        public AudioClip clip { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            _paused = false;
        }

        public void Pause()
        {
            _paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            if (_paused)
            {
                isPlaying = true;
                _paused = false;
            }
        }

        public void Stop()
        {
            isPlaying = false;
            _paused = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            // a one-shot leaves no state behind; there is no sound device to play it on
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
