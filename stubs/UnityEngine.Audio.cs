/*
 * Stand-in for the game engine's audio (UnityEngine: AudioClip, AudioSource). No sound device: a
 * source prints each clip it starts, with its volume when that is not full.
 */
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Print(clip, loop ? " (loop)" : "");
        }

        public void PlayOneShot(AudioClip clip)
        {
            isPlaying = true;
            Print(clip, "");
        }

        public void Stop()
        {
            isPlaying = false;
        }

        private void Print(AudioClip played, string how)
        {
            Debug.Log("[sound] " + played.name + how + (volume == 1f ? "" : " volume " + volume));
        }
    }
}
