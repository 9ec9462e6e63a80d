/*
 * Drives a click-started clip sequence on m_Trans, reached through the static
 * _InstenceNinthScenes. PlayAnimations starts it only when AnimaCounts is 0, so clicks during the
 * sequence do nothing. Update then plays clip @2 with sound "9-9" at 40%, waits until 90%, loops
 * clip @4 for about two seconds, and plays clip @3 with "9-1" until 90%. Finally it returns to
 * loop @1, resets to 0 and shows the arrow.
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationNinthScene:MonoBehaviour
    {
        private Animation m_Anima;
        [SerializeField]
        private Transform m_Trans;
        private int AnimaCounts = 0;
        /// <summary>
        /// Assigned in Awake; if several instances exist, the last one to wake is the one the click
        /// script calls.
        /// </summary>
        public static PlayAnimationNinthScene _InstenceNinthScenes;
        [SerializeField]
        private GameObject m_ArrowMark;
        private float times = 0;

        void Awake()
        {
            _InstenceNinthScenes = this;
        }
        void Start()
        {
            m_Anima = m_Trans.GetComponent<Animation>();
            m_Anima["AR_JT_9@1"].wrapMode = WrapMode.Loop;
            m_Anima["AR_JT_9@1"].speed = 1f;
            m_Anima["AR_JT_9@2"].wrapMode = WrapMode.Once;
            m_Anima["AR_JT_9@2"].speed = 1f;
            m_Anima["AR_JT_9@3"].wrapMode = WrapMode.Once;
            m_Anima["AR_JT_9@3"].speed = 1f;
            m_Anima["AR_JT_9@4"].wrapMode = WrapMode.Loop;
            m_Anima["AR_JT_9@4"].speed =1f;

            m_Anima.Play("AR_JT_9@1");
            SoundManages._InstanceSound.LoopSound("9-0");
        }

        public void PlayAnimations(int counts)
        {
            // Zero is the only idle state; every other value means a sequence is running.
            if (AnimaCounts == 0)
            {
                m_ArrowMark.SetActive(false);
                SoundManages._InstanceSound.PlaySound("9-1");
                m_Anima.Play("AR_JT_9@2");
                AnimaCounts = 1;
            }
        }

        void Update()
        {
            if (AnimaCounts == 1)
            {
                // Steps 1 and 2 both read clip @2's progress: the sound plays past 40%, and the
                // sequence moves on past 90%.
                if (m_Anima["AR_JT_9@2"].normalizedTime > 0.4f)
                {
                    SoundManages._InstanceSound.PlaySound("9-9");
                    AnimaCounts++;
                }
            }
            else if (AnimaCounts == 2)
            {
                if (m_Anima["AR_JT_9@2"].normalizedTime > 0.9f)
                {
                    AnimaCounts++;
                }

            }
            else if (AnimaCounts == 3)
            {
                m_Anima.Play("AR_JT_9@4");
               AnimaCounts++;
            }
            else if (AnimaCounts == 4)
            {
                // times is reset when step 4 ends, so every run holds clip @4 for just over two
                // seconds.
                if (times < 2f)
                {
                    times += Time.deltaTime;
                }
                else
                {
                    times = 0f;
                    AnimaCounts++; 
                }
            }
            else if (AnimaCounts == 5)
            {
                m_Anima.Play("AR_JT_9@3");
                SoundManages._InstanceSound.PlaySound("9-1");
                AnimaCounts++;
            }
            else if (AnimaCounts == 6)
            {
                if (m_Anima["AR_JT_9@3"].normalizedTime >0.9f)
                {
                    AnimaCounts++;
                }
            }
            else if (AnimaCounts == 7)
            {
                // The idle loop resumes one frame before step 8 reopens PlayAnimations and shows
                // the arrow.
                m_Anima.Play("AR_JT_9@1");
                AnimaCounts++;
            }
            else if (AnimaCounts == 8)
            {
                AnimaCounts = 0;
                m_ArrowMark.SetActive(true);
            }
            
        }
    }
}
