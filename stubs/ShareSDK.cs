/*
 * Stand-in for the share service's plug-in (cn.sharesdk.unity3d: ShareSDK, ShareContent,
 * PlatformType, ContentType, ResponseState, MiniJSON). No share service is reached:
 * ShowShareContentEditor prints what would be shared and reports Success with that content to
 * shareHandler. MiniJSON.jsonEncode hands on to LitJson.
 */
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        SinaWeibo = 1,
        QZone = 6,
        WeChat = 22,
        WeChatMoments = 23,
        QQ = 24
    }

    public enum ContentType
    {
        Auto = 0,
        Image = 2
    }

    public enum ResponseState
    {
        Success = 1,
        Fail = 2,
        Cancel = 3
    }

    public class ShareContent
    {
        internal readonly Hashtable fields = new Hashtable();

        public void SetTitle(string title) { fields["title"] = title; }
        public void SetText(string text) { fields["text"] = text; }
        public void SetImagePath(string imagePath) { fields["imagePath"] = imagePath; }
        public void SetThumbImageUrl(string thumbImageUrl) { fields["thumbImageUrl"] = thumbImageUrl; }
        public void SetUrl(string url) { fields["url"] = url; }
        public void SetShareType(int shareType) { fields["type"] = ((ContentType)shareType).ToString(); }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler;
        public EventHandler getFriendsHandler;
        public EventHandler followFriendHandler;
        private int reqID;

        public int ShowShareContentEditor(PlatformType platform, ShareContent content)
        {
            reqID++;
            Debug.Log("[share] " + platform + ": title=" + content.fields["title"] + ", text=" + content.fields["text"]
                + ", image=" + content.fields["imagePath"] + ", url=" + content.fields["url"] + ", type=" + content.fields["type"]);
            if (shareHandler != null)
            {
                // The handler runs here, inside this call and before the request id is returned,
                // and it always gets Success. The real ShareSDK first opens its share editor and
                // calls shareHandler later, once the user has shared or cancelled.
                shareHandler(reqID, ResponseState.Success, platform, (Hashtable)content.fields.Clone());
            }
            return reqID;
        }
    }

    public static class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            return LitJson.JsonMapper.ToJson(json);
        }
    }
}
