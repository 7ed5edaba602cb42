/*
 * Pooled record of a prefab name, payload, load callback, position and rotation. RentSpawnData and
 * ReturnSpawnData go through PoolRegistry's SpawnDataPool, which keeps up to 100 records. Renting
 * and returning both reset the record, so a rented one starts with null references, zero position
 * and identity rotation.
 */
using UnityEngine;
using Callbacks;
using App;

namespace Effects
{
    public class SpawnData : PooledObject
    {
        public override void OnTakenFromPool()
        {
            ResetForPool();
        }

        public override void ResetForPool()
        {
            PrefabName = null;
            Payload = null;
            Category = null;
            SpawnPosition = Vector3.zero;
            SpawnRotation = Quaternion.identity;
        }

        public static SpawnData RentSpawnData()
        {
            return PoolRegistry.Instance.SpawnDataPool.Rent();
        }

        public static void ReturnSpawnData(SpawnData data)
        {
            PoolRegistry.Instance.SpawnDataPool.Return(data);
        }

        public string PrefabName;

        public object Payload;

        public AssetLoadCallback Category;

        public Vector3 SpawnPosition;

        public Quaternion SpawnRotation;
    }
}
