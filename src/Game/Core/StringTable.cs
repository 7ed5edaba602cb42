/*
 * VersionStrings is one shared instance that reads the app and resource version strings from a
 * scripting-side table and looks up texts in a dictionary keyed by version numbers. LoadVersions
 * must run before GetAppVersion or GetResVersion return anything but null. Keys are built by
 * formatting major, minor, patch and a 0/1 flag into a shared string builder. Reset empties the
 * dictionary, and SpawnHudChild instantiates a prefab under the HUD root.
 */
using System.Collections.Generic;
using UnityEngine;
using ConfigTables;
using Game.Util;

namespace Game.Core
{
    public sealed class VersionStrings
    {
        private readonly Dictionary<string, string> texts;
        private string appVersion;
        private string resVersion;

        private VersionStrings()
        {
            texts = new Dictionary<string, string>();
        }

        private static string keyFormat = Localization.StringTable.GetString949();

        public static readonly VersionStrings Instance = new VersionStrings();

        public string GetAppVersion()
        {
            return appVersion;
        }

        public string GetResVersion()
        {
            return resVersion;
        }

        internal void LoadVersions()
        {
            // The bootstrap script runs before the table handle is fetched; a failed lookup only
            // logs an error, so the handle is still released at the end.
            App.LuaTableHandle.RunBootstrapScript();
            App.LuaTableHandle table = App.LuaTableHandle.LoadExistingHandle(Localization.StringTable.GetText86());
            if (!table.TryGetString(Localization.StringTable.GetString950(), ref appVersion, string.Empty))
            {
                Debug.LogError(Localization.StringTable.GetString951());
            }
            if (!table.TryGetString(Localization.StringTable.GetString952(), ref resVersion, string.Empty))
            {
                Debug.LogError(Localization.StringTable.GetString953());
            }
            App.LuaTableHandle.ReleaseHandle(table);
        }

        internal void Reset()
        {
            Cleanup();
            texts.Clear();
        }

        public void Cleanup()
        {
        }

        internal T SpawnHudChild<T>(UIHUD hud, GameObject prefab, Vector3 position) where T : Component
        {
            if (RootUGUIHUD.RootObject == null)
            {
                GameLog.Warning(Localization.StringTable.GetString954());
                return null;
            }
            if (hud == null)
            {
                Debug.LogError(Localization.StringTable.GetString955() + prefab.name + Localization.StringTable.GetString956());
                return null;
            }
            if (prefab == null)
            {
                return null;
            }
            // The child is parented to the HUD root object, not to hud, and is activated so the
            // returned component's object is active even if the prefab was saved inactive.
            GameObject child = RootUGUIHUD.Instance.AddChild(RootUGUIHUD.RootObject, prefab, false, prefab.name);
            child.gameObject.SetActive(true);
            return child.GetComponent<T>();
        }

        private string LookupText(int major, int minor, int patch, bool flag)
        {
            string key = BuildKey(major, minor, patch, flag);
            string text = string.Empty;
            // On a miss TryGetValue resets text to null, so after the error log the method returns
            // null, not an empty string.
            if (!texts.TryGetValue(key, out text))
            {
                Debug.LogErrorFormat(Localization.StringTable.GetString957(), key);
            }
            return text;
        }

        private string BuildKey(int major, int minor, int patch, bool flag)
        {
            int flagValue = flag ? 1 : 0;
            // The builder is shared, so its length is zeroed first; otherwise text left by an
            // earlier user would prefix the key. For example, 1, 2, 3 and true are passed to the
            // format as 1, 2, 3, 1.
            SharedStringBuilder.GetSharedBuilder().Length = 0;
            return SharedStringBuilder.GetSharedBuilder().AppendFormat(keyFormat, major, minor, patch, flagValue).ToString();
        }
    }
}
