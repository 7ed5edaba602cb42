/*
 * Data for a spawn, load or preload request; the default PoolIndex of -1 matches no case in
 * PoolRouter.
 */
using UnityEngine;
namespace Game.Core
{
    /// <summary>
    /// 特定资源加入对象池
    /// </summary>
    [SLua.CustomLuaClass]
    public class SpawnRequest
    {
        /// <summary>
        /// 资源路径
        /// </summary>
        public string Name = string.Empty;

        public Callbacks.AssetLoadCallback Callback = null;

        /// <summary>
        /// PrefabCache applies position and rotation only when they differ from these defaults.
        /// </summary>
        public Vector3 Position = Vector3.zero;
        public Quaternion Rotation = Quaternion.identity;

        /// <summary>
        /// 对象池类型
        /// </summary>
        public int PoolIndex = -1;

        public SpawnRequest()
        {
            Name = string.Empty;
            Callback = null;
            Position = Vector3.zero;
            Rotation = Quaternion.identity;
            PoolIndex = -1;
        }
    }
}
