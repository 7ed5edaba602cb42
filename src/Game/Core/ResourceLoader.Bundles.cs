using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Core
{
    /// <summary>
    /// Fills the bundle-bytes store from the script bundles: the bundles of the manifest whose names
    /// start with the script prefix (GetString833) or the extra-script prefix (GetString836) and end
    /// with the bundle suffix (GetString834). Extra bundles are read after the others, so their
    /// entries replace those of the same name. Inside a script bundle, an asset whose path starts
    /// with the script folder (GetString829) is a Lua chunk, kept under its module name; one whose
    /// path starts with the table folder (GetString837) is a config table, kept under its table name
    /// and handed to DataManager by LoadManifestRoutine.
    /// </summary>
    sealed internal partial class ResourceLoader
    {
        private readonly List<string> tableNames = new List<string>();

        /// <summary>
        /// Empties the store and reads it again from the bundles now on disk, so a run after the
        /// hot update picks up the updated bundles. A missing manifest or bundle ends the routine
        /// through CompleteLoad.
        /// </summary>
        internal IEnumerator LoadBundlesRoutine()
        {
            bundleBytes.Clear();
            tableNames.Clear();

            AssetBundleManifest manifest = this.LoadBundleManifest();
            if (null == manifest)
            {
                this.CompleteLoad();
                yield break;
            }

            List<string> scriptBundles = new List<string>();
            List<string> extraBundles = new List<string>();
            string[] bundleNames = manifest.GetAllAssetBundles();
            for (int i = 0; i < bundleNames.Length; i++)
            {
                string name = bundleNames[i].ToLower();
                if (!name.EndsWith(Localization.StringTable.GetString834()))
                {
                    continue;
                }
                if (name.StartsWith(Localization.StringTable.GetString833()) && null != this.NormalizeBundleName(name))
                {
                    scriptBundles.Add(bundleNames[i]);
                }
                else if (name.StartsWith(Localization.StringTable.GetString836()) && null != this.NormalizeExtraBundleName(name))
                {
                    extraBundles.Add(bundleNames[i]);
                }
            }
            scriptBundles.AddRange(extraBundles);

            for (int i = 0; i < scriptBundles.Count; i++)
            {
                string path = AssetBundleManager.GetBundlePath(AssetBundleManager.GetBundleUrl(scriptBundles[i]), false);
                AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(path);
                yield return request;

                AssetBundle bundle = request.assetBundle;
                if (null == bundle)
                {
                    this.CompleteLoad();
                    yield break;
                }
                this.StoreAssets(bundle);
                // The bytes are copies, so the bundle and its text assets can go at once.
                bundle.Unload(true);
            }
        }

        /// <summary>
        /// Hands every config table read by LoadBundlesRoutine to DataManager, one per frame.
        /// </summary>
        internal IEnumerator LoadManifestRoutine()
        {
            for (int i = 0; i < tableNames.Count; i++)
            {
                ConfigTables.DataManager.Instance.LoadTable(tableNames[i], bundleBytes[tableNames[i]]);
                yield return null;
            }
        }

        private void StoreAssets(AssetBundle bundle)
        {
            string[] assetNames = bundle.GetAllAssetNames();
            for (int i = 0; i < assetNames.Length; i++)
            {
                string name = null;
                bool isTable = assetNames[i].StartsWith(Localization.StringTable.GetString837());
                if (isTable)
                {
                    name = this.NormalizeManifestName(assetNames[i]);
                }
                else if (assetNames[i].StartsWith(Localization.StringTable.GetString829()))
                {
                    name = this.NormalizeIndexName(assetNames[i]);
                }
                if (null == name)
                {
                    continue;
                }

                TextAsset asset = bundle.LoadAsset<TextAsset>(assetNames[i]);
                if (null == asset)
                {
                    continue;
                }
                bundleBytes[name] = asset.bytes;
                if (isTable && !tableNames.Contains(name))
                {
                    tableNames.Add(name);
                }
            }
        }

        /// <summary>
        /// Reads the manifest from the version-named bundle now on disk, as BundleUpdater does,
        /// rather than the one AssetBundleManager loaded at startup, which predates the update.
        /// </summary>
        private AssetBundleManifest LoadBundleManifest()
        {
            AssetBundle bundle = AssetBundle.LoadFromFile(AssetBundleManager.GetBundlePath(AssetBundleManager.GetBundleVersion(), false));
            if (null == bundle)
            {
                return null;
            }
            AssetBundleManifest manifest = bundle.LoadAsset<AssetBundleManifest>(Localization.StringTable.GetString877());
            bundle.Unload(false);
            return manifest;
        }
    }
}
