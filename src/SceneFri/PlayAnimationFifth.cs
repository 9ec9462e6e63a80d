/*
 * Keeps two objects rotating and, on click, plays a one-shot clip with two sounds, tracking
 * progress in Counts. A click sets 1. Counts moves to 2 once the clip passes half its length,
 * playing "5-2", then to 3 near the end, which unlocks clicks. It then moves to 4 after showing
 * the arrow and idles there until the next click.
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationFifth:MonoBehaviour
    {
        private int Counts = 0;
        [SerializeField]
        private Transform m_Trans;
        private Animation m_Anima;
        [SerializeField]
        private GameObject m_ObjRotate;
        [SerializeField]
        private Transform m_bg;
        private bool isPlaying = false;
        [SerializeField]
        private GameObject m_arrowMark;

        /// <summary>
        /// Awake sets up the clip before any Start or click can play it.
        /// </summary>
        void Awake()
        {
            m_Anima = m_Trans.GetComponent<Animation>();
            m_Anima["Take 001"].wrapMode = WrapMode.Once;
            m_Anima["Take 001"].speed = 1f;
        }

        void Start()
        {
            SoundManages._InstanceSound.LoopSound("5-0");
        }

        void OnMouseUpAsButton()
        {
           
            if (isPlaying)
            {
                return;
            }
            m_Anima.Play("Take 001");
            SoundManages._InstanceSound.PlaySound("5-1");
            isPlaying = true;
            Counts = 1;
            m_arrowMark.SetActive(false);
        }

        void Update()
        {
            // m_ObjRotate turns 720 degrees per second, which is two full turns, and m_bg turns 10
            // degrees per second. Both rotations run every frame regardless of Counts.
            m_ObjRotate.transform.Rotate(Vector3.back*Time.deltaTime*720f,Space.Self);
            m_bg.Rotate(Vector3.back*Time.deltaTime*10f,Space.Self);

            if (Counts == 1)
            {
                if (m_Anima["Take 001"].normalizedTime > 0.5f)
                {
                         SoundManages._InstanceSound.PlaySound("5-2");
                    Counts++;
                }
            }
            else if (Counts == 2)
            {
                // isPlaying is cleared at 98% of the clip, one frame before step 3 shows the arrow
                // mark again.
                if (m_Anima["Take 001"].normalizedTime > 0.98f)
                {
                    
                    isPlaying = false;
                    Counts++;
                }

            }
            else if (Counts == 3)
            {
                m_arrowMark.SetActive(true);
                Counts++;
            }
        }
    }
}
