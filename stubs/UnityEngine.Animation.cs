/*
 * Stand-in for the game engine's legacy animation (UnityEngine: Animation, AnimationState,
 * AnimationClip, WrapMode). Clips are blank: each has a name and a length, and time runs with the
 * frames while the object is active. Loop wraps; Once and ClampForever hold at the end
 * (normalizedTime 1) until played again. Play starts a clip from the start and stops (rewinds) the
 * others.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        ClampForever = 8
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; private set; }

        public AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public sealed class AnimationState
    {
        internal bool enabled;
        public string name { get; internal set; }
        public WrapMode wrapMode;
        public float speed = 1f;
        public float time;
        public float length { get; internal set; }

        public float normalizedTime
        {
            get { return time / length; }
        }

        internal bool playing
        {
            get { return enabled && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.ClampForever || time < length); }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name]
        {
            get { return states.Find(s => s.name == name); }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.Add(new AnimationState { name = newName, length = clip.length });
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                return false;
            }
            // This rewinds the named clip too if it is already playing, which Unity does not do.
            Stop();
            state.enabled = true;
            Debug.Log("[anim] " + name + " plays " + animation);
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        public bool isPlaying
        {
            get { return states.Exists(s => s.playing); }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.playing;
        }

        public IEnumerator GetEnumerator()
        {
            return states.GetEnumerator();
        }

        internal void Advance(float dt)
        {
            foreach (AnimationState s in states)
            {
                if (!s.enabled)
                {
                    continue;
                }
                s.time += dt * s.speed;
                // Unity lets a looping state's time keep growing past the length, and stops and
                // rewinds a Once state at its end; this stub wraps Loop time and holds every other
                // mode at the end.
                if (s.time >= s.length)
                {
                    s.time = s.wrapMode == WrapMode.Loop ? s.time % s.length : s.length;
                }
            }
        }

        internal override void OnCloned()
        {
            List<AnimationState> copies = new List<AnimationState>();
            foreach (AnimationState s in states)
            {
                copies.Add(new AnimationState { name = s.name, length = s.length, wrapMode = s.wrapMode, speed = s.speed });
            }
            states = copies;
        }
    }
}
