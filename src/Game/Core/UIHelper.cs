/*
 * Static helpers, exposed to Lua through CustomLuaClass, mostly for UI objects. They find
 * components either on a child reached by a Transform.Find path or on the object itself. They also
 * keep an integer tag in a UIUserData component, count and fetch children, and set renderer
 * sorting order. Small utilities unpack a packed color, build a random name, hash text with MD5,
 * measure UTF-8 length, pick the per-group data folder, request a scene type and hand address and
 * version strings to BundleUpdater. Most lookups return null, 0 or -1 rather than throwing when
 * the input object is null.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.UI;
using SLua;
using Localization;
using ConfigTables;

namespace Game.Core
{
    [CustomLuaClass]
    public static class UIHelper
    {
        /// <summary>
        /// 获取颜色的RGBA格式
        /// </summary>
        public static string FormatRgba(int color)
        {
            uint value = (uint)color;
            // Bytes are read from most to least significant as red, green, blue, alpha. For
            // example, 0x11223344 gives r=17, g=34, b=51, a=68, each in the range 0 to 255.
            uint r = (value >> 24) & 0xFF;
            uint g = (value >> 16) & 0xFF;
            uint b = (value >> 8) & 0xFF;
            uint a = (value >> 0) & 0xFF;
            // The four channels are passed in that order to the format string taken from the
            // string table.
            return string.Format(StringTable.GetString1025(), r, g, b, a);
        }

        /// <summary>
        /// 生成随机的角色名称
        /// </summary>
        public static string RandomString()
        {
            // Range with int arguments excludes the upper bound, so the name has 3 to 7
            // characters.
            int nameLength = UnityEngine.Random.Range(3, 8);
            StringBuilder sb = new StringBuilder();
            sb.Length = 0;
            for (int idx = 0; idx < nameLength; ++idx)
            {
                // Each character is picked uniformly by index from 0 to the table string's length
                // minus one, so every character of that string is equally likely.
                sb.Append(StringTable.GetString1026()[UnityEngine.Random.Range(0, StringTable.GetString1026().Length)]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Md5加密
        /// </summary>
        /// <param name="strText"></param>
        public static string ComputeMd5(string strText)
        {
            MD5 md = MD5.Create();
            // Encoding.Default maps non-ASCII text in a runtime-dependent way, so only ASCII input
            // is guaranteed the same bytes and hash everywhere. A null strText throws from
            // GetBytes.
            byte[] result = md.ComputeHash(System.Text.Encoding.Default.GetBytes(strText));
            StringBuilder sb = new StringBuilder();
            sb.Length = 0;
            for (int count = 0; count < result.Length; count++)
            {
                // Each of the 16 digest bytes is appended in order, formatted with the
                // string-table format, so the output length depends on that format.
                sb.Append(result[count].ToString(StringTable.GetString1027()));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取字符串UTF8格式长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetUtf8Length(string str)
        {
            // Counts encoded bytes, not chars: "abc" gives 3, a single CJK character also gives 3,
            // and most accented Latin letters give 2. A null string throws ArgumentNullException.
            byte[] bs = System.Text.Encoding.UTF8.GetBytes(str);
            return bs.Length;
        }

        private enum SlotIndex
        {
            First = 0,
            Second = 1,
            Third = 2,
            Fourth = 3
        }

        /// <summary>
        /// 获得包文件存储目录
        /// </summary>
        /// <returns></returns>
        public static string GetUserDataPath()
        {
            // A group of 0 or above stores data in a subfolder named by that number, so group 3
            // gives persistentDataPath/3; -1 or below uses the root. GetGroup is read again for
            // the folder name, so it must return the same value both times.
            if (PlayerProfile.ChannelRouter.GetGroup() > -1)
                return System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, PlayerProfile.ChannelRouter.GetGroup().ToString());

            return UnityEngine.Application.persistentDataPath;

        }

        /// <summary>
        /// 请求切换场景类型
        /// </summary>
        /// <param name="_index"></param>
        public static void SetMode(int _index)
        {
            // Only indexes 0 to 4 are cast to SceneType and requested; any other value is ignored
            // without error.
            if (_index >= 0 && _index < 5)
            {
                SceneFlow.Instance.RequestSceneType((SceneType)_index);
            }

        }


        /// <summary>
        /// 返回默认值
        /// </summary>
        /// <param name="_code"></param>
        /// <returns></returns>
        public static int GetDefaultValue(int _code)
        {
            return 0;
        }
        #region 获取各种脚本

        /// <summary>
        /// 获取Button控件
        /// </summary>
        public static Button FindButton(GameObject tf, string _path)
        {
            // Each Find* method resolves _path under tf and returns that child's component of the
            // given type. It returns null when tf is null, the path matches nothing, or the child
            // lacks the component.
            return GetCompent<Button>(tf, _path);
        }

        /// <summary>
        /// 获取Text控件
        /// </summary>
        public static Text FindText(GameObject tf, string _path)
        {
            return GetCompent<Text>(tf, _path);
        }

        /// <summary>
        /// 获取UILabel控件
        /// </summary>
        public static UILabel FindLabel(GameObject tf, string _path)
        {
            return GetCompent<UILabel>(tf, _path);
        }

        /// <summary>
        /// 获取slider控件
        /// </summary>
        public static Slider FindSlider(GameObject tf, string _path)
        {
            return GetCompent<Slider>(tf, _path);
        }


        /// <summary>
        /// 获取toggle控件
        /// </summary>
        public static UnityEngine.UI.Toggle FindToggle(GameObject tf, string _path)
        {
            return GetCompent<UnityEngine.UI.Toggle>(tf, _path);
        }

        /// <summary>
        /// 获取GridLayout控件
        /// </summary>

        public static GridLayoutGroup FindGridLayout(GameObject tf, string _path)
        {
            return GetCompent<GridLayoutGroup>(tf, _path);
        }

        /// <summary>
        /// 获取Image控件
        /// </summary>
        public static Image FindImage(GameObject tf, string _path)
        {
            return GetCompent<Image>(tf, _path);
        }

        /// <summary>
        /// 获取uiImage控件
        /// </summary>
        public static UIImage FindUIImage(GameObject tf, string _path)
        {
            return GetCompent<UIImage>(tf, _path);
        }

        /// <summary>
        /// 获取InputField控件
        /// </summary>
        public static InputField FindInputField(GameObject tf, string _path)
        {
            return GetCompent<InputField>(tf, _path);
        }

        /// <summary>
        /// 获取Scrollbar控件
        /// </summary>
        public static Scrollbar FindScrollbar(GameObject tf, string _path)
        {
            return GetCompent<Scrollbar>(tf, _path);
        }

        /// <summary>
        /// 获取ScrollRect控件
        /// </summary>
        public static ScrollRect FindScrollRect(GameObject tf, string _path)
        {
            return GetCompent<ScrollRect>(tf, _path);
        }

        /// <summary>
        /// 获得Transform
        /// </summary>
        public static Transform FindTransform(GameObject tf, string _path)
        {
            // For Transform the result is simply the found child itself.
            return GetCompent<Transform>(tf, _path);
        }

        /// <summary>
        /// 获得RectTransform
        /// </summary>
        public static RectTransform FindRectTransform(GameObject tf, string _path)
        {
            return GetCompent<RectTransform>(tf, _path);
        }


        /// <summary>
        /// Takes the component type as a name string instead of a generic argument;
        /// GetComponent(string) matches by type name and returns null when nothing of that name is
        /// attached.
        /// </summary>
        public static Component FindComponent(GameObject tf, string _path, string compentName)
        {
            if (tf == null)
                return null;

            // Transform.Find takes a slash-separated path relative to tf, such as "Panel/Button",
            // and searches only below tf.
            Transform t = tf.transform.Find(_path);
            if (t == null)
                return null;

            Component component = t.GetComponent(compentName);
            return component;
        }


        /// <summary>
        /// Shared path-based lookup behind the Find* wrappers; both null checks run before
        /// GetComponent is tried.
        /// </summary>
        static T GetCompent<T>(GameObject tf, string _path) where T : Component
        {
            if (tf == null)
                return null;

            Transform t = tf.transform.Find(_path);
            if (t == null)
                return null;

            T component = t.GetComponent<T>();
            return component;
        }

        /// <summary>
        /// 获取Canvas
        /// </summary>
        public static Canvas FindCanvas(GameObject tf, string _path)
        {
            return GetCompent<Canvas>(tf, _path);
        }
        #endregion



        #region 控件绑测函数
        /// <summary>
        /// The Get* methods read the component from tf itself with no path, through the
        /// one-argument GetCompent, and return null on a null tf or a missing component.
        /// </summary>
        public static Button GetButton(GameObject tf)
        {
            return GetCompent<Button>(tf);
        }

        public static Text GetText(GameObject tf)
        {
            return GetCompent<Text>(tf);
        }

        /// <summary>
        /// 获取UILabel控件
        /// </summary>
        public static UILabel GetLabel(GameObject tf)
        {
            return GetCompent<UILabel>(tf);
        }

        /// <summary>
        /// 获取slider控件
        /// </summary>
        public static Slider GetSlider(GameObject tf)
        {
            return GetCompent<Slider>(tf);
        }

        public static UnityEngine.UI.Toggle GetToggle(GameObject tf)
        {
            return GetCompent<UnityEngine.UI.Toggle>(tf);
        }

        public static GridLayoutGroup GetGridLayout(GameObject tf)
        {
            return GetCompent<GridLayoutGroup>(tf);
        }

        public static Image GetImage(GameObject tf)
        {
            return GetCompent<Image>(tf);
        }

        /// <summary>
        /// 获取UIImage
        /// </summary>
        public static UIImage GetUIImage(GameObject tf)
        {
            return GetCompent<UIImage>(tf);
        }

        public static InputField GetInputField(GameObject tf)
        {
            return GetCompent<InputField>(tf);
        }

        public static Scrollbar GetScrollbar(GameObject tf)
        {
            return GetCompent<Scrollbar>(tf);
        }
        public static ScrollRect GetScrollRect(GameObject tf)
        {
            return GetCompent<ScrollRect>(tf);
        }

        public static Transform GetTransform(GameObject tf)
        {
            return GetCompent<Transform>(tf);
        }

        public static RectTransform GetRectTransform(GameObject tf)
        {
            return GetCompent<RectTransform>(tf);
        }

        public static Canvas GetCanvas(GameObject tf)
        {
            return GetCompent<Canvas>(tf);
        }

        /// <summary>
        /// 获取默认Canvas
        /// </summary>
        public static GameObject FindCanvasObject()
        {
            // FindObjectOfType returns one active Canvas from the loaded scenes, with no set
            // choice among several. At least one must exist, since its gameObject is read
            // directly.
            return GameObject.FindObjectOfType<Canvas>().gameObject;
        }
        #endregion


        #region 其他方法
        public static Component GetComponentByName(GameObject tf, string _path, string compentName)
        {
            if (tf == null)
                return null;

            // Looks the component up by type name on tf itself.
            Component component = tf.GetComponent(compentName);
            return component;
        }


        /// <summary>
        /// One-argument overload used by the Get* methods; no Find step is involved.
        /// </summary>
        static T GetCompent<T>(GameObject tf) where T : Component
        {
            if (tf == null)
                return null;

            T component = tf.GetComponent<T>();
            return component;
        }

        /// <summary>
        /// 保存data
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="userData"></param>
        public static void SetUserData(GameObject tf, int userData)
        {
            if (tf == null)
                return;

            // The UIUserData component is added on first use and reused afterwards, so repeated
            // calls only overwrite the stored value.
            UIUserData component = tf.GetComponent<UIUserData>();
            if (component == null)
            {
                component = tf.AddComponent<UIUserData>();
            }

            component.UserDataInt = userData;
        }

        /// <summary>
        ///  返回保存的data
        /// </summary>
        public static int GetUserData(GameObject tf)
        {
            // -1 is returned for a null object or one without UIUserData, so a stored value of -1
            // reads the same as no value.
            if (tf == null)
                return -1;

            UIUserData component = tf.GetComponent<UIUserData>();
            if (component != null)
            {
                return component.UserDataInt;
            }
            return -1;
        }

        /// <summary>
        /// 获取子控件数量
        /// </summary>
        /// <param name="tf"></param>
        /// <returns></returns>
        public static int GetChildCount(GameObject tf)
        {
            // A null object counts as having no children.
            if (tf == null)
                return 0;

            return tf.transform.childCount;
        }

        public static int GetComponentChildCount(Component tf)
        {
            if (tf == null)
                return 0;

            // Counts children of the component's own GameObject.
            return tf.gameObject.transform.childCount;
        }

        /// <summary>
        /// 获取子控件根据序号
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="_index"></param>
        /// <returns></returns>

        public static GameObject GetChildObject(GameObject tf, int _index)
        {
            if (tf == null)
                return null;

            // GetChild throws for an index outside 0 to childCount-1 rather than returning null,
            // so the index must be in range, for example below GetChildCount.
            Transform t = tf.transform.GetChild(_index);
            if (t != null)
                return t.gameObject;

            return null;
        }

        public static GameObject GetComponentChildObject(Component tf, int _index)
        {
            if (tf == null)
                return null;

            // Same index rule as GetChildObject, applied to the component's GameObject.
            Transform t = tf.gameObject.transform.GetChild(_index);
            if (t != null)
                return t.gameObject;

            return null;
        }

        /// <summary>
        /// 获取子控件根据路径
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="_path"></param>
        /// <returns></returns>
        public static GameObject FindChildObject(GameObject tf, string _path)
        {
            // Unlike the component Find* lookups, a null path is rejected here before
            // Transform.Find is reached.
            if (tf == null || null == _path)
                return null;

            Transform t = tf.transform.Find(_path);
            if (t != null)
                return t.gameObject;

            return null;
        }

        /// <summary>
        /// 设置控件深度
        /// </summary>
        /// <param name="effectPrefab"></param>
        /// <param name="depth"></param>
        public static void SetSortingOrder(GameObject effectPrefab, int depth)
        {
            if (effectPrefab == null)
                return;

            // The true argument includes renderers on inactive children, so parts switched on
            // later already carry the new order. The root's renderers and all children's get the
            // same depth value.
            Renderer[] render = effectPrefab.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer renderer in render)
            {
                renderer.sortingOrder = depth;
            }
        }
        #endregion

        /// <summary>
        /// 设置更新地址
        /// </summary>
        public static void PushText(string name)
        {
            // Passes name straight to BundleUpdater's BaseUrl.
            BundleUpdater.Instance().BaseUrl(name);
        }

        /// <summary>
        /// 设置本地版本与最新版本
        /// </summary>
        /// <param name="toOriginName"></param>
        /// <param name="toTargetName"></param>
        public static void SetTextPair(string toOriginName, string toTargetName)
        {
            // A null or empty string becomes a default-constructed Version; otherwise the string
            // goes to the Version constructor. Local and latest are set independently, local
            // first.
            if (toOriginName == null || toOriginName.Length <= 0)
                BundleUpdater.Instance().LocalVersion(new Version());
            else
                BundleUpdater.Instance().LocalVersion(new Version(toOriginName));

            if (toTargetName == null || toTargetName.Length <= 0)
                BundleUpdater.Instance().LatestVersion(new Version());
            else
                BundleUpdater.Instance().LatestVersion(new Version(toTargetName));
        }
    }
}
