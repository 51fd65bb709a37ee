// Stand-in for Unity's audio: there is no sound device here, so a source records what it plays.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank placeholder clip; its name says which sound it stands for.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            isPlaying = true;
            played.Add(clip);
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }
    }
}
