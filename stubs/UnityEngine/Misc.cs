// Stand-in for Unity's ParticleSystem, GUITexture and GUI: no renderer, only the state the game reads.
namespace UnityEngine
{
    public class ParticleSystem : Behaviour
    {
        public float duration = 1f;
        public bool loop;
        public bool playOnAwake = true;
        bool playing;
        float startTime;

        void OnEnable()
        {
            if (playOnAwake) Play();
        }

        /// <summary>Playing until Stop, or until its duration has passed for one that does not loop.</summary>
        public bool isPlaying { get { return playing && (loop || Time.time - startTime < duration); } }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop() { playing = false; }

        public bool IsAlive(bool withChildren) { return isPlaying; }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public static class GUI
    {
        /// <summary>No immediate-mode input here: never pressed.</summary>
        public static bool Button(Rect position, string text) { return false; }
    }
}
