/*
 * Runs a traffic-light cycle and exposes a static instance, so click scripts can read isRun and
 * trigger the runner's clips. Update steps through Counts. Step 0 starts the looping taxi clip and
 * sound "1-0" with green lit. Step 1 plays "green" and shows the arrow. Step 2 waits six seconds.
 * Step 3 starts the bus clip, lights red and sets isRun. Step 4 waits until the bus clip passes
 * 90%. Step 5 relights green, clears isRun and goes back to 1. The cycle repeats with no clicks
 * needed.
 */
using Assets.Scripts.Communal;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class PlayAnimationFrist:MonoBehaviour
    {
        [SerializeField]
        private Transform m_Bus;
        private Animation m_BusAnima;
        [SerializeField]
        private Transform m_Taxi;
        private Animation m_TaxiAnima;
        [SerializeField]
        private Transform m_Runboy;
        private Animation m_RunboyAnima;
        private int Counts = 0;
        private float Times = 0f;
        [SerializeField]
        private Transform m_Red;
        [SerializeField]
        private Transform m_Green;
        /// <summary>
        /// Set in Awake, so scripts that read it in their Start or later find it assigned; another
        /// instance waking later would overwrite it.
        /// </summary>
        public static PlayAnimationFrist _PlayAnimaFrist;
        public bool isRun=false;
        [SerializeField]
        private GameObject m_ArrowMark;

        void Start()
        {
            m_BusAnima=m_Bus.GetComponent<Animation>();
            m_BusAnima["Take 001"].wrapMode = WrapMode.Once;
            m_BusAnima["Take 001"].speed = 1f;

            m_TaxiAnima=m_Taxi.GetComponent<Animation>();
            m_TaxiAnima["Take 001"].wrapMode=WrapMode.Loop;
            m_TaxiAnima["Take 001"].speed = 1f;

            m_RunboyAnima=m_Runboy.GetComponent<Animation>();
            m_RunboyAnima["ar_jt_1_jqr@1"].wrapMode = WrapMode.Once;
            m_RunboyAnima["ar_jt_1_jqr@1"].speed = 1f;
            m_RunboyAnima["ar_jt_1_jqr@2"].wrapMode = WrapMode.Once;
            m_RunboyAnima["ar_jt_1_jqr@2"].speed = 1f;
        }

        void Awake()
        {
            _PlayAnimaFrist = this;
        }

        /// <summary>
        /// Shows exactly the lights passed as true; every call in this class passes one true and
        /// one false.
        /// </summary>
        private void ChangeLight(bool isBoolRed,bool isBoolGreen)
        {
          m_Red.gameObject.SetActive(isBoolRed);
            m_Green.gameObject.SetActive(isBoolGreen);
        }

        public void RunBoyAnima(int ints)
        {
            m_ArrowMark.SetActive(false);

            if (ints%2==0)
            {
                m_RunboyAnima.Play("ar_jt_1_jqr@1");
            }
            else
            {
                m_RunboyAnima.Play("ar_jt_1_jqr@2");
            }

        }

        void Update()
        {
            if (Counts == 0)
            {
                m_TaxiAnima.Play("Take 001");
                SoundManages._InstanceSound.LoopSound("1-0");
                ChangeLight(false,true);
                Counts++;
                m_ArrowMark.SetActive(false);
            }
            else if (Counts == 1)
            {
                SoundManages._InstanceSound.PlaySound("green");
                Counts++;
                m_ArrowMark.SetActive(true);

            }
            else if(Counts==2)
            {
                // Times is reset when the wait ends, so each green wait lasts just over six
                // seconds.
                Times += Time.deltaTime;
                if (Times > 6f)
                {
                    Counts++;
                    Times = 0f;
                }
            }
            else if (Counts == 3)
            {
                m_BusAnima.Play("Take 001");
                ChangeLight(true,false);
                isRun = true;
                Counts++;
            }
            else if (Counts == 4)
            {
                if (m_BusAnima["Take 001"].normalizedTime > 0.9f)
                {
                    Counts++;
                }
            }
            else if (Counts == 5)
            {
                ChangeLight(false,true);
                isRun = false;
                // Going back to 1 rather than 0 keeps the taxi clip and sound "1-0" from being
                // restarted every cycle.
                Counts = 1;
            }
        }
    }
}
