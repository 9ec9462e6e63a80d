/*
 * Shows a loading image and loads a named scene asynchronously, copying the load progress to a
 * slider each frame, and exposes itself through the static _InstarceLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

namespace Assets.Scripts.Main
{
    class LoadSecenEvent : MonoBehaviour
    {

        [SerializeField]
        private Image m_loadImage;
        [SerializeField]
        private Slider m_Slider;
        private bool isAsyn;
        /// <summary>
        /// Assigned inside loadScene; StartCoroutine runs that coroutine up to its yield
        /// immediately, so the field is set before Update next reads it.
        /// </summary>
        private AsyncOperation myAsyn;
        /// <summary>
        /// 用于加载场景的类
        /// </summary>
        public static LoadSecenEvent _InstarceLoad;


        void Awake()
        {
            _InstarceLoad = this;
            m_loadImage.gameObject.SetActive(false);
        }
        void Update()
        {
            if (isAsyn)
            {
                // The operation's progress rises from 0 toward 1 as the scene loads.
                m_Slider.value = myAsyn.progress;
            }
            else
            {
                isAsyn = false;
            }
        }

        /// <summary>
        /// 加载场景图片事件
        /// </summary>
        public void LoadShow(string sceneName)
        {
            m_loadImage.gameObject.SetActive(true);
            isAsyn = true;
            StartCoroutine(loadScene(sceneName));


        }

        /// <summary>
        /// 加载场景携程
        /// </summary>
        IEnumerator loadScene(string scene_name)
        {
            myAsyn = SceneManager.LoadSceneAsync(scene_name);




            yield return myAsyn;
        }
    }
}
