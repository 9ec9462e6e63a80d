/*
 * Runs the on-screen controls of this scene. It wires every button in m_Buttons and m_phoneBtns to
 * a handler that tells buttons apart by name, and it offers methods that show one panel of a group
 * at a time. Button actions load other scenes through LoadingSceneEventManager, toggle muting
 * through SoundManages, take a screenshot while hiding the buttons for one second, open a web
 * page, or dismiss a hint. The phone buttons forward to playAnimationSec or PlayAnimationTenth and
 * then close the phone panels. Screenshot events are subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.Scripts.Communal;
namespace Assets.Scripts.SceneFri
{
    class TrafficUIManager : MonoBehaviour
    {
        [SerializeField]
        private Image[] m_Images;
        [SerializeField]
        private Button[] m_Buttons;
        //用于声明<Texture2D>的变量用于引用内存中的截屏图
        Texture2D texture;
        //定义bool变量用于区分截屏是否已经完成保存
        bool saved;
        //定义bool变量用于区分图片是否已经完成保存
        bool saveSec;
        [SerializeField]
        private Image shadeImage;
        /// <summary>
        /// False means sound is on; the fourth button flips it and swaps that button's sprite
        /// between NewImage and OldImage.
        /// </summary>
        bool isMuted;
        [SerializeField]
        private Sprite NewImage;
        [SerializeField]
        private Sprite OldImage;
        [SerializeField]
        private Image[] promptMessage;
        [SerializeField]
        private Image[] m_phoneInterface;
        [SerializeField]
        private Button[] m_phoneBtns;

        [SerializeField]
        private GameObject m_Hint;
        /// <summary>
        /// Assigned first in Awake, so PlayAnimationTenth and other components can reach this
        /// instance.
        /// </summary>
        public static TrafficUIManager _Instance;
        void Awake()
        {
            _Instance = this;
            // Shows or hides the hint based on the saved preference before any button can close
            // it.
            ToHide();
            for (int i = 0; i < m_Buttons.Length; i++)
            {
                // The copy made inside the loop gives each listener its own button; a lambda that
                // used i would read the shared loop variable's final value when clicked.
                Button btns = m_Buttons[i];
                m_Buttons[i].onClick.AddListener(() => TrafficBtnsOnClick(btns));
            }
            for (int j = 0; j < m_phoneBtns.Length; j++)
            {
                Button btn = m_phoneBtns[j];
                m_phoneBtns[j].onClick.AddListener(() => PhoneOnClick(btn));
            }
        }
        void Start()
        {
            Init();
            //截屏初始化，将texture变量引用置为空
            texture = null;
            //监听ScreenshotFinishedSaving事件来执行ScreenshotSaved函数
            ScreenshotManager.ScreenshotFinishedSaving += ScreenshotSaved;
            // These are static events on ScreenshotManager and are removed in OnDestroy; without
            // that removal, a destroyed instance would still be called after a scene change.
            ScreenshotManager.ImageFinishedSaving += ImageSaved;
        }
        private void Init()
        {
            // Start state: only the first image, only the first scan prompt, both phone panels
            // hidden, and the shade off.
            TrafficIntenfaceChanged(0);
            ScanPromptMessage(1);
            PhoneInterface(3);
            shadeImage.gameObject.SetActive(false);
        }
        /// <summary>
        /// Buttons are matched by name against fixed slots 0 to 6, so names in m_Buttons must
        /// differ; if two buttons share a name, the earlier slot's action runs.
        /// </summary>
        private void TrafficBtnsOnClick(Button btn)
        {
            if (btn.name == m_Buttons[0].name)
            {
                PhoneInterface(3);
                LoadingSceneEventManager._Instance.LoadSceneName("Mainscenes");//进入主场景

            }
            else if (btn.name == m_Buttons[1].name)
            {
                SoundManages._InstanceSound.StopSound();
                LoadingSceneEventManager._Instance.LoadSceneName("Mainscenes");//退出该场景，进入主场景
            }
            else if (btn.name == m_Buttons[2].name)
            {
                SoundManages._InstanceSound.PlaySound("cshutter");
                ScreenShotEvent();

            }
            else if (btn.name == m_Buttons[3].name)
            {
                if (!isMuted)
                {
                    // The volume values are passed through as given; unmuting restores 1.0 and
                    // 0.65.
                    SoundManages._InstanceSound.PlayVolume(0, 0);
                    m_Buttons[3].image.sprite = NewImage;
                    isMuted = true;
                }
                else
                {
                    SoundManages._InstanceSound.PlayVolume(1.0f, 0.65f);
                    m_Buttons[3].image.sprite = OldImage;
                    isMuted = false;
                }
            }
            else if (btn.name == m_Buttons[4].name)
            {
                // Clearing the flag stops TrafficLoadObjManager's card events before the scene
                // reload.
                TrafficLoadObjManager._Instance.isScanSucceed = false;
                SoundManages._InstanceSound.StopSound();
                PhoneInterface(3);
                LoadingSceneEventManager._Instance.LoadSceneName("ARscenes");
            }
            else if (btn.name == m_Buttons[5].name)
            {
                // Opens a fixed external page with Application.OpenURL.
                Application.OpenURL("http://www.demo-site.example/demo/demo.html");
            }
            else if (btn.name == m_Buttons[6].name)
            {
                m_Hint.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Shows only m_Images[index]; an index outside the array hides them all.
        /// </summary>
        public void TrafficIntenfaceChanged(int index)
        {
            for (int i = 0; i < m_Images.Length; i++)
            {
                if (i == index)
                {
                    m_Images[i].gameObject.SetActive(true);
                }
                else
                {
                    m_Images[i].gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 1 shows the first prompt, 2 shows the second, 3 hides both; any other value changes
        /// nothing.
        /// </summary>
        public void ScanPromptMessage(int index)
        {
            switch (index)
            {
                case 1:
                    promptMessage[0].gameObject.SetActive(true);
                    promptMessage[1].gameObject.SetActive(false);
                    break;
                case 2:
                    promptMessage[0].gameObject.SetActive(false);
                    promptMessage[1].gameObject.SetActive(true);
                    break;
                case 3:
                    promptMessage[0].gameObject.SetActive(false);
                    promptMessage[1].gameObject.SetActive(false);
                    break;
            }
        }
        /// <summary>
        /// Same pattern for the two phone panels; PlayAnimationTenth calls this with 2, and the
        /// phone buttons and scene exits call it with 3.
        /// </summary>
        public void PhoneInterface(int index)
        {
            switch (index)
            {
                case 1:
                    m_phoneInterface[0].gameObject.SetActive(true);
                    m_phoneInterface[1].gameObject.SetActive(false);
                    break;
                case 2:
                    m_phoneInterface[0].gameObject.SetActive(false);
                    m_phoneInterface[1].gameObject.SetActive(true);
                    break;
                case 3:
                    m_phoneInterface[0].gameObject.SetActive(false);
                    m_phoneInterface[1].gameObject.SetActive(false);
                    break;
            }
        }
        /// <summary>
        /// Forwards the press to the scene sequence, then hides the phone panels;
        /// PlayAnimationTenth ignores the call unless it is waiting at step 5.
        /// </summary>
        public void PhoneOnClick(Button btn)
        {
            if (btn.name == m_phoneBtns[0].name)
            {
                playAnimationSec._Instance.BtnOnclick();
                PhoneInterface(3);
            }
            else if (btn.name == m_phoneBtns[1].name)
            {
                print("120");
                PlayAnimationTenth._Instance.PhoneOnClick();
                PhoneInterface(3);
            }
        }
        private void ScreenShotEvent()
        {
            // Saving starts as a coroutine, then every button is hidden and the shade is shown;
            // visibleButs undoes both one second later.
            StartCoroutine(ScreenshotManager.Save("ARPhotoAlbum", string.Empty, true));//开启存储
            for (int i = 0; i < m_Buttons.Length; i++)
            {
                m_Buttons[i].gameObject.SetActive(false);
            }
            shadeImage.gameObject.SetActive(true);
            StartCoroutine(visibleButs());
        }
        private IEnumerator visibleButs()
        {
            yield return new WaitForSeconds(1);
            for (int i = 0; i < m_Buttons.Length; i++)
            {
                m_Buttons[i].gameObject.SetActive(true);
            }
            shadeImage.gameObject.SetActive(false);
        }
        //定义截屏完成保存执行函数
        void ScreenshotSaved()
        {
            //用于区分截屏是否已经完成保存
            saved = true;

        }
        /// <summary>
        /// Set when ScreenshotManager reports that the image was saved, just as ScreenshotSaved
        /// does for the screenshot event.
        /// </summary>
        void ImageSaved()
        {
            //用于区分图片是否已经完成保存
            saveSec = true;

        }
        void OnDestroy()
        {
            //注销截屏资源管理事件
            ScreenshotManager.ScreenshotFinishedSaving -= ScreenshotSaved;

            ScreenshotManager.ImageFinishedSaving -= ImageSaved;


        }

        /// <summary>
        /// The hint is shown only when the preference key has never been saved; the seventh button
        /// hides it for the current session only, since this class never writes the key.
        /// </summary>
        void ToHide()
        {
            if (PlayerPrefs.HasKey("_wosaiKey"))
            {
                m_Hint.gameObject.SetActive(false);
            }
            else
            {
                m_Hint.gameObject.SetActive(true);
            }

        }
    }
}
