/*
 * Static getters that let Lua read the server version and the minimum version from BundleUpdater's
 * singleton. Each getter first checks its version object for null. When it is null, the int
 * getters return -1 and the string getters return an empty string, so callers must test for these
 * values before comparing versions. BundleUpdater.Instance() is called again for every check and
 * read.
 */
using SLua;
using UnityEngine;

namespace Game.Core
{
    /// <summary>
    /// Exposes server version fields to Lua. The App getters read BundleUpdater's ServerVersion
    /// and the Assets getters read ServerMinVersion. Major, Minor, Revision, PreRelease and Build
    /// map to Major, Minor, Patch, Prerelease and BuildMetadata.
    /// </summary>
    [CustomLuaClass]
    public class GameVersion
    {
        public static int AppMajor()
        {
            // -1 means no server version is available; a caller comparing versions has to treat it
            // apart from real values such as 0.
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                return -1;
            }
            // ServerVersion() is called separately for the null check and for the read, so the
            // check only holds if the value does not change between the two calls.
            return BundleUpdater.Instance().ServerVersion().Major();
        }

        public static int AppMinor()
        {
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerVersion().Minor();
        }
        public static int AppRevision()
        {
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerVersion().Patch();
        }

        public static string AppPreRelease()
        {
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                // Returns empty instead of null, so Lua gets a string back even when there is no
                // version.
                return string.Empty;
            }
            return BundleUpdater.Instance().ServerVersion().Prerelease();
        }
        public static string AppBuild()
        {
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                return string.Empty;
            }
            return BundleUpdater.Instance().ServerVersion().BuildMetadata();
        }
        public static int AssetsMajor()
        {
            // Same guard as the App getters, but against the minimum version, so App and Assets
            // values can be unavailable independently.
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerMinVersion().Major();
        }

        public static int AssetsMinor()
        {
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerMinVersion().Minor();
        }
        public static int AssetsRevision()
        {
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerMinVersion().Patch();
        }

        public static string AssetsPreRelease()
        {
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return string.Empty;
            }
            return BundleUpdater.Instance().ServerMinVersion().Prerelease();
        }
        /// <summary>
        /// Returns an empty string when no minimum version exists, the same as AssetsPreRelease.
        /// </summary>
        public static string AssetsBuild()
        {
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return string.Empty;
            }
            return BundleUpdater.Instance().ServerMinVersion().BuildMetadata();
        }
    }
}
