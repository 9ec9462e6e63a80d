/*
 * Drives a shared progress bar shown while scanned content appears. IsContentLoadEvent shows or
 * hides the slider and starts or stops the fill. Update fills the bar at 0.8 per second (about
 * 1.25 s to full), then resets it to 0 and hides it. Other scripts reach it through the static
 * _IntenfaceConten.
 */
using UnityEngine;
using UnityEngine.UI;
//同模块之间展示加载界面管理
namespace Assets.Scripts.Communal
{
    class ContentLoadingInterface : MonoBehaviour
    {
        [SerializeField]
        private Slider m_SliderLoad;
        public static ContentLoadingInterface _IntenfaceConten;
        private bool goLoad;
        private void Awake()
        {
            _IntenfaceConten = this;
            // Starts hidden and idle.
            IsContentLoadEvent(false,false);
        }
       
        void Update()
        {
            if (!goLoad)return;
            if (m_SliderLoad.value < 1.0f)
            {
                m_SliderLoad.value += Time.deltaTime * 0.8f;
            }
            else
            {
                goLoad = false;
                m_SliderLoad.value = 0.0f;
                m_SliderLoad.gameObject.SetActive(false);
            }

        }
        public void IsContentLoadEvent(bool isBool,bool SliderBool)
        {
            m_SliderLoad.gameObject.SetActive(SliderBool);
            goLoad = isBool;
        }
    }
}
