// Engine stand-in (Unity is not rebuilt): the Resources folder is Application.dataPath/Resources,
// whose files are entries as in an AssetBundle. Nothing is held in memory beside the objects
// themselves, so unloading frees nothing.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static AssetBundle s_Folder;

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        /// <summary>The assets of type under the folder path, or the one asset at path.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string root = Path.Combine(Application.dataPath, "Resources");
            if (s_Folder == null || !string.Equals(s_Folder.name, root))
            {
                s_Folder = new AssetBundle(root);
                s_Folder.name = root;
            }
            if (Directory.Exists(Path.Combine(root, path)))
            {
                return s_Folder.LoadAllAssets(systemTypeInstance, path).ToArray();
            }
            Object asset = s_Folder.LoadAsset(path, systemTypeInstance);
            return asset != null ? new Object[] { asset } : new Object[0];
        }
    }
}
