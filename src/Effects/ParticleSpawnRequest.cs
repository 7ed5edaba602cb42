/*
 * Pooled parameters for spawning one particle effect. The caller fills them, SpawnParticle passes
 * them along, and OnSpawned releases them back to the pool. Every field is reset when the object
 * is taken from the pool, so a reused request carries nothing from its last use.
 */
using UnityEngine;

namespace Effects
{
    public class ParticleSpawnRequest : App.PooledObject
    {
        public string effectName;
        public float duration;
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        public PooledEffect.FinishedCallback config;
        public Callbacks.SpawnFilter spawnFilter;
        public object filterArgument;
        public Vector3 offset;
        public Vector3 scale;
        public bool isPaused;
        public bool isVisible;
        public bool isDetached;
        public bool isStarted;
        public int sortingOrder;
        public int parentId;
        public bool isAutoRelease;
        public Vector3 lookDirection;
        public static int SpawnCount;

        public ParticleSpawnRequest()
        {
        }

        public override void OnTakenFromPool()
        {
            ResetForPool();
        }

        public override void ResetForPool()
        {
            rotation = Quaternion.identity;
            parent = null;
            // -1 marks sortingOrder, duration and parentId as unset, while scale starts at zero
            // rather than one.
            sortingOrder = -1;
            duration = -1f;
            position = Vector3.zero;
            offset = Vector3.zero;
            scale = Vector3.zero;
            effectName = string.Empty;
            config = null;
            spawnFilter = null;
            filterArgument = null;
            isPaused = false;
            isVisible = false;
            isDetached = false;
            isStarted = false;
            parentId = -1;
            isAutoRelease = false;
            lookDirection = Vector3.zero;
        }

        public static ParticleSpawnRequest Acquire()
        {
            // Counts acquisitions only, since Release does not lower it.
            SpawnCount++;
            return App.PoolRegistry.Instance.SpawnParamsPool.Rent();
        }

        public static void Release(ParticleSpawnRequest request)
        {
            App.PoolRegistry.Instance.SpawnParamsPool.Return(request);
        }
    }
}
