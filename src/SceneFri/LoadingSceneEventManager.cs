/*
 * Starts an asynchronous scene load and mirrors its progress on a slider. LoadSceneName first
 * switches the traffic UI through TrafficIntenfaceChanged(2), then turns on the per-frame slider
 * update and starts the loading coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.SceneFri
{
    class LoadingSceneEventManager : MonoBehaviour
    {
        [SerializeField]
        private Slider m_slider;
        private bool isAsynBool = false;
        private AsyncOperation myAsyn;
        public static LoadingSceneEventManager _Instance;

        void Awake()
        {
            _Instance = this;
        }

        void Update()
        {
            if (isAsynBool)
            {
                m_slider.value = myAsyn.progress;
            }
        }

        public void LoadSceneName(string name)
        {
            TrafficUIManager._Instance.TrafficIntenfaceChanged(2);
            isAsynBool = true;
            // StartCoroutine runs loadScene up to its first yield at once, so myAsyn is set before
            // the next Update reads its progress.
            StartCoroutine(loadScene(name));
        }

        IEnumerator loadScene(string SceneName)
        {
            myAsyn = SceneManager.LoadSceneAsync(SceneName);
            yield return myAsyn;
        }
    }
}
