/*
 * Loads a scene asynchronously by name. LoadSceneName switches the UI to interface 2 through
 * TryOnUIManager and starts the load in a coroutine. Update then copies the load progress into
 * m_Slider and logs it every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
namespace Assets.Scripts.Genuine_Validation
{
    class TryOnLoadingScenes : MonoBehaviour
    {
         [SerializeField]
        private Slider m_Slider;
        private bool isAsynBool;
        private AsyncOperation myAsyn;
        public static TryOnLoadingScenes _Instance;
        void Awake()
        {
            _Instance = this;
            isAsynBool = false;
        }

        void Update()
        {
            if (isAsynBool)
            {
                m_Slider.value = myAsyn.progress;
                print(">>>>>>>>"+myAsyn.progress);
            }
            else
            { 
             isAsynBool = false;
            }
        }
        public void LoadSceneName(string names) {
           
            TryOnUIManager._Instance.TrafficIntenfaceChanged(2);
            isAsynBool = true;
            // StartCoroutine runs Loading up to its yield at once, so myAsyn is assigned before
            // the next Update reads it.
            StartCoroutine(Loading(names));

        }
        IEnumerator Loading(string SceneName)
        {
            myAsyn = SceneManager.LoadSceneAsync(SceneName);
            yield return myAsyn;
        }
    }
}
