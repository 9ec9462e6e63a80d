/*
 * Card 2's model. Awake registers the static instance and hides the model; VisibleModelSec shows or
 * hides it. Once the model is on, Update plays the idle clip with the looping sound 2-0 and rings
 * phone page 1 with sound 2-9. The page's call button (BtnOnclick) plays the reaction clip once
 * with sound 2-1; when it ends, the model goes back to idle and shows its arrow mark.
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class playAnimationSec : MonoBehaviour
    {
        [SerializeField]
        private GameObject m_Obj;
        [SerializeField]
        private Transform m_Trans;
        private Animation m_Anima;
        private int Counts;
        [SerializeField]
        private GameObject m_ArrowMark;
        public static playAnimationSec _Instance;

        void Awake()
        {
            _Instance = this;
            VisibleModelSec(false);
        }

        void Start()
        {
            m_Anima = m_Trans.GetComponent<Animation>();
            m_Anima["AR_JT_2@1"].wrapMode = WrapMode.Loop;
            m_Anima["AR_JT_2@1"].speed = 1f;
            m_Anima["AR_JT_2@2"].wrapMode = WrapMode.Once;
            m_Anima["AR_JT_2@2"].speed = 1f;
        }

        public void VisibleModelSec(bool isBool)
        {
            m_Obj.SetActive(isBool);
        }

        public void BtnOnclick()
        {
            if (Counts == 1)
            {
                Counts = 2;
            }
        }

        void Update()
        {
            if (!m_Obj.activeSelf)
            {
                return;
            }
            if (Counts == 0)
            {
                m_ArrowMark.SetActive(false);
                m_Anima.Play("AR_JT_2@1");
                SoundManages._InstanceSound.LoopSound("2-0");
                SoundManages._InstanceSound.PlaySound("2-9");
                TrafficUIManager._Instance.PhoneInterface(1);
                Counts++;
            }
            else if (Counts == 2)
            {
                m_Anima.Play("AR_JT_2@2");
                SoundManages._InstanceSound.PlaySound("2-1");
                Counts++;
            }
            else if (Counts == 3)
            {
                if (m_Anima["AR_JT_2@2"].normalizedTime > 0.98f)
                {
                    m_Anima.Play("AR_JT_2@1");
                    m_ArrowMark.SetActive(true);
                    Counts++;
                }
            }
        }
    }
}
