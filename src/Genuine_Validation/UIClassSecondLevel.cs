/*
 * Runs a level menu whose buttons load scenes, switch exclusive panels in m_Images, toggle sound,
 * take a screenshot or open a code scanner. A scanned code is posted with
 * SystemInfo.deviceUniqueIdentifier to a web service. When the JSON reply carries result "0", an
 * MD5 of code plus identifier and the code itself go to PlayerPrefs and panel 4 is shown; any
 * other result shows panel 5. Start initializes EasyCodeScanner and subscribes to its events and
 * ScreenshotManager's static events, and OnDestroy removes every handler. The static
 * _InstanceSecondLevel holds the last instance to run Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Security.Cryptography;


namespace Assets.Scripts.Genuine_Validation
{
    class UIClassSecondLevel : MonoBehaviour
    {
        [SerializeField]
        private Button[] m_Btns;
        [SerializeField]
        private Image[] m_Images;
        [SerializeField]
        private Image m_Hint;
        [SerializeField]
        private GameObject m_ScanCamera;
        GameObject ImageObj;
        GameObject ARcameraObj;
        GameObject ScanObj;
        GameObject ModelObj;
        [SerializeField]
        private Image m_succeed;
        [SerializeField]
        private Image m_error;

        /// <summary>
        /// Public flag set to true by m_Btns[5]; nothing in this class clears it.
        /// </summary>
        public bool isBoos;
        public static UIClassSecondLevel _InstanceSecondLevel;

        Texture2D texture;
        bool saved = false;
        bool saveSec = false;
        [SerializeField]
        private Image shadeImage;
        /// <summary>
        /// Filled from SystemInfo.deviceUniqueIdentifier in Start; it is sent with every scanned
        /// code and appended to the code before hashing.
        /// </summary>
        private string MacStr;
        private string dataStr;
        /// <summary>
        /// setCode and setSecretKey are assigned from the latest scan before the server replies,
        /// and SaveData stores them on success.
        /// </summary>
        public string setCode;
        public string setSecretKey;
        bool isMuted;
        [SerializeField]
        Sprite NewImage;
        [SerializeField]
        Sprite OldImage;

        void Awake()
        {
            for (int a = 0; a < m_Btns.Length; a++)
            {
                // A per-iteration local so each listener captures its own button rather than the
                // shared loop index.
                Button btns = m_Btns[a];
                m_Btns[a].onClick.AddListener(() => { OnBtnClick(btns); });
            }
            _InstanceSecondLevel = this;
        }
        void Start()
        {
            Init();
            m_ScanCamera.gameObject.SetActive(false);
            texture = null;
            ScreenshotManager.ScreenshotFinishedSaving += ScreenshotSaved;
            ScreenshotManager.ImageFinishedSaving += ImageSaved;

            // The scanner is initialized before its message and event handlers are attached.
            EasyCodeScanner.Initialize();
            EasyCodeScanner.OnScannerMessage += this.onScannerMessage;
            EasyCodeScanner.OnScannerEvent += this.onScannerEvent;
            EasyCodeScanner.OnDecoderMessage += this.onDecoderMessage;
            MacStr = SystemInfo.deviceUniqueIdentifier;

        }

        private void Init()
        {
            Assets.Scripts.Communal.SoundManages._InstanceSound.LoopSound("0-0");
            ChangeInterface(0);
            shadeImage.gameObject.SetActive(false);
        }

        private void OnBtnClick(Button btns)
        {
            // The sound is chosen before dispatch: the screenshot button plays the shutter, every
            // other button plays the click sound "0-1".
            if (btns.name == m_Btns[8].name)
            {
                Assets.Scripts.Communal.SoundManages._InstanceSound.PlaySound("cshutter");
            }
            else
            {
                Assets.Scripts.Communal.SoundManages._InstanceSound.PlaySound("0-1");
            }


            if (btns.name == m_Btns[0].name)
            {
                LoadScenesManager._Instance.LoadShow("Mainscenes");
            }
            else if (btns.name == m_Btns[1].name)
            {
                // The scan camera object is enabled before launching; scan results arrive through
                // the EasyCodeScanner events subscribed in Start.
                m_ScanCamera.gameObject.SetActive(true);
                EasyCodeScanner.launchScanner(true, "Scanning...", -1, true);
            }
            else if (btns.name == m_Btns[2].name)
            {
                LoadScenesManager._Instance.LoadShow("ARscenes");
            }
            else if (btns.name == m_Btns[3].name)
            {
                ChangeInterface(0);
            }
            else if (btns.name == m_Btns[4].name)
            {
                m_Hint.gameObject.SetActive(false);
            }
            else if (btns.name == m_Btns[5].name)
            {
                isBoos = true;
            }
            else if (btns.name == m_Btns[6].name)
            {
                ChangeInterface(0);
            }
            else if (btns.name == m_Btns[7].name)
            {
                // Restarts the looping background sound, as Init does, after stopping whatever is
                // playing.
                ChangeInterface(0);
                Assets.Scripts.Communal.SoundManages._InstanceSound.StopSound();
                Assets.Scripts.Communal.SoundManages._InstanceSound.LoopSound("0-0");
            }
            else if (btns.name == m_Btns[8].name)
            {
                ScreenShotEvent();
            }
            else if (btns.name == m_Btns[9].name)
            {
                // Alternates on each press; sprite and isMuted change together so the icon matches
                // the sound state.
                if (!isMuted)
                {
                    Assets.Scripts.Communal.SoundManages._InstanceSound.PlayVolume(0, 0);
                    m_Btns[9].image.sprite = NewImage;
                    isMuted = true;
                }
                else
                {
                    Assets.Scripts.Communal.SoundManages._InstanceSound.PlayVolume(1, 0.65f);
                    m_Btns[9].image.sprite = OldImage;
                    isMuted = false;
                }
            }
            else if (btns.name == m_Btns[10].name)
            {
                Assets.Scripts.Communal.SoundManages._InstanceSound.StopSound();
                // Shows panel 6 and asks the shared loading interface to start with argument 1.
                ChangeInterface(6);
                Assets.Scripts.Communal.LoadingIntenface._Instance.IsLoadingEvent(1);

            }
            else if (btns.name == m_Btns[11].name)
            {
                LoadScenesManager._Instance.LoadShow("ARscenes");
            }
            else if (btns.name == m_Btns[12].name)
            {
                ChangeInterface(0);
            }
        }

        /// <summary>
        /// Shows only m_Images[index]; an out-of-range index, such as 7 with five images, hides all
        /// panels.
        /// </summary>
        public void ChangeInterface(int index)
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

        #region 双二维码处理部分

        /// <summary>
        /// Hides every button and shows the shade while the screenshot coroutine runs; visibleButs
        /// restores them one second later.
        /// </summary>
        void ScreenShotEvent()
        {
            StartCoroutine(ScreenshotManager.Save("QiCaiXiongMao", string.Empty, true));
            for (int a = 0; a < m_Btns.Length; a++)
            {
                m_Btns[a].gameObject.SetActive(false);
            }
            shadeImage.gameObject.SetActive(true);
            StartCoroutine(visibleButs());
        }
        private IEnumerator visibleButs()
        {
            // Scaled time, so the buttons stay hidden while Time.timeScale is 0.
            yield return new WaitForSeconds(1.0f);
            for (int a = 0; a < m_Btns.Length; a++)
            {
                m_Btns[a].gameObject.SetActive(true);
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
        /// Detaches from all five static events so they stop calling into this destroyed component.
        /// </summary>
        void OnDestroy()
        {
            ScreenshotManager.ScreenshotFinishedSaving -= ScreenshotSaved;
            ScreenshotManager.ImageFinishedSaving -= ImageSaved;
            EasyCodeScanner.OnScannerMessage -= this.onScannerMessage;
            EasyCodeScanner.OnScannerEvent -= this.onScannerEvent;
            EasyCodeScanner.OnDecoderMessage -= this.onDecoderMessage;
        }

        /// <summary>
        /// Posts the decoded code with the device identifier as form fields code and devicesCode,
        /// then starts PostMoths. StartCoroutine runs PostMoths only up to its yield on the
        /// request, so setSecretKey and setCode below are always assigned before the reply is
        /// parsed. A second scan before the first reply arrives overwrites both values.
        /// </summary>
        void onScannerMessage(string eventStr)
        {
            Debug.Log("EasyCodeScannerExample - onScannerMessage data=:" + eventStr);
            dataStr = eventStr;
            WWWForm form = new WWWForm();
            form.AddField("code", eventStr);
            form.AddField("devicesCode", MacStr);
            WWW www = new WWW("http://validation.example/arService/service/qrCode/user", form);
            StartCoroutine(PostMoths(www));
            // Example: code "ABC" with identifier "XYZ" hashes the ASCII bytes of "ABCXYZ".
            setSecretKey = Md5Sum(eventStr + MacStr);
            setCode = eventStr;
        }
        void onScannerEvent(string eventStr)
        {
            Debug.Log("EasyCodeScannerExample - onScannerEvent:" + eventStr);
            // Only records the event text; no request is made here.
            dataStr = eventStr;
        }
        void onDecoderMessage(string data)
        {
            Debug.Log("EasyCodeScannerExample - onDecoderMessage data:" + data);
        }
        /// <summary>
        /// Waits for the request to finish; a transport error is only logged and leaves the current
        /// panel unchanged.
        /// </summary>
        private IEnumerator PostMoths(WWW www)
        {
            yield return www;
            if (www.error != null)
            {
                Debug.LogError(www.error);
            }
            else if (www.isDone)
            {
                // The reply without its first character is only printed; Substring(1) needs at
                // least one character of reply text.
                string data2 = www.text.ToString().Substring(1);
                print("data2 == " + data2);
                // The whole reply is parsed as JSON and its result field is compared as text, so
                // both a numeric 0 and the string "0" count as success.
                LitJson.JsonData jarr2 = LitJson.JsonMapper.ToObject(www.text);
                print("jarr2 == " + jarr2);
                LitJson.JsonData imessage = jarr2["result"];
                print("imessage == " + imessage.ToString());
                if (imessage.ToString() == "0")
                {
                    print("校验成功");
                    // SaveData runs before switching to panel 4, persisting the values set in
                    // onScannerMessage.
                    SaveData();
                    ChangeInterface(4);
                }
                else
                {
                    print("校验失败");
                    ChangeInterface(5);
                }
            }
        }

        /// <summary>
        /// Hashes the ASCII bytes of input with MD5 and appends each of the 16 hash bytes as two
        /// uppercase hex digits, giving 32 characters; for example, a byte of 10 becomes "0A".
        /// Characters outside ASCII are encoded as '?' before hashing.
        /// </summary>
        public string Md5Sum(string input)
        {
            MD5 md5 = MD5.Create();
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(bytes);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        #endregion
        #region 保存校场值
        /// <summary>
        /// Writes the hash and the code to PlayerPrefs under fixed keys; it is called only after a
        /// successful validation reply.
        /// </summary>
        void SaveData()
        {
            PlayerPrefs.SetString("_talberoKey", setSecretKey);
            PlayerPrefs.SetString("_talberoCode", setCode);
        }
        #endregion
    }
}
