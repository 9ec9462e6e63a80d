/*
 * Runs a model's two animation clips as a step sequence kept in Counts. While ScanArea reports the
 * card inside the frame, Update first starts the looping sound 3-0. After PlayAnima plays the
 * one-shot clip and turns on the light, Update waits for that clip to reach 98% of its length,
 * then returns to the looping clip and turns the light off. Step 4 is the resting state until the
 * next PlayAnima sets Counts back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Genuine_Validation;
namespace Assets.Scripts.SceneFri 
{
    class PlayAnimationGenuineValidation : MonoBehaviour
    {
        [SerializeField]
        private Transform m_Trans;
        Animation m_Anima;
        int Counts;
        [SerializeField]
        private GameObject m_LightSource;
        public static PlayAnimationGenuineValidation _InstenceAnimaThird;
        void Awake() 
        {
            _InstenceAnimaThird = this;
        }
        void Start()
        {
            m_Anima = m_Trans.GetComponent<Animation>();
            // Clip @1 loops as the idle motion and clip @2 plays once as the reaction; both must
            // exist on m_Trans's Animation component.
            m_Anima["AR_JT_3_qianting@1"].wrapMode = WrapMode.Loop;
             m_Anima["AR_JT_3_qianting@1"].speed = 1.0f;
             m_Anima["AR_JT_3_qianting@2"].wrapMode = WrapMode.Once;
             m_Anima["AR_JT_3_qianting@2"].speed = 1.0f;
             m_LightSource.SetActive(false);
        }
        public void PlayAnima(int counts)
        {
            m_Anima.Play("AR_JT_3_qianting@2");
            // Sound 3-2 plays only when the light is off, so a click during a running reaction
            // restarts the clip without the sound.
            if (!m_LightSource.activeSelf)
            {
                Communal.SoundManages._InstanceSound.PlaySound("3-2");
            }
           
            m_LightSource.SetActive(true);
            Counts=1;
            times = 0;
        }
          float times;
        void Update()
        {
            // Nothing advances while the card is outside the scan frame; the sequence resumes at
            // the same step once the card is back inside.
            if(!ScanArea._InstenceScan.HasRe)return;
          
                if (Counts == 0)
                {
                    Communal.SoundManages._InstanceSound.LoopSound("3-0");
                    Counts++;
                }
                else if (Counts == 1)
                {
                    // Step 1 adds one frame's time and advances in that same frame while times is
                    // under 2; PlayAnima resets times, so every tap passes through.
                    if (times < 2.0f)
                    {
                        times += Time.deltaTime;
                        Counts++;
                    }
                }
                else if (Counts == 2)
                {
                    // Waits until the one-shot clip passes 98% of its length.
                    if (m_Anima["AR_JT_3_qianting@2"].normalizedTime > 0.98)
                    {
                        Counts++;
                    }
                }
                else if (Counts == 3)
                {
                    m_Anima.Play("AR_JT_3_qianting@1");
                    m_LightSource.SetActive(false);
                    Counts++;
                }
            
          

        }
    }
}
