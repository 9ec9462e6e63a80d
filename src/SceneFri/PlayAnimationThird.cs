/*
 * Runs a small loop around one animated model: a looping sound and an arrow marker wait for a
 * click, then PlayAnima plays the second clip with a light shown. When that clip nearly ends, the
 * first clip resumes, the light goes off, and the loop returns to waiting. Counts holds the step;
 * step 1 stays idle until PlayAnima is called, as PlayAnimationThirdOnClick does.
 */
using UnityEngine;
using Assets.Scripts.Communal;
namespace Assets.Scripts.SceneFri
{
    class PlayAnimationThird : MonoBehaviour
    {
        [SerializeField]
        private Transform m_Trans;
        private Animation m_Anima;
        [SerializeField]
        private GameObject m_LightSource;
        private int Counts;
        private float times;
        [SerializeField]
        private GameObject m_ArrowMark;
        public static PlayAnimationThird _InstenceAnimaThird;

        void Awake()
        {
            _InstenceAnimaThird = this;
        }

        // Use this for initialization
        void Start()
        {
            m_Anima = m_Trans.GetComponent<Animation>();

            m_Anima["AR_JT_3_qianting@1"].wrapMode = WrapMode.Loop;
            m_Anima["AR_JT_3_qianting@1"].speed = 1.0f;

            m_Anima["AR_JT_3_qianting@2"].wrapMode = WrapMode.ClampForever;
            m_Anima["AR_JT_3_qianting@2"].speed = 1.0f;

            m_LightSource.SetActive(false);
        }
        /// <summary>
        /// Callable at any step; it restarts the second clip and jumps to step 2, whatever step is
        /// current.
        /// </summary>
        public void PlayAnima(int counts)
        {
			m_ArrowMark.SetActive(false);
            m_Anima.Play("AR_JT_3_qianting@2");
            SoundManages._InstanceSound.PlaySound("3-2");
            m_LightSource.SetActive(true);
            Counts = 2;
        }
        // Update is called once per frame
        void Update()
        {
            if (Counts == 0)
            {
                SoundManages._InstanceSound.LoopSound("3-0");
                Counts++;
				m_ArrowMark.SetActive(true);
            }
            else if (Counts == 2)
            {
                // 0.98 of the clip's length; ClampForever keeps the clip from wrapping before this
                // threshold is seen.
                if (m_Anima["AR_JT_3_qianting@2"].normalizedTime > 0.98)
                {
                    Counts++;
                }
            }
            else if (Counts == 3)
            {
                m_Anima.Play("AR_JT_3_qianting@1");
                m_LightSource.SetActive(false);
                // Returning to 0 replays the looping sound and shows the arrow again on the next
                // frame.
                Counts = 0;
            }
        }
    }
}
