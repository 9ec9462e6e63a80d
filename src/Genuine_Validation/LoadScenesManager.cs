/*
 * Starts an asynchronous scene load by name. LoadShow switches the second-level UI to interface 6,
 * raises the loading flag and starts a coroutine that begins the load. Update then copies the
 * operation's progress into m_slider every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
namespace Assets.Scripts.Genuine_Validation
{
    class LoadScenesManager : MonoBehaviour
    {
        [SerializeField]
        private Slider m_slider;
        private bool isAsynBool;
        private AsyncOperation myAsyn;
        public static LoadScenesManager _Instance;
        void Awake()
        {
            _Instance = this;
            isAsynBool = false;
        }

        void Update()
        {
            if (isAsynBool)
            {
                m_slider.value = myAsyn.progress;
      
            }
            else 
            {
                isAsynBool = false;
            }
        }
        public void LoadShow(string name) {
            UIClassSecondLevel._InstanceSecondLevel.ChangeInterface(6);
            isAsynBool = true;
            // StartCoroutine runs LoadScene up to its first yield at once, so myAsyn is assigned
            // before the next Update reads it.
            StartCoroutine(LoadScene(name));

        }
        IEnumerator LoadScene(string SceneName)
        {
           
            myAsyn = SceneManager.LoadSceneAsync(SceneName);
            yield return myAsyn;
        }
    }
}
