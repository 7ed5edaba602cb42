/*
 * Static entry points for spawning and recycling objects. SpawnAt and RecycleAt pass a path,
 * position and rotation to effect spawners from EffectManager, with SpawnObject or RecycleObject
 * as the callback. GetPool returns the current scene loader from SceneFlow. The static constructor
 * calls the parameterless Spawn once, before the type is first used.
 */
using Callbacks;
using UnityEngine;

namespace Game.Core
{
    public static class SpawnHelper
    {
        static SpawnHelper()
        {
            Spawn();
        }

        public static void Spawn()
        {
        }

        public static void Spawn(int id)
        {
        }

        public static void Recycle()
        {
        }

        public static void Recycle(int id)
        {
        }

        public static void SpawnIndexed(int id, int index)
        {
        }

        public static SceneLoader GetPool()
        {
            return SceneFlow.Instance.GetCurrentLoader();
        }

        public static void SpawnAt(string path, Vector3 position, Quaternion rotation, object userData)
        {
            EffectManager.GetExplosionEffects().SpawnAt(path, SpawnObject, null, position, rotation);
        }

        public static void SpawnObject(Object asset, object userData)
        {
        }

        public static void RecycleAt(string path, Vector3 position, Quaternion rotation, object userData)
        {
            EffectManager.GetFireEffects().SpawnAt(path, RecycleObject, null, position, rotation);
        }

        public static void RecycleObject(Object asset, object userData)
        {
        }
    }
}
