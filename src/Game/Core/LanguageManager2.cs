/*
 * Loads the font for a language and announces the change. LoadFont picks a font path from
 * ConfigTables.StartupSettings.Names by language index, and LoadFontAsset asks the dust-effects
 * loader for a Font from a bundle named by a fixed prefix, the path's file name and a fixed
 * suffix. The callback stores the font and raises LanguageChanged with the index, which UILabel
 * listens to.
 */
namespace Game.Core
{
    [SLua.CustomLuaClass]
    public class LanguageManager2
    {
        public static readonly LanguageManager2 Instance = new LanguageManager2();

        public Callbacks.IntAction LanguageChanged;
        public UnityEngine.Font font;
        private string fontPath = string.Empty;

        private static readonly string fontBundlePrefix = Localization.StringTable.GetFontBundlePrefix();
        private static readonly string fontBundleSuffix = Localization.StringTable.GetString803();

        public void LoadCurrentFont()
        {
            LoadFont(LanguageManager.GetLanguageIndex());
        }

        public void LoadFont(int languageIndex)
        {
            // The callback captures languageIndex and raises LanguageChanged even when the asset
            // is null, in which case font keeps its previous value.
            Callbacks.AssetLoadCallback callback = (obj, userData) =>
            {
                if (obj != null)
                {
                    font = (UnityEngine.Font)obj;
                }
                if (LanguageChanged != null)
                {
                    LanguageChanged(languageIndex);
                }
            };

            // With an empty table or an index past its end, fontPath keeps the value from the
            // previous call, and that path is loaded again.
            if (ConfigTables.StartupSettings.Names.Count > 0 && languageIndex < ConfigTables.StartupSettings.Names.Count)
            {
                fontPath = ConfigTables.StartupSettings.Names[languageIndex];
            }

            if (!string.IsNullOrEmpty(fontPath))
            {
                LoadFontAsset(fontPath, callback);
            }
        }

        public void LoadFontAsset(string path, Callbacks.AssetLoadCallback callback)
        {
            if (callback == null)
            {
                UnityEngine.Debug.LogError("call back is null");
                return;
            }

            System.Text.StringBuilder builder = Game.Util.SharedStringBuilder.GetSharedBuilder();
            // The builder is shared, so its length is reset before use; for a path
            // "Fonts/Main.ttf" the middle part of the bundle name is "Main".
            builder.Length = 0;
            builder.Append(fontBundlePrefix);
            builder.Append(System.IO.Path.GetFileNameWithoutExtension(path));
            builder.Append(fontBundleSuffix);

            EffectManager.GetDustEffects().LoadAsset<UnityEngine.Font>(path, callback, builder.ToString(), new object[] { fontPath });
        }
    }
}
