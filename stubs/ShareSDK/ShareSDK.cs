// ShareSDK stand-in (the social-share SDK is a native service that is not rebuilt): the share
// component answers each share request at once through the handler the game set, with the platform
// and the content it was given, in the response state a test's own SetResponseState call chose
// (Cancel until one does). Enum numbers follow the SDK's public API, which scripts receive as ints.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        SinaWeibo = 1,
        WeChat = 22,
        WeChatMoments = 23,
        WeChatFavorites = 37,
    }

    public enum ResponseState
    {
        Success = 1,
        Fail = 2,
        Cancel = 3,
    }

    public enum ContentType
    {
        Image = 2,
        Webpage = 4,
    }

    /// <summary>
    /// The fields of one share, plus the content to use instead for given platforms.
    /// </summary>
    public class ShareContent
    {
        private readonly Hashtable fields = new Hashtable();
        private readonly Hashtable customized = new Hashtable();

        public void SetText(string text) { fields["text"] = text; }
        public void SetTitle(string title) { fields["title"] = title; }
        public void SetUrl(string url) { fields["url"] = url; }
        public void SetImagePath(string imagePath) { fields["imagePath"] = imagePath; }
        public void SetShareType(int type) { fields["type"] = type; }

        public void SetShareContentCustomize(PlatformType platform, ShareContent content)
        {
            customized[platform] = content;
        }

        /// <summary>
        /// A copy of the fields that go to this platform: its own content when one was set for it,
        /// else these.
        /// </summary>
        public Hashtable GetFields(PlatformType platform)
        {
            ShareContent own = customized[platform] as ShareContent;
            return new Hashtable(own != null ? own.fields : fields);
        }
    }

    /// <summary>
    /// The share component the game finds on the SDK's prefab.
    /// </summary>
    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler;
        public EventHandler getFriendsHandler;
        public EventHandler followFriendHandler;

        private ResponseState responseState = ResponseState.Cancel;
        private int lastReqID;

        /// <summary>
        /// The state later requests are answered with (a test's own call; nothing in the game
        /// calls it).
        /// </summary>
        public void SetResponseState(ResponseState state)
        {
            responseState = state;
        }

        /// <summary>
        /// The user would pick one platform of the menu shown at (x, y); the first one listed is
        /// taken.
        /// </summary>
        public void ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            Respond(platforms[0], content);
        }

        public void ShowShareContentEditor(PlatformType platform, ShareContent content)
        {
            Respond(platform, content);
        }

        /// <summary>
        /// Success carries the fields shared to the platform, Fail an error code and message,
        /// Cancel no data.
        /// </summary>
        private void Respond(PlatformType platform, ShareContent content)
        {
            lastReqID++;
            Hashtable data = null;
            if (responseState == ResponseState.Success)
            {
                data = content.GetFields(platform);
                data["platform"] = (int)platform;
            }
            else if (responseState == ResponseState.Fail)
            {
                data = new Hashtable();
                data["error_code"] = (int)responseState;
                data["error_msg"] = "share to " + platform + " failed";
            }

            if (shareHandler != null)
            {
                shareHandler(lastReqID, responseState, platform, data);
            }
        }
    }
}
