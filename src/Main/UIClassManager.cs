/*
 * Runs a menu screen in which Awake wires every button in m_Btns to OnBtnClick. On iOS and in the
 * editors, it also fetches a remote config whose entry matching versionStr saves a "true"/"false"
 * flag under PlayerPrefs "_talberoUI" and toggles the share button. Start begins looping music,
 * hooks the share SDK result callbacks to handlers that only print, and writes a bundled icon to
 * disk as the share image. A click is dispatched by button name to open a page, play a movie, show
 * or hide the large image, open a share editor, or pick a scene. The scene pick compares a stored
 * key with the uppercase MD5 hex of the stored code plus device identifier, using fields loaded in
 * Start.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Assets.Scripts.Communal;

using UnityEngine.UI;
using UnityEngine;

using cn.sharesdk.unity3d;      //mob的unity分享的头文件

namespace Assets.Scripts.Main
{
    class UIClassManager : MonoBehaviour
    {
        [SerializeField]
        private Button[] m_Btns;           //按钮的数组
        [SerializeField]
        private Image m_Image;          //直播图片的大图

        private cn.sharesdk.unity3d.ShareSDK ssdk;   //mob组件分享uinty的组件控制器

        /// <summary>
        /// Set in Start to a PNG under persistentDataPath; every share content built in OnBtnClick
        /// points at this file.
        /// </summary>
        private string imagePath; //分享文本的图片的路径

        private string EquipmentMac;   //设备的唯一码
        private string getCodes;             //检验14弄吗
        /// <summary>
        /// Read once in Start from PlayerPrefs; a click on button 3 accepts the stored key only if
        /// it equals setMDstr(getCodes + EquipmentMac).
        /// </summary>
        private string getSecretKey;      //密钥

        /// <summary>
        /// Set to "true" or "false" from the server flag, then persisted by SetData.
        /// </summary>
        private string SetUIKey;
        /// <summary>
        /// Read from "_talberoUI" on each button 3 click on iOS and the editors, so a flag saved by
        /// SetData earlier in the same session is seen.
        /// </summary>
        private string UIKey;
        /// <summary>
        /// Compared with each key in the server list; only an exact string match applies that
        /// entry's value.
        /// </summary>
        private string versionStr;

        [SerializeField]
        private GameObject m_ShareBtn;          //秀 分享按钮；

        void Awake()
        {   
            // Only these platforms fetch the remote config; Android and others keep whatever
            // "_talberoUI" already holds and leave m_ShareBtn as set in the scene.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.OSXEditor)
                {
                    versionStr = "versoinCheck:1.5";
                    print("Version of the runtime: " + versionStr);
                    getUIMessage();
                }


            for (int i = 0; i < m_Btns.Length; i++) //所有的按钮绑定监听事件
            {
                // Copying the element to a local gives each listener its own button; capturing the
                // loop variable i instead would leave every lambda reading i after the loop ends,
                // equal to m_Btns.Length, and indexing past the array.
                var btn = m_Btns[i];
                m_Btns[i].onClick.AddListener(() => { OnBtnClick(btn); });  //所有的按钮点击进行管理
            }
        }

        void Start()
        {
            SoundManages._InstanceSound.LoopSound("0-0");  //背景音乐一直循环

            // Hidden at start; buttons 2 and 4 show and hide it.
            m_Image.gameObject.SetActive(false);

            //分享初始化
            ssdk = gameObject.GetComponent<cn.sharesdk.unity3d.ShareSDK>();

            // These callbacks only print outcomes; nothing in this class reacts to a share or auth
            // result.
            ssdk.authHandler = OnAuthResultHandler;
            ssdk.shareHandler = OnShareResultHandler;
            ssdk.showUserHandler = OnGetUserInfoResultHandler;
            ssdk.getFriendsHandler = OnGetFriendsResultHandler;
            ssdk.followFriendHandler = OnFollowFriendResultHandler;

            imagePath = Application.persistentDataPath + "/icons.png";

            // Writes the PNG only when the file is missing, so a later change to the "icons"
            // resource is not copied while the old file exists.
            if (!File.Exists(imagePath))
            {
                Texture2D tex = Resources.Load("icons") as Texture2D;    //输出图片
                File.WriteAllBytes(imagePath, tex.EncodeToPNG());
            }

            //取唯一值
            EquipmentMac = SystemInfo.deviceUniqueIdentifier;

            getCodes = PlayerPrefs.GetString("_talberoCode");      //获取内容
            getSecretKey = PlayerPrefs.GetString("_talberoKey");          //获取密钥

        }

        /// <summary>
        /// Buttons are matched by name, not by reference, so names must be distinct: the else-if
        /// chain takes the first index whose name matches. The chain reads m_Btns[0] through
        /// m_Btns[9] in order, so the array needs ten entries for a click on a later button to
        /// avoid an index error.
        /// </summary>
        void OnBtnClick(Button btns)
        {
            // Plays the click sound once per array entry with that name, so a name shared by two
            // entries plays it twice.
            for (int i = 0; i < m_Btns.Length; i++)
            {
                if (btns.name == m_Btns[i].name)
                {
                    SoundManages._InstanceSound.PlaySound("0-1");
                }
            }

            if (btns.name == m_Btns[0].name)   //如果是点击生成的UI
            {
                Application.OpenURL("http://story.example/s/story"); 
            }
            else if (btns.name == m_Btns[1].name)
            {
                // The file name is resolved relative to StreamingAssets; CancelOnInput stops
                // playback on a touch.
                Handheld.PlayFullScreenMovie("Wildlife.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);               
            }
            else if (btns.name == m_Btns[2].name)
            {
                m_Image.gameObject.SetActive(true);
            }
            else if (btns.name == m_Btns[3].name)
            {

                // On Android, a missing key sends the user to "SecScenes", a key matching the hash
                // opens "ARscenes", and a wrong key goes back to "SecScenes". Platforms outside
                // both branches only hear the click sound.
                if (Application.platform == RuntimePlatform.Android)  //如果为安卓平台
                {
                    // Only the presence of "_talberoKey" is tested here; its value was read into
                    // getSecretKey in Start and is not reread.
                    bool savecodes = PlayerPrefs.HasKey("_talberoKey");    //判空值

                    if (!savecodes)     //如果没有值
                    {
                        LoadSecenEvent._InstarceLoad.LoadShow("SecScenes");  //进去码界面
                    }
                    else if (getSecretKey == setMDstr(getCodes + EquipmentMac))   //校验码14量
                    {
                        LoadSecenEvent._InstarceLoad.LoadShow("ARscenes");      //进去AR界面
                    }
                    else
                    {
                        LoadSecenEvent._InstarceLoad.LoadShow("SecScenes");  //进去码界面
                    }
                }

                if (Application.platform == RuntimePlatform.IPhonePlayer ||
                    Application.platform == RuntimePlatform.WindowsEditor ||
                    Application.platform == RuntimePlatform.OSXEditor)
                {

                    UIKey = PlayerPrefs.GetString("_talberoUI");

                    bool savecodes = PlayerPrefs.HasKey("_talberoKey");    //判空值

                    // Without a stored key, iOS and the editors go to "SecScenes" only when the
                    // saved server flag is "true"; any other value, including a flag never saved,
                    // leads to "TryOnScenes".
                    if (!savecodes)     //如果没有值
                    {
                        string UIKeyBool = "true";
                        if (UIKey == UIKeyBool)
                        {
                            LoadSecenEvent._InstarceLoad.LoadShow("SecScenes");  //进入码界面
                        }
                        else
                        {
                            LoadSecenEvent._InstarceLoad.LoadShow("TryOnScenes");  //进去试用界面
                        }
                    }
                    else if (getSecretKey == setMDstr(getCodes + EquipmentMac))   //校验码14量
                    {
                        LoadSecenEvent._InstarceLoad.LoadShow("ARscenes");      //进去AR界面
                    }
                    else
                    {
                        LoadSecenEvent._InstarceLoad.LoadShow("SecScenes");  //进入码界面
                    }
                }


            }
            else if (btns.name == m_Btns[4].name)
            {
                m_Image.gameObject.SetActive(false);
            }
            else if (btns.name == m_Btns[5].name)
            {
                //微信
                ShareContent content = new ShareContent();
                content.SetTitle("AR七彩熊猫，让孩子的作品“活”起来！涂色绘画，“跃”然纸上！");
                content.SetText("想知道隐藏在背后的故事吗？");
                content.SetImagePath(imagePath);
                content.SetUrl("http://share.example/s/share");
                // Image type for both WeChat entries; the QQ, QZone and Weibo entries use Auto so
                // the SDK picks the type.
                content.SetShareType((int)ContentType.Image);
                ssdk.ShowShareContentEditor(PlatformType.WeChat, content);
            }
            else if (btns.name == m_Btns[6].name)
            {
                //微信朋友
                ShareContent content = new ShareContent();
                content.SetTitle("AR七彩熊猫，让孩子的作品“活”起来！涂色绘画，“跃”然纸上！");
                content.SetText("想知道隐藏在背后的故事吗？");
                content.SetThumbImageUrl("32");
                content.SetImagePath(imagePath);

                content.SetUrl("http://share.example/s/share");
                content.SetShareType((int)ContentType.Image);
                ssdk.ShowShareContentEditor(PlatformType.WeChatMoments, content);
            }
            else if (btns.name == m_Btns[7].name)
            {
                //QQ
                ShareContent content = new ShareContent();
                content.SetTitle("AR七彩熊猫，让孩子的作品“活”起来！涂色绘画，“跃”然纸上！");
                content.SetText("想知道隐藏在背后的故事吗？");
                content.SetImagePath(imagePath);            //分享图片，这个是继承过来的
                content.SetUrl("http://share.example/s/share");             //设置url路径
                content.SetShareType((int)ContentType.Auto);
                ssdk.ShowShareContentEditor(PlatformType.QQ, content);
            }
            else if (btns.name == m_Btns[8].name)
            {
                //QQ空间
                ShareContent content = new ShareContent();
                content.SetTitle("AR七彩熊猫，让孩子的作品“活”起来！涂色绘画，“跃”然纸上！");
                content.SetText("想知道隐藏在背后的故事吗？");
                content.SetImagePath(imagePath);
                content.SetUrl("http://share.example/s/share");
                content.SetShareType((int)ContentType.Auto);
                ssdk.ShowShareContentEditor(PlatformType.QZone, content);
            }
            else if (btns.name == m_Btns[9].name)
            {
                //微博
                ShareContent content = new ShareContent();
                content.SetTitle("AR七彩熊猫，让孩子的作品“活”起来！涂色绘画，“跃”然纸上！");
                content.SetText("想知道隐藏在背后的故事吗？");
                content.SetImagePath(imagePath);
                content.SetUrl("http://share.example/s/share");
                content.SetShareType((int)ContentType.Auto);
                ssdk.ShowShareContentEditor(PlatformType.SinaWeibo, content);
            }
        }

        #region MobUnity3d分享编写代码
        /// <summary>
        /// Each handler prints on Success, reads the "stack" and "msg" entries of result on Fail,
        /// and prints only a note on Cancel.
        /// </summary>
        void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
        {
            if (state == ResponseState.Success) print("authorize success !" + "Platform :" + type);
            else if (state == ResponseState.Fail) print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            else if (state == ResponseState.Cancel) print("cancel !");
        }

        void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
        {
            if (state == ResponseState.Success)
            {
                print("get user info result :");
                print(MiniJSON.jsonEncode(result));
                print("Get userInfo success !" + "Platform :" + type);
            }
            else if (state == ResponseState.Fail) print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            else if (state == ResponseState.Cancel) print("cancel !");
        }

        void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
        {
            if (state == ResponseState.Success)
            {
                print("share successfully - share result :");
                print(MiniJSON.jsonEncode(result));
            }
            else if (state == ResponseState.Fail) print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            else if (state == ResponseState.Cancel) print("cancel !");
        }

        void OnGetFriendsResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
        {
            if (state == ResponseState.Success)
            {
                print("get friend list result :");
                print(MiniJSON.jsonEncode(result));
            }
            else if (state == ResponseState.Fail) print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            else if (state == ResponseState.Cancel) print("cancel !");
        }

        void OnFollowFriendResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
        {
            if (state == ResponseState.Success) print("Follow friend successfully !");
            else if (state == ResponseState.Fail) print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            else if (state == ResponseState.Cancel) print("cancel !");
        }
        #endregion


        //md5加密
        private string setMDstr(string str)
        {
            // Hashes the ASCII bytes, in which any non-ASCII character becomes '?', and formats
            // each byte with "X2", so 16 bytes give 32 uppercase hex digits; a byte 0x0a becomes
            // "0A". The comparison in OnBtnClick is ordinal, so a stored key in lowercase hex
            // never matches.
            MD5 md5 = MD5.Create();
            byte[] getStr = Encoding.ASCII.GetBytes(str);
            byte[] GetStr = md5.ComputeHash(getStr);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < GetStr.Length; i++)
            {
                sb.Append(GetStr[i].ToString("X2"));
            }
            return sb.ToString();
        }

        void Update()
        {
            // On Android the back key arrives as Escape, so pressing it quits the app.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }

        #region 获取秀的服务器UI
        /// <summary>
        /// The request runs in a coroutine, so the share button first reflects the flag saved in a
        /// previous run; SetData may change it once the response arrives.
        /// </summary>
        private void getUIMessage()
        {
            string url = "http://config.example/arTalbero/service/sysConfig";
            WWW www = new WWW(url);
            StartCoroutine(PostUIMoths(www));

            //判断秀的分享按钮显示和不显示
            string Talbero = PlayerPrefs.GetString("_talberoUI");
            string booLTrue = "true";
            if (Talbero == booLTrue)
            {
                m_ShareBtn.SetActive(true);
            }
            else
            {
                m_ShareBtn.SetActive(false);
            }

        }
        IEnumerator PostUIMoths(WWW www)
        {
            // Yields until the request finishes; Unity resumes the coroutine on a later frame.
            yield return www;

            if (www.error != null)
            {
                Debug.LogError(www.error);
            }
            else if (www.isDone)
            {
                string date2 = www.text.ToString().Substring(1);

                print("data2 == " + date2);
                // Parses the full response text; the substring above only feeds the log.
                JsonData jarr2 = JsonMapper.ToObject(www.text);

                print("jarr2 == " + jarr2);

                JsonData imessage = jarr2["result"];

                print("imessage == " + imessage);

                //判空
                if (imessage.ToString() == "0")
                {      //当成功后，我去读里面所有的值
                    JsonData jarrversion1 = jarr2["object"];

                    // Each entry whose key equals versionStr calls SetData; if several entries
                    // match, the last one's value is the one left saved.
                    for (int i = 0; i < jarrversion1.Count; i++)
                    {
                        JsonData versionToStr = jarrversion1[i]["key"];
                        JsonData BoolStr = jarrversion1[i]["value"];

                        string VersionStr = versionToStr.ToString();   //返回的版本号
                        print("key == " + VersionStr);

                        string isBool = BoolStr.ToString();    //部分开关
                        print("value == " + isBool);

                        //如果我的版本与服务器的版本号相同
                        if (versionStr == VersionStr)
                        {
                            print("我的版本号" + VersionStr);
                            //判断是否是上线版本，如果是上线版本返回值为FALSE，就得显示体验码页面
                            if (Boolean.Parse(isBool))
                            {
                                print("成功上架！！");
                                SetUIKey = "true";
                                SetData();
                            }
                            else
                            {
                                print("上架使用！！");
                                SetUIKey = "false";
                                SetData();
                            }
                        }

                    }

                }
            }
            else
            {
                print("校验失败");
            }
        }
        /// <summary>
        /// Persists SetUIKey and shows the share button only for "true"; button 3 on iOS and the
        /// editors later reads the same key.
        /// </summary>
        private void SetData()
        {
            PlayerPrefs.SetString("_talberoUI", SetUIKey);
            m_ShareBtn.SetActive(SetUIKey == "true");
        }
        #endregion
    }
}
