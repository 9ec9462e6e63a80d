/*
 * Drives a try-on screen where each button in m_Buttons is wired in Awake to one click handler.
 * Depending on the button, the handler forwards a numbered card event to LoadModelClassSecond,
 * clears the loaded model, takes a screenshot, toggles sound or leaves for the main scene. The
 * Image objects in m_Images act as mutually exclusive panels, switched by TrafficIntenfaceChanged
 * and reachable through the static _Instance. A screenshot runs as a ScreenshotManager coroutine
 * while the buttons are hidden behind shadeImage for one second. Start subscribes to
 * ScreenshotManager's static save events and OnDestroy removes those handlers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Assets.Scripts.Genuine_Validation
{
    class TryOnUIManager : MonoBehaviour
    {

        [SerializeField]
        private Image[] m_Images;
        [SerializeField]
        private Button[] m_Buttons;

        Texture2D texture;
        /// <summary>
        /// saved and saveSec are set to true by the ScreenshotManager save-event handlers, and
        /// nothing in this class resets them.
        /// </summary>
        bool saved = false;
        bool saveSec = false;
        [SerializeField]
        private Image shadeImage;

        /// <summary>
        /// Starts false, so the first press of m_Buttons[12] mutes and shows NewImage.
        /// </summary>
        bool isMuted;
        [SerializeField]
        Sprite NewImage;
        [SerializeField]
        Sprite OldImage;

        /// <summary>
        /// Holds whichever instance ran Awake last.
        /// </summary>
        public static TryOnUIManager _Instance;
        void Awake()
        {
            _Instance = this;
            for (int a = 0; a < m_Buttons.Length; a++)
            {
                // Copied into a local so each listener captures its own button; a lambda capturing
                // the loop variable a would see its final value, m_Buttons.Length, and index past
                // the end of the array.
                Button btns = m_Buttons[a];
                m_Buttons[a].onClick.AddListener(() => { TrafficBtnsOnClick(btns); });
            }
        }

        void Start()
        {
            Init();
            texture = null;
            ScreenshotManager.ScreenshotFinishedSaving += ScreenshotSaved;
            ScreenshotManager.ImageFinishedSaving += ImageSaved;
        }


        private void Init()
        {
            TrafficIntenfaceChanged(0);
            shadeImage.gameObject.SetActive(false);
        }



        /// <summary>
        /// Finds the pressed button by comparing its name with each slot in order, so slots need
        /// distinct names and the first matching slot wins. A name that matches no earlier slot
        /// reaches m_Buttons[14], so the array needs at least 15 entries.
        /// </summary>
        private void TrafficBtnsOnClick(Button btn)
        {
            // Switches to panel 1 for every button first; the branches for m_Buttons[10], [13] and
            // [14] then switch again, while the screenshot and mute buttons leave panel 1 showing.
            TrafficIntenfaceChanged(1);
            if (btn.name == m_Buttons[0].name)
            {
                // Slots 0 to 9 map to card events 1 to 10; for example m_Buttons[3] sends
                // LeaveCardEvent(4).
                LoadModelClassSecond._InstanceL.LeaveCardEvent(1);
            }
            else if (btn.name == m_Buttons[1].name)
            {
                LoadModelClassSecond._InstanceL.LeaveCardEvent(2);
            }
            else if (btn.name == m_Buttons[2].name)
            {
                LoadModelClassSecond._InstanceL.LeaveCardEvent(3);
            }
            else if (btn.name == m_Buttons[3].name)
            {
                LoadModelClassSecond._InstanceL.LeaveCardEvent(4);
            }
            else if (btn.name == m_Buttons[4].name)
            {
                LoadModelClassSecond._InstanceL.LeaveCardEvent(5);
            }
            else if (btn.name == m_Buttons[5].name)
            {
                LoadModelClassSecond._InstanceL.LeaveCardEvent(6);
            }
            else if (btn.name == m_Buttons[6].name)
            {
                LoadModelClassSecond._InstanceL.LeaveCardEvent(7);
            }
            else if (btn.name == m_Buttons[7].name)
            {
                LoadModelClassSecond._InstanceL.LeaveCardEvent(8);
            }
            else if (btn.name == m_Buttons[8].name)
            {
                LoadModelClassSecond._InstanceL.LeaveCardEvent(9);
            }
            else if (btn.name == m_Buttons[9].name)
            {
                LoadModelClassSecond._InstanceL.LeaveCardEvent(10);
            }
            else if (btn.name == m_Buttons[10].name)
            {
                // Stops sound, returns to panel 0 and destroys the model; m_Buttons[13] performs
                // the same three steps in a different order.
                Assets.Scripts.Communal.SoundManages._InstanceSound.StopSound();
                TrafficIntenfaceChanged(0);
                LoadModelClassSecond._InstanceL.DestroyEvent();
            }
            else if (btn.name == m_Buttons[11].name)
            {
                Assets.Scripts.Communal.SoundManages._InstanceSound.PlaySound("cshutter");
                ScreenShotEvent();
            }
            else if (btn.name == m_Buttons[12].name)
            {
                // Alternates on each press, and the sprite and isMuted change together so the icon
                // stays in step with the sound state.
                if (!isMuted)
                {
                    Assets.Scripts.Communal.SoundManages._InstanceSound.PlayVolume(0, 0);
                    m_Buttons[12].image.sprite = NewImage;
                    isMuted = true;
                }
                else
                {
                    Assets.Scripts.Communal.SoundManages._InstanceSound.PlayVolume(1, 0.65f);
                    m_Buttons[12].image.sprite = OldImage;
                    isMuted = false;
                }
            }
            else if (btn.name == m_Buttons[13].name)
            {
                TrafficIntenfaceChanged(0);
                Assets.Scripts.Communal.SoundManages._InstanceSound.StopSound();
                LoadModelClassSecond._InstanceL.DestroyEvent();
            }
            else if (btn.name == m_Buttons[14].name)
            {
                Assets.Scripts.Communal.SoundManages._InstanceSound.StopSound();
                // Panel 2 stays shown while TryOnLoadingScenes loads the main scene.
                TrafficIntenfaceChanged(2);
                TryOnLoadingScenes._Instance.LoadSceneName("Mainscenes");
            }
        }


        /// <summary>
        /// Shows only m_Images[index] and hides the rest; an index outside 0 to Length-1, such as 5
        /// with three images, hides every panel.
        /// </summary>
        public void TrafficIntenfaceChanged(int index)
        {
            for (int a = 0; a < m_Images.Length; a++)
            {
                if (a == index)
                {
                    m_Images[a].gameObject.SetActive(true);
                }
                else
                {
                    m_Images[a].gameObject.SetActive(false);
                }
            }
        }


        /// <summary>
        /// Starts the save coroutine, then hides every button and shows the shade; visibleButs
        /// undoes both one second later.
        /// </summary>
        void ScreenShotEvent()
        {
            StartCoroutine(ScreenshotManager.Save("QiCaiXiongMao", string.Empty, true));
            for (int a = 0; a < m_Buttons.Length; a++)
            {
                m_Buttons[a].gameObject.SetActive(false);
            }
            shadeImage.gameObject.SetActive(true);
            StartCoroutine(visibleButs());
        }
        private IEnumerator visibleButs()
        {
            // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the buttons stay
            // hidden.
            yield return new WaitForSeconds(1.0f);
            for (int a = 0; a < m_Buttons.Length; a++)
            {
                m_Buttons[a].gameObject.SetActive(true);
            }
            shadeImage.gameObject.SetActive(false);
        }

        void ScreenshotSaved()
        {
            saved = true;
        }

        void ImageSaved()
        {
            saveSec = true;
        }
        /// <summary>
        /// Removes the handlers from ScreenshotManager's static events, which would otherwise keep
        /// calling into this destroyed component.
        /// </summary>
        void OnDestroy()
        {
            ScreenshotManager.ScreenshotFinishedSaving -= ScreenshotSaved;
            ScreenshotManager.ImageFinishedSaving -= ImageSaved;
        }

    }
}
