/*
 * Bridges the game to a native platform SDK for init, login, logout, account switching and
 * reporting role info. On iOS it calls functions linked into the app. On Android each request is a
 * JSON object, with the method name added under a fixed key, sent through one call on a cached
 * Java object. Native replies arrive as JSON strings in the private callback methods, which check
 * a result field, store login data in PlayerPrefs and notify a Lua script handle. SetSendInfo
 * collects role details that SendInfo later sends.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LitJson;
using System;
using App;

[SLua.CustomLuaClass]
[AddComponentMenu("Game/Main/QuametroSDKManager")]
public sealed class QuametroSDKManager:MonoBehaviour
{
#region 参数定义
    /// <summary>
    /// Set only by Logout on Android and never reset by a callback, so it keeps its last value
    /// until the next Logout.
    /// </summary>
    private static bool isBack = false;//是否专门退回登录界面，默认不退回登录界面
    /// <summary>
    /// Cleared when Login starts, so it reads true only after a successful login callback.
    /// </summary>
    private static bool isLogin = false;//用于区分是否被顶号而退回登录界面的，如果是顶号，此值为false
    //SDK中使用的变量，游戏中不能使用这些变量
    private App.LuaTableHandle _script = null;
    /// <summary>
    /// Pairs persist across calls and are never removed; SendInfo reads them for each request.
    /// </summary>
    private static Dictionary<string, string> sendInfo = new Dictionary<string, string>();
    private static Dictionary<string, string> systemInfo = new Dictionary<string, string>();//记录手机系统信息

    /// <summary>
    /// Java class name and static field name used by the Android bridge.
    /// </summary>
    private static readonly string className = Localization.StringTable.hyf();
    private static readonly string objectName = Localization.StringTable.hyg();

    /// <summary>
    /// Both Java handles are created on the first Android request and reused afterwards.
    /// </summary>
    private static AndroidJavaClass jc;
    private static AndroidJavaObject jo;

    /// <summary>
    /// The __Internal library name binds these to functions statically linked into the iOS build.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void U3D_initsdk(string args);
    [DllImport("__Internal")]
    private static extern void U3D_login();
    [DllImport("__Internal")]
    private static extern void U3D_logout();
    [DllImport("__Internal")]
    private static extern void U3D_changeAccount();
    [DllImport("__Internal")]
    private static extern void U3D_charge(string productId, string protuctTitle, string cpOrder, string price, string level, string vip);
    [DllImport("__Internal")]
    private static extern void U3D_chooseSeverBefore(string severId);
    [DllImport("__Internal")]
    private static extern void U3D_chooeSever(string severId, string level);
    [DllImport("__Internal")]
    private static extern void U3D_createRole(string severId, string roleId);
    [DllImport("__Internal")]
    private static extern void U3D_levelUp(string levelUp, string roleId);
    [DllImport("__Internal")]
    private static extern void U3D_gameView(string roleId);
    [DllImport("__Internal")]
    private static extern void U3D_getSystemInfo();

    /// <summary>
    /// Creates the Java class handle from className on first use and caches it.
    /// </summary>
    static AndroidJavaClass GetUnityPlats()
    {
        if (jc == null)
        {
            jc = new AndroidJavaClass(className);
        }
        return jc;
    }

    static AndroidJavaObject GetUnityObject()
    {
        if (jo == null)
        {
            // Reads the static object field named by objectName from the cached class.
            jo = GetUnityPlats().GetStatic<AndroidJavaObject>(objectName);
        }
        return jo;
    }

    /// <summary>
    /// Writes the method name into the supplied JsonData, so the caller's object is changed, then
    /// sends its JSON text to a single Java method. With null data, only the method name is sent.
    /// </summary>
    public static void UnityToAndroid(string methodName, JsonData data = null)
    {
        if (data == null)
        {
            data = new JsonData();
        }
        data[Localization.StringTable.hyh()] = methodName;
        string jsonData = data.ToJson();
        GetUnityObject().Call(Localization.StringTable.hyi(), jsonData);///jo.Call可实现调用安卓中带参数方法
    }
#endregion
    void Awake()
    {
        // UseSDK gates everything below, including keeping this object alive across scene loads.
        if (!UseSDK())
        {
            return;
        }
        DontDestroyOnLoad(this.gameObject);

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // A fixed set of string options is passed to the iOS SDK at init.
            JsonData del = new JsonData();
            del[Localization.StringTable.hyj()] = Localization.StringTable.hyk();
            del[Localization.StringTable.hyl()] = Localization.StringTable.hyk();
            del[Localization.StringTable.hym()] = Localization.StringTable.hyk();
            del[Localization.StringTable.hyn()] = Localization.StringTable.hyo();
            del[Localization.StringTable.hyp()] = Localization.StringTable.hyq();
            del[Localization.StringTable.hyr()] = Localization.StringTable.hyk();
            del[Localization.StringTable.hys()] = Localization.StringTable.hyk();
            del[Localization.StringTable.hyt()] = Localization.StringTable.hyo();
            InitSDK(del);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Android init sends an empty object, so the payload carries only the method name.
            JsonData getSystemInfoJson = new JsonData();
           
            InitSDK(getSystemInfoJson);
        }
    }

    void Start()
    {
        // Start is not gated by UseSDK, so on either mobile platform it always asks the native
        // side for device details. The Android method name is the same string just logged.
        Debug.Log(Localization.StringTable.hyu());
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            U3D_getSystemInfo();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            UnityToAndroid(Localization.StringTable.hyu());
        }
    }

    /// <summary>
    /// 初始化sdk
    /// </summary>
    /// <param name="data"></param>
    internal static void InitSDK(JsonData data)
    {
        Debug.Log(Localization.StringTable.hyv());
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string arg = data.ToJson();
            U3D_initsdk(arg);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the call goes through UnityToAndroid, which adds the init method name to
            // this same data object.
            UnityToAndroid(Localization.StringTable.hyw(), data);
        }
    }

    /// <summary>
    /// 初始化sdk回调
    /// </summary>
    /// <param name="arg"></param>
    private void InitCallback(string arg)
    {
        Debug.Log(Localization.StringTable.hyx());
        // The whole reply is parsed once into a JsonData tree, and its result field is compared
        // with a fixed success string.
        JsonData jsonData = JsonMapper.ToObject(arg);
        string result = (string)jsonData[Localization.StringTable.hyy()];
        // A failed result is only logged; parsing continues below, so the remaining fields must
        // still be present.
        if (result != Localization.StringTable.hyz())
        {
            string msg = (string)jsonData[Localization.StringTable.hza()];
            UnityEngine.Debug.LogError(msg);
        }
        string adid = (string)jsonData[Localization.StringTable.hzb()];
        // Every numeric field arrives as a string. If int.Parse cannot read one it throws, and
        // ClientChannelManager is not initialized.
        int width = int.Parse((string)jsonData[Localization.StringTable.hzc()]);
        int height = int.Parse((string)jsonData[Localization.StringTable.hzd()]);
        int serverVersion = int.Parse((string)jsonData[Localization.StringTable.hze()]);
        int productVersion = int.Parse((string)jsonData[Localization.StringTable.hzf()]);
        int isBackground = int.Parse((string)jsonData[Localization.StringTable.hzg()]);
        // debug_mode is read from the same key the iOS init options set.
        int debug_mode = int.Parse((string)jsonData[Localization.StringTable.hys()]);
        ConfigTables.ClientChannelManager.GetInstance().Initialize(adid, width, height, serverVersion, productVersion, isBackground, debug_mode);
    }

    /// <summary>
    /// 登陆
    /// </summary>
    public static void Login()
    {
        Debug.Log(Localization.StringTable.hzh());
        // Reset before the request, so a true left from an earlier login cannot outlast a failed
        // one.
        isLogin = false;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            U3D_login();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            UnityToAndroid(Localization.StringTable.hzi(), null);
        }
    }

    /// <summary>
    /// 登陆回调
    /// </summary>
    /// <param name="arg"></param>
    private void LoginCallback(string arg)
    {
        Debug.Log(Localization.StringTable.hzj());
        // A PlayerPrefs int is reset to 0 on every login callback, success or failure.
        PlayerPrefs.SetInt(Localization.StringTable.hzk(), 0);
        // The Lua handle is loaded on the first login callback; until then the Lua calls in
        // LogoutCallback and LoginGame are skipped.
        if (_script == null)
        {
            _script = App.LuaTableHandle.LoadExistingHandle(Localization.StringTable.hzl());
        }
        JsonData jsonData = JsonMapper.ToObject(arg);
        string result = (string)jsonData[Localization.StringTable.hyy()];
        string msg = (string)jsonData[Localization.StringTable.hza()];
        if (result == Localization.StringTable.hyz())
        {
            // On success the id and token go to LoginGame before isLogin is set.
            string userId = (string)jsonData[Localization.StringTable.hzm()];
            string userToken = (string)jsonData[Localization.StringTable.hzn()];
            LoginGame(userId, userToken);
            Debug.Log(Localization.StringTable.hzo() + userId);
            isLogin = true;
        }
        else
        {
            // A failed login only logs the message and leaves isLogin false.
            Debug.LogError(Localization.StringTable.hzq() + msg);
            isLogin = false;
        }
    }

    /// <summary>
    /// 退出，此方法专门用于切换账号
    /// </summary>
    /// <param name="value">表明此退出为切换账号</param>
    public static void Logout(bool value)
    {
        Debug.Log(Localization.StringTable.hzr());
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            U3D_logout();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // On iOS isBack is left unchanged.
            isBack = value;
            UnityToAndroid(Localization.StringTable.hzs());
        }
    }

    /// <summary>
    /// 供游戏调用的切换账号
    /// </summary>
    public static void ChangeAccount()
    {
        Debug.Log(Localization.StringTable.hzt());
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            U3D_changeAccount();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            UnityToAndroid(Localization.StringTable.hzu());
        }
    }
    
    /// <summary>
    /// 充值方法，目前不使用
    /// </summary>
    public static void Charge()
    {
        Debug.Log(Localization.StringTable.hzv());
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
        }
    }

    /// <summary>
    /// 退出（或是登出）回调
    /// </summary>
    /// <param name="arg"></param>
    private void LogoutCallback(string arg)
    {
        Debug.Log(Localization.StringTable.hzw());
        JsonData jsonData = JsonMapper.ToObject(arg);
        string result = (string)jsonData[Localization.StringTable.hyy()];
        string msg = (string)jsonData[Localization.StringTable.hza()];
        if (result == Localization.StringTable.hyz())
        {
            // On success, an Android logout requested with value true goes to the native event
            // manager. Every other success goes to the Lua function, if the handle has been
            // loaded.
            if (isBack && Application.platform == RuntimePlatform.Android)
            {
                ConfigTables.AndroidEventManager.avo.awh();
            }
            else if (_script != null)
            {
                _script.CallFunction(Localization.StringTable.hzx(), new object[0]);
            }
        }
        else
        {
            Debug.LogError(Localization.StringTable.hzy() + msg);
        }
    }

    /// <summary>
    /// 登录游戏
    /// </summary>
    /// <param name="userId">用户唯一标识：userId</param>
    /// <param name="userToken">用户登录唯一标识：userToken</param>
    private void LoginGame(string userId, string userToken)
    {
        Debug.Log(Localization.StringTable.hzz());
        // Both values are written to PlayerPrefs before the Lua function runs, and that function
        // is called with no arguments.
        PlayerPrefs.SetString(Localization.StringTable.iaa(), userId);
        PlayerPrefs.SetString(Localization.StringTable.iab(), userToken);
        if (_script != null)
        {
            _script.CallFunction(Localization.StringTable.iac(), new object[0]);
        }
    }

    /// <summary>
    /// 获取手机系统信息
    /// </summary>
    /// <param name="arg"></param>
    private void GetNativeSystemInfo(string arg)
    {
        Debug.Log(Localization.StringTable.iad() + arg);
        try
        {
            // Fields are read and stored one at a time. If one throws, those before it stay in
            // systemInfo and the rest keep their old values.
            JsonData jsonData = JsonMapper.ToObject(arg);
            string platform = (string)jsonData[Localization.StringTable.iae()];
            Debug.Log(Localization.StringTable.iaf() + platform);
            // Each value is stored under the same key it was read from.
            SetSystemInfo(Localization.StringTable.iae(), platform);
            string osVersion = (string)jsonData[Localization.StringTable.iag()];
            Debug.Log(Localization.StringTable.iah() + osVersion);
            SetSystemInfo(Localization.StringTable.iag(), osVersion);
            string macAddress = (string)jsonData[Localization.StringTable.iai()];
            Debug.Log(Localization.StringTable.iaj() + macAddress);
            SetSystemInfo(Localization.StringTable.iai(), macAddress);
            string androidID = (string)jsonData[Localization.StringTable.iak()];
            Debug.Log(Localization.StringTable.ial() + androidID);
            SetSystemInfo(Localization.StringTable.iak(), androidID);
            string deviceIMEI = (string)jsonData[Localization.StringTable.iam()];
            Debug.Log(Localization.StringTable.ian() + deviceIMEI);
            SetSystemInfo(Localization.StringTable.iam(), deviceIMEI);
            string deviceModel = (string)jsonData[Localization.StringTable.iao()];
            Debug.Log(Localization.StringTable.iap() + deviceModel);
            SetSystemInfo(Localization.StringTable.iao(), deviceModel);
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
        
    }

    /// <summary>
    /// 发送游戏角色信息
    /// </summary>
    /// <param name="methodName">接口名</param>
    public static void SendInfo(string methodName)
    {
        Debug.Log(Localization.StringTable.iaq() + methodName);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the method name selects one of five native calls; any other name does
            // nothing.
            if (methodName == Localization.StringTable.iar())
            {
                string serverId = string.Empty;
                // TryGetValue sets the out value to null when the key is missing, so the
                // empty-string initialisers never reach the native call.
                sendInfo.TryGetValue(Localization.StringTable.ias(), out serverId);
                U3D_chooseSeverBefore(serverId);
            }
            else if (methodName == Localization.StringTable.iat())
            {
                string level = string.Empty;
                string serverId = string.Empty;
                sendInfo.TryGetValue(Localization.StringTable.ias(), out serverId);
                sendInfo.TryGetValue(Localization.StringTable.iau(), out level);
                U3D_chooeSever(serverId, level);
            }
            else if (methodName == Localization.StringTable.iav())
            {
                string serverId = string.Empty;
                string roleId = string.Empty;
                sendInfo.TryGetValue(Localization.StringTable.ias(), out serverId);
                sendInfo.TryGetValue(Localization.StringTable.iaw(), out roleId);
                U3D_createRole(serverId, roleId);
            }
            else if (methodName == Localization.StringTable.iax())
            {
                string level = string.Empty;
                string roleId = string.Empty;
                sendInfo.TryGetValue(Localization.StringTable.iau(), out level);
                sendInfo.TryGetValue(Localization.StringTable.iaw(), out roleId);
                U3D_levelUp(level, roleId);
            }
            else if (methodName == Localization.StringTable.iay())
            {
                string roleId = string.Empty;
                sendInfo.TryGetValue(Localization.StringTable.iaw(), out roleId);
                U3D_gameView(roleId);
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Android sends every stored pair, whatever the method, plus the method name added by
            // UnityToAndroid.
            JsonData jsonData=new JsonData();
           foreach(var item in sendInfo)
            {
                jsonData[item.Key] = item.Value;
                // Each pair is logged as it is copied into the payload.
                Debug.Log(Localization.StringTable.iaz() + item.Key+ Localization.StringTable.iba() + item.Value );
           }
           UnityToAndroid(methodName,jsonData);
        }
    }

    /// <summary>
    /// 设置sendInfo值
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void SetSendInfo(string key, string value)
    {
        // Inserts or overwrites; a null key makes the dictionary throw.
        if (sendInfo.ContainsKey(key))
        {
            sendInfo[key] = value;
        }
        else
        {
            sendInfo.Add(key, value);
        }
    }

    /// <summary>
    /// 设置系统信息
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void SetSystemInfo(string key, string value)
    {
        if (systemInfo.ContainsKey(key))
        {
            systemInfo[key] = value;
        }
        else
        {
            systemInfo.Add(key, value);
        }
    }

    /// <summary>
    /// 获取系统信息
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string GetSystemInfo(string key)
    {
        if (systemInfo.ContainsKey(key))
        {
            return systemInfo[key];
        }
        // A missing key gives an empty string rather than null.
        return string.Empty;
    }
    public static bool IsLogin()
    {
        return isLogin;
    }
    public static bool UseSDK()
    {
        // Returns false in the editor and on devices alike, so Awake returns early on every
        // platform.
        if (Application.isEditor)
        {
            return false;
        }
        return false;
    }
}
