using SLua;
using UnityEngine;

namespace Game.Core
{
    /// <summary>
    /// Exposes server version fields to Lua. The Primary getters read BundleUpdater's ServerVersion
    /// and the Secondary getters read ServerMinVersion. Id, Rank, Count, Name and Icon map to
    /// Major, Minor, Patch, Prerelease and BuildMetadata.
    /// </summary>
    [CustomLuaClass]
    public class GameVersion
    {
        public static int GetPrimaryId()
        {
            // Until the version is known, integer getters return -1 and string getters return an
            // empty string, so Lua callers must check for these before comparing.
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerVersion().Major();
        }

        public static int GetPrimaryRank()
        {
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerVersion().Minor();
        }
        public static int GetPrimaryCount()
        {
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerVersion().Patch();
        }

        public static string GetPrimaryName()
        {
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                return string.Empty;
            }
            return BundleUpdater.Instance().ServerVersion().Prerelease();
        }
        public static string GetPrimaryIcon()
        {
            if (null == BundleUpdater.Instance().ServerVersion())
            {
                return string.Empty;
            }
            return BundleUpdater.Instance().ServerVersion().BuildMetadata();
        }
        public static int GetSecondaryId()
        {
            // Checked separately from ServerVersion, so one version can be available while the
            // other is still null.
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerMinVersion().Major();
        }

        public static int GetSecondaryRank()
        {
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerMinVersion().Minor();
        }
        public static int GetSecondaryCount()
        {
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return -1;
            }
            return BundleUpdater.Instance().ServerMinVersion().Patch();
        }

        public static string GetSecondaryName()
        {
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return string.Empty;
            }
            return BundleUpdater.Instance().ServerMinVersion().Prerelease();
        }
        public static string GetSecondaryIcon()
        {
            if (null == BundleUpdater.Instance().ServerMinVersion())
            {
                return string.Empty;
            }
            return BundleUpdater.Instance().ServerMinVersion().BuildMetadata();
        }
    }
}
