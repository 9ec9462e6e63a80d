/*
 * Plays named sound effects through two audio sources, one for one-shot clips and one for a single
 * looping clip. Start indexes both clip arrays by clip name. PlaySound and LoopSound look names up
 * there and silently ignore names they don't find, so calls made before Start finds nothing.
 * StopSound and PlayVolume act on both sources together.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Communal
{
    class SoundManages : MonoBehaviour
    {
        public static SoundManages _InstanceSound;
        [SerializeField]
        AudioClip[] m_AudioClip;
        [SerializeField]
        AudioSource m_AudioSource;
        [SerializeField]
        AudioClip[] m_LoopAudioClips;
        [SerializeField]
        AudioSource m_LoopAudioSource;
        Dictionary<string, AudioClip> AudioDict = new Dictionary<string, AudioClip>();
        Dictionary<string, AudioClip> AudioDictLoop = new Dictionary<string, AudioClip>();
        void Start()
        {
            foreach (AudioClip item in m_AudioClip)
            {
                // Dictionary.Add throws on a repeated key, so every clip name within each array
                // must be unique.
                AudioDict.Add(item.name, item);
            }
            foreach (AudioClip item in m_LoopAudioClips)
            {
                AudioDictLoop.Add(item.name, item);
            }
        }
        void Awake()
        {
            _InstanceSound = this;
        }
        public void PlaySound(string name)
        {
            AudioClip clip;
            if (AudioDict.TryGetValue(name, out clip))
            {
                // Stopping first cuts off any earlier one-shot, so only the newest effect is
                // heard.
                if (m_AudioSource.isPlaying)
                {
                    m_AudioSource.Stop();
                    m_AudioSource.PlayOneShot(clip);
                }
                else
                {
                    m_AudioSource.PlayOneShot(clip);
                }
            }

        }
        public void LoopSound(string Name)
        {
            AudioClip clip;
            if (AudioDictLoop.TryGetValue(Name, out clip))
            {
                // Replaces the looping clip and restarts it from the beginning, even when the same
                // clip was already playing.
                m_LoopAudioSource.clip = clip;
                m_LoopAudioSource.loop = true;
                if (m_LoopAudioSource.isPlaying)
                {
                    m_LoopAudioSource.Stop();
                    m_LoopAudioSource.Play();
                }
                else
                {
                    m_LoopAudioSource.Play();
                }
            }

        }
        //暂停两个音源的声音
        public void StopSound()
        {
            m_AudioSource.Stop();
            m_LoopAudioSource.Stop();
        }
        /// <summary>
        /// The first value sets the one-shot source volume, the second the looping source volume.
        /// </summary>
        public void PlayVolume(float VolumeFri, float VolumeSec)
        {
            m_AudioSource.volume = VolumeFri;
            m_LoopAudioSource.volume = VolumeSec;
        }
    }
}
