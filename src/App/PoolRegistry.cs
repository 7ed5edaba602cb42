namespace App
{
    /// <summary>
    /// Single registry holding the pools for spawn requests, effects and spawn data.
    /// </summary>
    public class PoolRegistry
    {
        private PoolRegistry()
        {
            // These numbers are the most idle items each pool keeps: 10 spawn requests, 200
            // effects, 100 spawn data.
            SpawnParamsPool = new ObjectPool<Effects.ParticleSpawnRequest>(10);
            EffectPool = new ObjectPool<Effects.PooledEffect>(200);
            SpawnDataPool = new ObjectPool<Effects.SpawnData>(100);
        }

        /// <summary>
        /// Built when the class is first used, but the queues still need InitializeAll before any
        /// rent or return.
        /// </summary>
        public static readonly PoolRegistry Instance = new PoolRegistry();

        /// <summary>Initialize this instance.</summary>
        public void InitializeAll()
        {
            SpawnParamsPool.InitializePool();
            EffectPool.InitializePool();
            SpawnDataPool.InitializePool();
        }

        /// <summary>Cleanup this instance.</summary>
        public void ClearAll()
        {
            SpawnParamsPool.ClearPool();
            EffectPool.ClearPool();
            SpawnDataPool.ClearPool();
        }

        public void TrimAll()
        {
            SpawnParamsPool.TrimPool();
            EffectPool.TrimPool();
            SpawnDataPool.TrimPool();
        }

        /// <summary>
        /// Gets a special object pool.
        /// </summary>
        public ObjectPool<Effects.ParticleSpawnRequest> SpawnParamsPool;

        /// <summary>
        /// Gets a special object pool.
        /// </summary>
        public ObjectPool<Effects.PooledEffect> EffectPool;

        /// <summary>
        /// Gets a special object pool.
        /// </summary>
        public ObjectPool<Effects.SpawnData> SpawnDataPool;
    }
}
