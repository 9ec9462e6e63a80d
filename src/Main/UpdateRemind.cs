/*
 * On Android, requests the latest release record on wake and, when its versionNo exceeds
 * versionCode, fills the version, size and notes texts and shows the m_Image dialog. Both
 * coroutines wait on a WWW request and read result, then object, with LitJson. The first button
 * hides the dialog; the second repeats the request and opens versionUrl if a newer build is still
 * reported. On iPhone the dialog is only hidden.
 */
using LitJson;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Main
{
    class UpdateRemind : MonoBehaviour
    {
        [SerializeField]
        Button[] m_Btns;
        [SerializeField]
        Image m_Image;
        [SerializeField]
        Text m_VersionTxt;
        [SerializeField]
        Text m_SizeTxt;
        [SerializeField]
        Text m_ContentTxt;
        string tip = string.Empty;
        /// <summary>
        /// Local build number; a release is offered only when the server's versionNo is strictly
        /// greater, so 101 shows the dialog and 100 does not.
        /// </summary>
        int versionCode = 100;


        void Awake()
        {
            for (int i = 0; i < m_Btns.Length; i++)
            {
                // Copied to a per-iteration local so each lambda captures its own button;
                // capturing i would leave every listener reading the loop's final value.
                Button btn = m_Btns[i];
                m_Btns[i].onClick.AddListener(() => { OnClickEvent(btn); });
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                UpdateMessage();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                m_Image.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Buttons are told apart by name, so m_Btns needs at least two entries with distinct
        /// names; index 0 closes and index 1 starts the download check.
        /// </summary>
        void OnClickEvent(Button btn)
        {
            if (btn.name == m_Btns[0].name)
            {
                m_Image.gameObject.SetActive(false);
            }
            else if (btn.name == m_Btns[1].name)
            {
                //跳转后台下载
                WWW www = new WWW("https://ar.example/service/lastVersion");
                StartCoroutine(GetMoths(www));
            }
        }

        IEnumerator GetMoths(WWW www)
        {
            // Suspends until the request completes, so error and text are read only afterwards.
            yield return www;
            if (www.error != null)
            {
                Debug.LogError(www.error);
            }
            else if (www.isDone)
            {
                string data2 = www.text.Substring(1);
                print("data2 == " + data2);
                JsonData jarr = JsonMapper.ToObject(www.text);
                print("jarr2 == " + jarr);
                JsonData imessage = jarr["result"];
                string resultStr = imessage.ToString();
                print("imessage == " + resultStr);
                // A result of "0" marks a valid response; anything else only logs and leaves the
                // page unchanged.
                if (resultStr == "0")
                {
                    JsonData jmoths = jarr["object"];
                    JsonData versionNoStr = jmoths["versionNo"];
                    string versionNo = versionNoStr.ToString();
                    // int.Parse throws if versionNo is not an integer, which ends the coroutine
                    // without opening anything.
                    int intVersionNo = int.Parse(versionNo);
                    if (intVersionNo > versionCode)
                    {
                        JsonData versionUrl = jmoths["versionUrl"];
                        Application.OpenURL(versionUrl.ToString());
                    }
                    else
                    {
                        tip = "当前版本已经最新";
                    }
                }
                else
                {
                    print("校验失败");
                }
            }
        }
        /// <summary>
        /// 从后台获的更新信息
        /// </summary>
        void UpdateMessage()
        {
            WWW www = new WWW("https://ar.example/service/lastVersion");
            StartCoroutine(GetUpdataMessage(www));
            // Hidden right away so the dialog stays closed while the request is pending or fails;
            // only a newer version turns it back on.
            m_Image.gameObject.SetActive(false);
        }
        IEnumerator GetUpdataMessage(WWW www)
        {
            yield return www;
            if (www.error != null)
            {
                Debug.LogError(www.error);
            }
            else if (www.isDone)
            {
                string data2 = www.text.Substring(1);
                print("data2 == " + data2);
                JsonData jarr = JsonMapper.ToObject(www.text);
                print("jarr2 == " + jarr);
                JsonData imessage = jarr["result"];
                string result = imessage.ToString();
                print("imessage == " + result);
                if (result == "0")
                {
                    JsonData jmoths = jarr["object"];
                    JsonData versionNoStr = jmoths["versionNo"];
                    JsonData versionStr = jmoths["version"];
                    JsonData sizeStr = jmoths["size"];
                    JsonData content = jmoths["content"];
                    string versionNo = versionNoStr.ToString();
                    string ToVersionStr = versionStr.ToString();
                    string ToSizeStr = sizeStr.ToString();
                    string UpdateStr = content.ToString();
                    int intVersionNo = int.Parse(versionNo);
                    if (intVersionNo > versionCode)
                    {
                        m_VersionTxt.text = "发现新的稳定版本" + ToVersionStr + "，是否更新？";
                        m_SizeTxt.text = "大小：" + ToSizeStr;
                        m_ContentTxt.text = UpdateStr;
                        // Shown last, after all three texts are filled, so the dialog never
                        // appears with stale content.
                        m_Image.gameObject.SetActive(true);
                    }
                    else
                    {
                        tip = "当前版本已经最新";
                    }
                }
                else
                {
                    print("校验失败");
                }
            }
        }

    }
}
