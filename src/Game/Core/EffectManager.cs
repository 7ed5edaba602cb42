/*
 * Holds static PrefabCache instances, one per effect category, built by InitializePools and
 * exposed through getters. Each cache gets a path prefix, a pooling flag and an async-load flag.
 * Pooled caches also get idle lifetimes and, for some, a delayed release time and an idle-instance
 * cap. RefreshEffectBudgets culls six caches at most once a second, timed by LastCleanupTime, and
 * WarnIfOverBudget logs when the explosion caches grow large. ResetPoolItems calls EndBypass on
 * the caches, and DestroyPoolItems clears them. ShutdownPools clears and nulls them, and both of
 * those last two also empty the sprite cache, PoolRegistry pools and asset bundles.
 */
using Localization;
using UnityEngine;

using App;
using ConfigTables;

namespace Game.Core
{
    public static class EffectManager
    {
        /// <summary>Initialize this instance.</summary>
        public static void InitializePools()
        {
            // Must run before any getter, RefreshEffectBudgets, WarnIfOverBudget or reset call is
            // used, since every cache field starts null. Each constructor takes a name from
            // StringTable. ambientEffects alone gets an empty path prefix.
            generalEffects = new PrefabCache(StringTable.icw());
            generalEffects.PathPrefix = StringTable.icx();
            // Unpooled caches set only the pooling and async-load flags, with no lifetime or limit
            // settings.
            generalEffects.PoolingEnabled = false;
            generalEffects.LoadAsync = false;

            ambientEffects = new PrefabCache(StringTable.icy());
            ambientEffects.PathPrefix = string.Empty;
            ambientEffects.PoolingEnabled = false;
            ambientEffects.LoadAsync = false;

            weaponEffects = new PrefabCache(StringTable.icz());
            weaponEffects.PathPrefix = StringTable.ida();
            weaponEffects.PoolingEnabled = false;
            weaponEffects.LoadAsync = false;

            impactEffects = new PrefabCache(StringTable.idb());
            impactEffects.PathPrefix = StringTable.idc();
            impactEffects.PoolingEnabled = false;
            impactEffects.LoadAsync = false;


            // PooledEffect despawns every effect GameObject it detaches into this cache, so these
            // settings govern how those objects are reused.
            explosionEffects = new PrefabCache(StringTable.idd());
            explosionEffects.PathPrefix = StringTable.ide();
            explosionEffects.IdleInstanceLifetime = 10;
            explosionEffects.IdleEntryLifetime = 10;
            explosionEffects.DelayedReleaseTime = 1000;
            explosionEffects.MaxIdleInstances = 15;
            explosionEffects.PoolingEnabled = true;
            explosionEffects.LoadAsync = true;

            smallExplosionEffects = new PrefabCache(StringTable.idf());
            smallExplosionEffects.PathPrefix = StringTable.idg();
            smallExplosionEffects.IdleInstanceLifetime = 15;
            smallExplosionEffects.IdleEntryLifetime = 15;
            smallExplosionEffects.DelayedReleaseTime = 1000;
            smallExplosionEffects.MaxIdleInstances = 20;
            smallExplosionEffects.PoolingEnabled = true;
            smallExplosionEffects.LoadAsync = true;

            bulletEffects = new PrefabCache(StringTable.idh());
            bulletEffects.PathPrefix = StringTable.idi();
            bulletEffects.IdleInstanceLifetime = 20;
            bulletEffects.IdleEntryLifetime = 15;
            bulletEffects.DelayedReleaseTime = 1000;
            bulletEffects.MaxIdleInstances = 15;
            bulletEffects.PoolingEnabled = true;
            bulletEffects.LoadAsync = true;

            trailEffects = new PrefabCache(StringTable.idj());
            trailEffects.PathPrefix = StringTable.idk();
            trailEffects.IdleInstanceLifetime = 20;
            trailEffects.IdleEntryLifetime = 15;
            trailEffects.DelayedReleaseTime = 1000;
            trailEffects.MaxIdleInstances = 10;
            trailEffects.PoolingEnabled = true;
            trailEffects.LoadAsync = true;

            // The muzzle cache sets idle lifetimes but no delayed release time and no
            // idle-instance cap.
            muzzleEffects = new PrefabCache(StringTable.GetText1());
            muzzleEffects.PathPrefix = StringTable.idl();
            muzzleEffects.IdleInstanceLifetime = 20;
            muzzleEffects.IdleEntryLifetime = 15;
            muzzleEffects.PoolingEnabled = true;
            muzzleEffects.LoadAsync = true;

            decalEffects = new PrefabCache(StringTable.idm());
            decalEffects.PathPrefix = StringTable.idn();
            decalEffects.PoolingEnabled = false;
            decalEffects.LoadAsync = false;

            debrisEffects = new PrefabCache(StringTable.ido());
            debrisEffects.PathPrefix = StringTable.idp();
            debrisEffects.PoolingEnabled = false;
            debrisEffects.LoadAsync = false;

            // The fire cache sets only an instance lifetime and a delayed release time among the
            // limits.
            fireEffects = new PrefabCache(StringTable.idq());
            fireEffects.PathPrefix = StringTable.idr();
            fireEffects.IdleInstanceLifetime = 30;
            fireEffects.DelayedReleaseTime = 1000;
            fireEffects.PoolingEnabled = true;
            fireEffects.LoadAsync = true;

            smokeEffects = new PrefabCache(StringTable.ids());
            smokeEffects.PathPrefix = StringTable.idt();
            smokeEffects.IdleInstanceLifetime = 20;
            smokeEffects.IdleEntryLifetime = 15;
            smokeEffects.DelayedReleaseTime = 1000;
            smokeEffects.MaxIdleInstances = 10;
            smokeEffects.PoolingEnabled = true;
            smokeEffects.LoadAsync = true;

            sparkEffects = new PrefabCache(StringTable.idu());
            sparkEffects.PathPrefix = StringTable.idv();
            sparkEffects.IdleInstanceLifetime = 20;
            sparkEffects.IdleEntryLifetime = 15;
            // The spark cache, like the muzzle cache, sets no delayed release time and no
            // idle-instance cap.
            sparkEffects.PoolingEnabled = true;
            sparkEffects.LoadAsync = true;

            lightEffects = new PrefabCache(StringTable.idw());
            lightEffects.PathPrefix = StringTable.idx();
            lightEffects.IdleInstanceLifetime = 30;
            lightEffects.IdleEntryLifetime = 20;
            lightEffects.DelayedReleaseTime = 1000;
            lightEffects.MaxIdleInstances = 10;
            lightEffects.PoolingEnabled = true;
            lightEffects.LoadAsync = true;

            flashEffects = new PrefabCache(StringTable.idy());
            flashEffects.PathPrefix = StringTable.idz();
            // flashEffects is unpooled, yet it loads asynchronously.
            flashEffects.PoolingEnabled = false;
            flashEffects.LoadAsync = true;

            dustEffects = new PrefabCache(StringTable.iea());
            dustEffects.PathPrefix = StringTable.ieb();
            dustEffects.PoolingEnabled = false;
            dustEffects.LoadAsync = false;

            waterEffects = new PrefabCache(StringTable.iec());
            waterEffects.PathPrefix = StringTable.ied();
            waterEffects.IdleInstanceLifetime = 20;
            waterEffects.IdleEntryLifetime = 15;
            // waterEffects is pooled but loads synchronously.
            waterEffects.PoolingEnabled = true;
            waterEffects.LoadAsync = false;

            beamEffects = new PrefabCache(StringTable.iee());
            beamEffects.PathPrefix = StringTable.ief();
            beamEffects.IdleInstanceLifetime = 20;
            beamEffects.IdleEntryLifetime = 15;
            beamEffects.PoolingEnabled = true;
            beamEffects.LoadAsync = true;

            // Starting the clock here means the first cull in RefreshEffectBudgets happens no
            // sooner than one second after initialization.
            LastCleanupTime = Time.timeSinceLevelLoad;
        }

