/*
 * Keeps a name-keyed table of SpawnPool components and a table of per-name callbacks that fire
 * when a pool with that name is registered. CreatePool and AdoptPool attach SpawnPool components
 * to GameObjects. RegisterPool and UnregisterPool add and remove table entries, and DestroyPool
 * and DestroyAllPools destroy the owning GameObjects. Count, ContainsKey, TryGetValue, the indexer
 * getter and the enumerators all read the private dictionary.
 */
using Localization;
using ConfigTables;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Core
{
    public class PoolRegistry : IEnumerable, IDictionary<string, SpawnPool>, ICollection<KeyValuePair<string, SpawnPool>>, IEnumerable<KeyValuePair<string, SpawnPool>>
    {
        public delegate void PoolRegisteredHandler(SpawnPool pool);
        /// <summary>
        /// Each name maps to one multicast delegate that AddHandler and RemoveHandler edit and
        /// RegisterPool invokes.
        /// </summary>
        internal Dictionary<string, PoolRegistry.PoolRegisteredHandler> Handlers = new Dictionary<string, PoolRegistry.PoolRegisteredHandler>();
        private Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
        public PoolRegistry() { }

        bool System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, SpawnPool>>.IsReadOnly { get { return true; } }
        void System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, SpawnPool>>.CopyTo(System.Collections.Generic.KeyValuePair<string, SpawnPool>[] array, int arrayIndex)
        {
            string message = StringTable.GetString743();
            throw new NotImplementedException(message);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return pools.GetEnumerator(); }

        /// <summary>
        /// The first handler for a name creates the entry; later ones are chained with
        /// Delegate.Combine, so all of them run, in the order added, when that name registers.
        /// </summary>
        public void AddHandler(string poolName, PoolRegisteredHandler handler)
        {
            if (!Handlers.ContainsKey(poolName))
            {
                Handlers.Add(poolName, handler);
            }
            else
            {
                Handlers[poolName] = (PoolRegisteredHandler)Delegate.Combine(Handlers[poolName], handler);
            }
        }
        /// <summary>
        /// Throws KeyNotFoundException when no handler was ever added for the name. Removing a
        /// handler that is not in the chain leaves the chain unchanged, and removing the last one
        /// stores null under the name instead of deleting the key.
        /// </summary>
        public void RemoveHandler(string poolName, PoolRegisteredHandler handler)
        {
            if (!Handlers.ContainsKey(poolName))
            {
                throw new KeyNotFoundException(StringTable.GetString744() + poolName + StringTable.GetString745());
            }
            Handlers[poolName] = (PoolRegisteredHandler)Delegate.Remove(Handlers[poolName], handler);
        }
        /// <summary>
        /// Makes a fresh GameObject named poolName plus a fixed string-table suffix and attaches a
        /// SpawnPool; this method itself puts nothing in the table.
        /// </summary>
        public SpawnPool CreatePool(string poolName)
        {
            GameObject owner = new GameObject(poolName + StringTable.GetString746());
            return owner.AddComponent<SpawnPool>();
        }
        /// <summary>
        /// Returns null when IsValidPoolName rejects the name. Otherwise the owner carries poolName
        /// only while AddComponent runs, so code that runs during the add, such as the component's
        /// Awake, sees poolName. The finally block restores the original name even if AddComponent
        /// throws.
        /// </summary>
        public SpawnPool AdoptPool(string poolName, GameObject owner)
        {
            if (!IsValidPoolName(poolName)) { return null; }
            string originalName = owner.gameObject.name;
            try
            {
                owner.gameObject.name = poolName;
                return owner.AddComponent<SpawnPool>();
            }
            finally
            {
                owner.gameObject.name = originalName;
            }
        }
        private bool IsValidPoolName(string poolName)
        {
            // Strips the same suffix CreatePool appends, so poolName plus suffix is checked for
            // duplicates as the bare poolName, with a warning showing both forms.
            string trimmedName = poolName.Replace(StringTable.GetString746(), string.Empty);
            if (trimmedName != poolName)
            {
                string message = string.Format(StringTable.GetString747(), poolName, trimmedName);
                GameLog.Warning(message);
                poolName = trimmedName;
            }
            if (ContainsKey(poolName))
            {
                Debug.Log(string.Format(StringTable.GetString748(), poolName));
                return false;
            }
            return true;
        }
        public override string ToString()
        {
            string[] names = new string[pools.Count];
            pools.Keys.CopyTo(names, 0);
            // The registered names joined by a separator inside a format string; the indexer uses
            // this to list what exists when a lookup fails.
            return string.Format(StringTable.GetString749(), string.Join(StringTable.GetString439(), names));
        }
        /// <summary>
        /// Logs and returns false for unknown names. Unity defers Destroy until after the current
        /// frame's update, and this method does not remove the name from the table.
        /// </summary>
        public bool DestroyPool(string poolName)
        {
            SpawnPool pool;
            if (!pools.TryGetValue(poolName, out pool))
            {
                Debug.LogError(string.Format(StringTable.GetString750(), poolName));
                return false;
            }
            UnityEngine.Object.Destroy(pool.gameObject);
            return true;
        }
        public void DestroyAllPools()
        {
            foreach (var pair in pools)
            {
                UnityEngine.Object.Destroy(pair.Value.gameObject);
            }
            // The table is cleared after the loop because a Dictionary cannot be changed while it
            // is being enumerated.
            pools.Clear();
        }
        internal void RegisterPool(SpawnPool pool)
        {
            // A second pool with the same poolName is logged and ignored; the first one stays
            // registered and no handlers fire.
            if (ContainsKey(pool.poolName))
            {
                Debug.LogError(string.Format(StringTable.GetString751(), pool.poolName));
                return;
            }
            pools.Add(pool.poolName, pool);
            // The null check covers a name whose handlers were all removed, because RemoveHandler
            // leaves null behind. Handlers are not cleared after firing, so a later pool with the
            // same name triggers them again.
            if (Handlers.ContainsKey(pool.poolName) && Handlers[pool.poolName] != null)
            {
                Handlers[pool.poolName](pool);
            }
        }
        public void Add(string key, SpawnPool value)
        {
            string message = StringTable.GetString752();
            throw new NotImplementedException(message);
        }
        internal bool UnregisterPool(SpawnPool pool)
        {
            // An unknown name is an error only while the application is playing. Outside play mode
            // the method falls through; Dictionary.Remove on a missing key just returns false, so
            // the method still returns true.
            if (!ContainsKey(pool.poolName) & Application.isPlaying)
            {
                Debug.LogError(string.Format(StringTable.GetString753(), pool.poolName));
                return false;
            }
            pools.Remove(pool.poolName);
            return true;
        }
        public bool Remove(string key)
        {
            string message = StringTable.GetString754();
            throw new NotImplementedException(message);
        }

        public int Count { get { return pools.Count; } }
        public bool ContainsKey(string key) { return pools.ContainsKey(key); }
        public bool TryGetValue(string key, out SpawnPool value) { return pools.TryGetValue(key, out value); }
        public bool Contains(KeyValuePair<string, SpawnPool> item)
        {
            string message = StringTable.GetString755();
            throw new NotImplementedException(message);
        }
        public SpawnPool this[string key]
        {
            get
            {
                SpawnPool item = null;
                try
                {
                    item = pools[key];
                }
                catch (KeyNotFoundException)
                {
                    // Replaces the bare KeyNotFoundException with one whose message includes the
                    // requested key and the list from ToString.
                    string message = string.Format(StringTable.GetString756(), key, ToString());
                    throw new KeyNotFoundException(message);
                }
                return item;
            }
            set
            {
                string message = StringTable.GetString757();
                throw new NotImplementedException(message);
            }
        }
        public ICollection<string> Keys
        {
            get
            {
                string message = StringTable.GetString758();
                throw new NotImplementedException(message);
            }
        }
        public ICollection<SpawnPool> Values
        {
            get
            {
                string message = StringTable.GetString758();
                throw new NotImplementedException(message);
            }
        }
        private bool IsReadOnly { get { return true; } }
        public void Add(KeyValuePair<string, SpawnPool> item)
        {
            string message = StringTable.GetString752();
            throw new NotImplementedException(message);
        }

        public void Clear()
        {
            string message = StringTable.GetString759();
            throw new NotImplementedException(message);
        }

        private void CopyTo(KeyValuePair<string, SpawnPool>[] array, int arrayIndex)
        {
            string message = StringTable.GetString743();
            throw new NotImplementedException(message);
        }
        public bool Remove(KeyValuePair<string, SpawnPool> item)
        {
            string message = StringTable.GetString754();
            throw new NotImplementedException(message);
        }
        public IEnumerator<KeyValuePair<string, SpawnPool>> GetEnumerator()
        {
            return pools.GetEnumerator();
        }
    }
}
