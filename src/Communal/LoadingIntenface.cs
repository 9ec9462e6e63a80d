/*
 * Fills a transition slider from 0 to 1 over about one second after IsLoadingEvent(1) resets and
 * starts it. Index 2 and any other value change nothing. The static instance is only set in Start,
 * so callers must run after that.
 */
using UnityEngine;
using UnityEngine.UI;

//不同部分之间的转场界面滑动条控制效果

namespace Assets.Scripts.Communal {
    class LoadingIntenface : MonoBehaviour {
        [SerializeField]
        private Slider m_Slider;
      
        private bool isGo;
        public static LoadingIntenface _Instance;
        // Use this for initialization
        void Start() {
            _Instance = this;
        }

        // Update is called once per frame
        void Update() {
            if (!isGo) return;
            if (m_Slider.value < 1.0f && isGo)
            {
                // When the fill ends, the slider is left at full rather than reset.
                m_Slider.value += Time.deltaTime;
            }
           
            else
            {
                
                    isGo = false;
              
            }
           
        }
        public void IsLoadingEvent(int index) {
            switch (index) {
                case 1:
                    isGo = true;
                    m_Slider.value = 0.0f;
                    break;
                case 2:
                 break;
            }
        }
    }
}