        public static PrefabCache GetExplosionEffects()
        {
            // Returns null before InitializePools and after ShutdownPools. PooledEffect checks for
            // null before despawning into it.
            return explosionEffects;
        }

        public static PrefabCache GetFireEffects()
        {
            return fireEffects;
        }

        public static PrefabCache GetSmokeEffects()
        {
            return smokeEffects;
        }

        public static PrefabCache GetSparkEffects()
        {
            return sparkEffects;
        }

        public static PrefabCache GetSmallExplosionEffects()
        {
            return smallExplosionEffects;
        }

        public static PrefabCache GetBulletEffects()
        {
            return bulletEffects;
        }

        public static PrefabCache GetMuzzleEffects()
        {
            return muzzleEffects;
        }

        public static PrefabCache GetGeneralEffects()
        {
            return generalEffects;
        }

        public static PrefabCache GetAmbientEffects()
        {
            return ambientEffects;
        }

        public static PrefabCache GetWeaponEffects()
        {
            return weaponEffects;
        }

        public static PrefabCache GetImpactEffects()
        {
            return impactEffects;
        }

        public static PrefabCache GetTrailEffects()
        {
            return trailEffects;
        }

        public static PrefabCache GetDecalEffects()
        {
            return decalEffects;
        }

        public static PrefabCache GetDebrisEffects()
        {
            return debrisEffects;
        }

