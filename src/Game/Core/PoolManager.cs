/*
 * Holds one process-wide PoolManager with a PoolRegistry and four spawn pools that are created on
 * first read. Each pool getter calls Pools.CreatePool with its own string-table name, which builds
 * a new GameObject carrying a SpawnPool component. The getter then marks the pool
 * dontDestroyOnLoad so it survives scene loads. Later reads return the stored pool.
 */
using UnityEngine;
using Localization;
using SLua;
using App.Clicks;

namespace Game.Core
{
    public class PoolManager
    {
        SpawnPool primaryPool = null;
        SpawnPool secondaryPool = null;
        SpawnPool tertiaryPool = null;
        SpawnPool quaternaryPool = null;
        /// <summary>
        /// Eagerly built singleton; the private constructor keeps other code from creating a second
        /// manager.
        /// </summary>
        public static readonly PoolManager Instance = new PoolManager();
        public readonly PoolRegistry Pools = new PoolRegistry();
        private PoolManager() { }
        public void Startup() { }
        public void Shutdown() { }
        public void Teardown() { }
        public SpawnPool PrimaryPool
        {
            get
            {
                // A null field means the pool has not been requested yet; after this block it
                // stays set, so only the first read creates a GameObject.
                if (null == primaryPool)
                {
                    primaryPool = Pools.CreatePool(StringTable.GetString695());
                    primaryPool.dontDestroyOnLoad = true;
                }
                return primaryPool;
            }
            private set { primaryPool = value; }
        }
        public SpawnPool SecondaryPool
        {
            get
            {
                if (null == secondaryPool)
                {
                    secondaryPool = Pools.CreatePool(StringTable.GetString708());
                    secondaryPool.dontDestroyOnLoad = true;
                }
                return secondaryPool;
            }
            private set { secondaryPool = value; }
        }
        public SpawnPool TertiaryPool
        {
            get
            {
                if (null == tertiaryPool)
                {
                    tertiaryPool = Pools.CreatePool(StringTable.GetString697());
                    tertiaryPool.dontDestroyOnLoad = true;
                }
                return tertiaryPool;
            }
            private set { tertiaryPool = value; }
        }
        public SpawnPool QuaternaryPool
        {
            get
            {
                if (null == quaternaryPool)
                {
                    quaternaryPool = Pools.CreatePool(StringTable.GetString742());
                    quaternaryPool.dontDestroyOnLoad = true;
                }
                return quaternaryPool;
            }
            private set { quaternaryPool = value; }
        }
    }
}
