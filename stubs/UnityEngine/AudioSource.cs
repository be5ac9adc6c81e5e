// Stand-in for the engine's AudioSource (not the real engine): makes no sound; it plays (isPlaying) from Play until Pause when it has a clip.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool playing;

        [field: SerializeField] public AudioClip clip { get; set; }

        [field: SerializeField] public float volume { get; set; } = 1f;

        public bool isPlaying
        {
            get { return playing && clip != null; }
        }

        public void Play()
        {
            playing = true;
        }

        public void Pause()
        {
            playing = false;
        }
    }
}