        public static PrefabCache GetLightEffects()
        {
            return lightEffects;
        }

        public static PrefabCache GetFlashEffects()
        {
            return flashEffects;
        }

        public static PrefabCache GetDustEffects()
        {
            return dustEffects;
        }

        public static PrefabCache GetWaterEffects()
        {
            return waterEffects;
        }

        public static PrefabCache GetBeamEffects()
        {
            return beamEffects;
        }

        public static void ResetPools()
        {
            // Same as calling ResetPoolItems directly.
            ResetPoolItems();
        }

        public static void DestroyPools()
        {
            // Same as calling DestroyPoolItems directly.
            DestroyPoolItems();
        }

        /// <summary>
        /// Throttled to once per second of level time. With LastCleanupTime at 10.0, a call at 10.6
        /// returns early, and a call at 11.2 culls and moves the mark to 11.2. Only the six caches
        /// listed are culled here.
        /// </summary>
        public static void RefreshEffectBudgets()
        {
            if (1.0f > Time.timeSinceLevelLoad - LastCleanupTime)
            {
                return;
            }

            LastCleanupTime = Time.timeSinceLevelLoad;

            explosionEffects.CullExpired();
            smallExplosionEffects.CullExpired();
            bulletEffects.CullExpired();
            trailEffects.CullExpired();
            smokeEffects.CullExpired();
            sparkEffects.CullExpired();
        }

        /// <summary>
        /// Checks only the explosion cache (over 150 active or 200 idle) and the small-explosion
        /// cache (over 100 of either). Each format string receives the idle count first and the
        /// active count second.
        /// </summary>
        public static void WarnIfOverBudget()
        {
            var queriedLoadedCount = 0;
            var queriedPoolCount = 0;

            queriedLoadedCount = explosionEffects.ActiveInstanceCount();
            queriedPoolCount = explosionEffects.IdleInstanceCount();

            if (queriedLoadedCount > 150 || queriedPoolCount > 200)
            {
                // The first warning goes through GameLog, and the second goes straight to Unity's
                // console.
                GameLog.Warning(string.Format(StringTable.ieg(), queriedPoolCount, queriedLoadedCount));
            }

            queriedLoadedCount = smallExplosionEffects.ActiveInstanceCount();
            queriedPoolCount = smallExplosionEffects.IdleInstanceCount();
            if (queriedLoadedCount > 100 || queriedPoolCount > 100)
            {
                UnityEngine.Debug.LogWarning(string.Format(StringTable.ieh(), queriedPoolCount, queriedLoadedCount));
            }
        }

