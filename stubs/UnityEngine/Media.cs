// Stand-in for Unity's animation, sound, particles and camera: they only record their state.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class Animation : Component
    {
        public AnimationClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        /// <summary>
        /// Any name starts playing here, unlike Unity, which plays nothing and returns false when
        /// no animation has that name.
        /// </summary>
        public void Play(string name)
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool playOnAwake = true;
        private bool playing;
        private double startTime;

        // From Play until Stop, or until the clip's length has passed.
        public bool isPlaying => playing && clip != null && Engine.Now - startTime < clip.length;

        public void Play()
        {
            playing = clip != null;
            startTime = Engine.Now;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Camera : Behaviour
    {
    }
}
