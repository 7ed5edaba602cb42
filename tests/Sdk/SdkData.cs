// Test helper: fresh instances of the game's share manager (the game keeps one per process and can
// initialize it once) and the share SDK's prefab in the bundle the manager loads it from.
using System.Reflection;
using Game.Core;
using S = Localization.StringTable;

internal static class SdkData
{
    public static ShareManager FreshShare()
    {
        typeof(ShareManager).GetField("_ins", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return ShareManager.Instance();
    }

    /// <summary>
    /// The share SDK's prefab (a root holding the ShareSDK component, or not) where the general
    /// effects cache loads it from; then a fresh bundle manager and the caches.
    /// </summary>
    public static void SharePrefab(bool withComponent = true)
    {
        string asset = S.icx() + S.GetString911();
        ConfigData.Bundle((asset + S.GetString803()).ToLower(), asset + ".prefab", withComponent ? typeof(cn.sharesdk.unity3d.ShareSDK).FullName : "");
        ConfigData.BundleManager();
        ConfigData.Pools();
    }

    /// <summary>The share SDK component the manager took from the prefab.</summary>
    public static cn.sharesdk.unity3d.ShareSDK Platform(ShareManager share)
    {
        return (cn.sharesdk.unity3d.ShareSDK)typeof(ShareManager).GetField("_sharePlatform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(share);
    }

    /// <summary>
    /// A message from the native side, as the engine delivers it: the method of that name on the
    /// receiving component, called with the message text.
    /// </summary>
    public static void Send(object receiver, string method, string message)
    {
        receiver.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(receiver, new object[] { message });
    }

    /// <summary>A JSON object of string fields (name, value, ...).</summary>
    public static string Json(params string[] nameAndValue)
    {
        LitJson.JsonData data = new LitJson.JsonData();
        for (int i = 0; i < nameAndValue.Length; i += 2)
        {
            data[nameAndValue[i]] = nameAndValue[i + 1];
        }
        return data.ToJson();
    }
}