        /// <summary>
        /// Nulls each cache field it clears. InitializePools must run again before the getters, the
        /// reset calls, RefreshEffectBudgets or WarnIfOverBudget are used.
        /// </summary>
        public static void ShutdownPools()
        {
            generalEffects.Clear();
            generalEffects = null;

            ambientEffects.Clear();
            ambientEffects = null;

            weaponEffects.Clear();
            weaponEffects = null;

            impactEffects.Clear();
            impactEffects = null;

            explosionEffects.Clear();
            explosionEffects = null;

            smallExplosionEffects.Clear();
            smallExplosionEffects = null;

            bulletEffects.Clear();
            bulletEffects = null;

            muzzleEffects.Clear();
            muzzleEffects = null;

            trailEffects.Clear();
            trailEffects = null;

            decalEffects.Clear();
            decalEffects = null;

            debrisEffects.Clear();
            debrisEffects = null;

            fireEffects.Clear();
            fireEffects = null;

            smokeEffects.Clear();
            smokeEffects = null;

            sparkEffects.Clear();
            sparkEffects = null;

            lightEffects.Clear();
            lightEffects = null;

            dustEffects.Clear();
            dustEffects = null;

            waterEffects.Clear();
            waterEffects = null;

            beamEffects.Clear();
            beamEffects = null;

            //清理对象池
            SpriteCache.ReleaseUnused();
            // The PoolRegistry pools are emptied but keep their queues, so renting still works
            // without calling InitializeAll again.
            App.PoolRegistry.Instance.ClearAll();

            // Asset bundles are unloaded last, after the caches holding their assets have been
            // cleared.
            AssetBundleManager.GetInstance().UnloadAllBundles();
        }

        /// <summary>
        /// Calls EndBypass on the listed caches and restarts the cleanup timer, keeping the cache
        /// objects and their settings in place.
        /// </summary>
        public static void ResetPoolItems()
        {
            generalEffects.EndBypass();
            ambientEffects.EndBypass();
            weaponEffects.EndBypass();
            impactEffects.EndBypass();
            explosionEffects.EndBypass();
            smallExplosionEffects.EndBypass();
            bulletEffects.EndBypass();
            muzzleEffects.EndBypass();
            trailEffects.EndBypass();
            decalEffects.EndBypass();
            debrisEffects.EndBypass();

            fireEffects.EndBypass();
            smokeEffects.EndBypass();
            sparkEffects.EndBypass();
            lightEffects.EndBypass();
            dustEffects.EndBypass();
            waterEffects.EndBypass();
            beamEffects.EndBypass();

            LastCleanupTime = Time.timeSinceLevelLoad;
        }

        /// <summary>
        /// Clears the same caches as ShutdownPools but keeps the cache objects, so the getters stay
        /// valid without another InitializePools.
        /// </summary>
        public static void DestroyPoolItems()
        {
            generalEffects.Clear();
            ambientEffects.Clear();
            weaponEffects.Clear();
            impactEffects.Clear();
            explosionEffects.Clear();
            smallExplosionEffects.Clear();
            bulletEffects.Clear();
            muzzleEffects.Clear();
            trailEffects.Clear();
            decalEffects.Clear();
            debrisEffects.Clear();

            fireEffects.Clear();
            smokeEffects.Clear();
            sparkEffects.Clear();
            lightEffects.Clear();
            dustEffects.Clear();
            waterEffects.Clear();
            beamEffects.Clear();

            //清理对象池
            SpriteCache.ReleaseUnused();
            App.PoolRegistry.Instance.ClearAll();
            AssetBundleManager.GetInstance().UnloadAllBundles();

            // Restarting the timer holds the next cull back by one second after the wipe.
            LastCleanupTime = Time.timeSinceLevelLoad;
        }

        private static PrefabCache generalEffects;

        private static PrefabCache ambientEffects;

        private static PrefabCache weaponEffects;

        private static PrefabCache impactEffects;

        private static PrefabCache explosionEffects;

        private static PrefabCache fireEffects;

        private static PrefabCache smokeEffects;

        private static PrefabCache sparkEffects;

        private static PrefabCache smallExplosionEffects;

        private static PrefabCache bulletEffects;

        private static PrefabCache muzzleEffects;

        private static PrefabCache trailEffects;

        private static PrefabCache decalEffects;

        private static PrefabCache debrisEffects;

        private static PrefabCache lightEffects;

        private static PrefabCache flashEffects;

        private static PrefabCache dustEffects;

        private static PrefabCache waterEffects;

        private static PrefabCache beamEffects;

        /// <summary>
        /// Level time of the last cull or reset. It is public, so outside code can move the
        /// throttle.
        /// </summary>
        public static float LastCleanupTime;
    }
}
