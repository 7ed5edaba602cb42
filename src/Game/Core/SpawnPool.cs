using UnityEngine;
using Localization;

namespace Game.Core
{
    /// <summary>
    /// A named pool component. It takes its name from its GameObject, without the pool suffix that
    /// PoolRegistry.CreatePool appends, registers itself with PoolManager's registry when it wakes
    /// and leaves it when destroyed.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = string.Empty;
        private bool keepOnLoad;

        /// <summary>
        /// Set after creation by PoolManager; once true the pool's GameObject survives scene loads.
        /// </summary>
        public bool dontDestroyOnLoad
        {
            get { return keepOnLoad; }
            set
            {
                keepOnLoad = value;
                if (keepOnLoad)
                {
                    DontDestroyOnLoad(gameObject);
                }
            }
        }

        private void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = gameObject.name.Replace(StringTable.GetString746(), string.Empty);
            }
            PoolManager.Instance.Pools.RegisterPool(this);
        }

        private void OnDestroy()
        {
            PoolManager.Instance.Pools.UnregisterPool(this);
        }
    }
}
