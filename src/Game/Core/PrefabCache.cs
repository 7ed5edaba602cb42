/*
 * Caches loaded assets and prefabs by normalized path and, when PoolingEnabled is set, recycles
 * spawned GameObject instances. LoadAsset<T0> serves any asset type from assetEntries, while
 * SpawnFromRequest, SpawnAt and Preload load prefabs into prefabEntries. SpawnFromEntry
 * instantiates or reuses an instance and records it in activeInstances until Despawn returns it to
 * its PrefabGroup's idle list. On a miss, AssetBundleManager.LoadAsset2 receives a rented
 * Effects.SpawnData carrying the key, callback and placement, and each completion handler returns
 * it. Each CullExpired call destroys long-idle instances and releases aged entries; Clear drops
 * everything and makes Despawn destroy directly until EndBypass.
 */
using Game.Util;
using Localization;
using ConfigTables;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Game.Core
{
    public sealed class PrefabCache
    {
        /// <summary>
        /// Same string-table entry PoolManager uses to name PrimaryPool. A cache whose ScopeName
        /// equals it spawns pooled instances inactive and treats GameObjects with an AudioSource as
        /// permanent.
        /// </summary>
        private static readonly string primaryPoolName = StringTable.GetString695();
        private static readonly string prefabSuffix = StringTable.GetString726();
        /// <summary>
        /// Static, so every PrefabCache shares the set; lookups use the normalized key built with
        /// FormatPath.
        /// </summary>
        private static HashSet<string> permanentKeys = new HashSet<string>();
        public bool PoolingEnabled;
        public bool LoadAsync;
        bool bypassing = false;
        bool persistent = false;
        public bool Bypassing { get { return bypassing; } }
        public bool Persistent
        {
            get { return persistent; }
            set { persistent = value; if (null != Root) { GameObject.DontDestroyOnLoad(Root.gameObject); } }
        }
        Transform root = null;
        public Transform Root { get { return root; } private set { root = value; } }
        public string ScopeName = string.Empty;
        public string PathPrefix = string.Empty;
        /// <summary>
        /// Seconds an idle pooled instance may sit in its group before CullExpired destroys it,
        /// measured against Time.time.
        /// </summary>
        public float IdleInstanceLifetime = 20f;
        /// <summary>
        /// Seconds a timestamped cache entry may go unused before CullExpired releases it.
        /// </summary>
        public float IdleEntryLifetime = 10f;
        /// <summary>
        /// Added to Time.time on a delayed Despawn, so the instance is culled only after this plus
        /// IdleInstanceLifetime seconds. With the defaults, a despawn at t=50 stores 1050, and the
        /// instance survives until just after t=1070.
        /// </summary>
        public float DelayedReleaseTime = 1000f;
        /// <summary>
        /// Per-prefab cap on idle instances; once a group already holds this many, Despawn destroys
        /// the instance instead of storing it.
        /// </summary>
        public int MaxIdleInstances = 10;
        public bool Verbose;
        public float DefaultCapacity = 300f;
        /// <summary>
        /// Both tables are keyed by the lowercased, FormatPath-normalized path. prefabEntries hold
        /// GameObject prefabs for spawning, and assetEntries hold any type loaded through
        /// LoadAsset&lt;T0&gt;.
        /// </summary>
        Dictionary<string, CacheEntry> prefabEntries = new Dictionary<string, CacheEntry>(128);
        Dictionary<string, CacheEntry> assetEntries = new Dictionary<string, CacheEntry>(256);
        /// <summary>
        /// Keyed by the prefab asset itself: one PrefabGroup per prefab, holding its idle
        /// instances.
        /// </summary>
        Dictionary<GameObject, PrefabGroup> groups = new Dictionary<GameObject, PrefabGroup>(256);
        /// <summary>
        /// Instances currently handed out, keyed by GetInstanceID, so Despawn can find the group
        /// each one belongs to.
        /// </summary>
        Dictionary<int, CachedInstance> activeInstances = new Dictionary<int, CachedInstance>(256);
        /// <summary>
        /// Recycled through ObjectPool. Its state lives in timestamp: zero or more is the Time.time
        /// of last use and runs the expiry clock, -1 is idle, -2 is held and negative infinity is
        /// permanent. ActiveCount counts live instances made from a pooled prefab, whether handed
        /// out or idle in its group.
        /// </summary>
        class CacheEntry : PoolableBase
        {
            public UnityEngine.Object Asset = null;
            public string Key = string.Empty;
            private float timestamp = -1.0f;
            public int ActiveCount = 0;
            /// <summary>
            /// Reset runs first so a recycled entry carries nothing from its previous use; the
            /// state argument then picks the timestamp band.
            /// </summary>
            public void Initialize(string key, UnityEngine.Object asset, CacheEntry.EntryState state)
            {
                Reset();
                Key = key;
                Asset = asset;
                ActiveCount = 0;
                switch (state)
                {
                    case CacheEntry.EntryState.Timestamped:
                        {
                            MarkUsed();
                        }
                        break;
                    case CacheEntry.EntryState.Idle:
                        {
                            MarkIdle();
                        }
                        break;
                    case CacheEntry.EntryState.Held:
                        {
                            MarkHeld();
                        }
                        break;
                    case CacheEntry.EntryState.Permanent:
                        {
                            MarkPermanent();
                        }
                        break;
                }
            }
            public void Reset()
            {
                Key = string.Empty;
                Asset = null;
                ActiveCount = 0;
                timestamp = -1.0f;
            }
            public void ResetState()
            {
                Key = string.Empty;
                Asset = null;
                ActiveCount = 0;
                timestamp = -1.0f;
            }
            public void MarkUsed() { timestamp = Time.time; }
            public void MarkIdle() { timestamp = -1.0f; }
            public void MarkHeld() { timestamp = -2.0f; }
            public void MarkPermanent() { timestamp = float.NegativeInfinity; }
            public bool HasTimestamp { get { return timestamp >= 0.0f; } }
            /// <summary>
            /// Range checks give exclusive bands: exactly -1 is idle, exactly -2 is held, and
            /// anything below -2 is permanent.
            /// </summary>
            public bool IsIdle { get { return timestamp < 0.0f && timestamp >= -1.0f; } }
            public bool IsHeld { get { return timestamp < -1.0f && timestamp >= -2.0f; } }
            public bool IsPermanent { get { return timestamp < -2.0f; } }
            public float Timestamp { get { return timestamp; } }
            public enum EntryState
            {
                Timestamped,
                Idle,
                Held,
                Permanent
            }
        };
        /// <summary>
        /// LastUsedTime is Time.time when the instance was created, reused or returned, or a future
        /// time after a delayed Despawn.
        /// </summary>
        class CachedInstance
        {
            public GameObject Instance = null;
            public PrefabGroup Group = null;
            public float LastUsedTime;
        };
        class PrefabGroup
        {
            public GameObject Prefab = null;
            public string Key = string.Empty;
            public List<CachedInstance> Instances = new List<CachedInstance>(50);
        };
        /// <summary>
        /// Scratch list reused by CullExpired, because entries cannot be removed from a Dictionary
        /// while it is being enumerated.
        /// </summary>
        List<CacheEntry> expiredEntries = new List<CacheEntry>();
        public PrefabCache(string scopeName) { ScopeName = scopeName; Persistent = true; }
        /// <summary>
        /// A cache hit calls callback synchronously with the stored asset and refreshes its
        /// timestamp unless the entry is permanent. A miss rents a SpawnData whose PrefabName holds
        /// the key and Category the callback. It then loads PathPrefix plus the path as given, not
        /// the lowercased key, passing LoadAsync through. An empty path or null callback is logged
        /// and no callback runs.
        /// </summary>
        public void LoadAsset<T0>(string path, Callbacks.AssetLoadCallback callback, string tag = null, object payload = null) where T0 : UnityEngine.Object
        {
            if (string.IsNullOrEmpty(path))
            {
                Debug.LogWarning(StringTable.GetString727() + path + StringTable.GetString728());
                return;
            }
            if (null == callback)
            {
                Debug.LogWarning(StringTable.GetString729());
                return;
            }
            CacheEntry entry = null;
            string key = PathUtility.FormatPath(path.ToLower(), true);
            if (assetEntries.TryGetValue(key, out entry))
            {
                if (!entry.IsPermanent)
                {
                    entry.MarkUsed();
                }
                callback(entry.Asset, payload);
                return;
            }
            Effects.SpawnData data = Effects.SpawnData.RentSpawnData();
            data.PrefabName = key;
            data.Category = callback;
            data.Payload = payload;
            string fullPath = PathPrefix + path;
            AssetBundleManager.GetInstance().LoadAsset2(fullPath, typeof(T0), OnAssetLoaded<T0>, data, tag, LoadAsync, true);
        }
        /// <summary>
        /// assetEntries is checked again because two requests for one key can both miss before
        /// either completes; the later completion then only refreshes the existing entry. New
        /// entries start timestamped unless the key or asset is permanent. On a null asset the
        /// callback still receives null before the SpawnData is returned.
        /// </summary>
        void OnAssetLoaded<T0>(UnityEngine.Object asset, Effects.SpawnData data) where T0 : UnityEngine.Object
        {
            if (null == asset)
            {
                data.Category(null, data.Payload);
                string message = string.Format(StringTable.GetString730(), data.PrefabName);
                Debug.LogWarning(message);
                Effects.SpawnData.ReturnSpawnData(data);
                return;
            }
            CacheEntry entry = null;
            if (assetEntries.TryGetValue(data.PrefabName, out entry))
            {
                if (!entry.IsPermanent)
                {
                    entry.MarkUsed();
                }
            }
            else
            {
                entry = ObjectPool<CacheEntry>.Spawn();
                entry.Initialize(data.PrefabName, asset, IsPermanentKey(data.PrefabName) || IsPermanentAsset(asset) ? CacheEntry.EntryState.Permanent : CacheEntry.EntryState.Timestamped);
                assetEntries.Add(data.PrefabName, entry);
            }
            InvokeCallback((T0)asset, data.Category, data.Payload);
            Effects.SpawnData.ReturnSpawnData(data);
        }
        void InvokeCallback(UnityEngine.Object asset, Callbacks.AssetLoadCallback callback, object payload)
        {
            if (asset == null)
            {
                GameLog.Warning(StringTable.GetString731());
                return;
            }
            callback(asset, payload);
        }
        /// <summary>
        /// Same flow as SpawnAt, with placement taken from the request and the request itself as
        /// the payload the callback receives.
        /// </summary>
        public void SpawnFromRequest(SpawnRequest request)
        {
            if (string.IsNullOrEmpty(request.Name))
            {
                Debug.LogError(StringTable.GetString732());
                return;
            }
            if (null == request.Callback)
            {
                Debug.LogError(StringTable.GetString733());
                return;
            }
            string key = PathUtility.FormatPath(request.Name.ToLower(), true);
            CacheEntry entry = null;
            if (prefabEntries.TryGetValue(key, out entry))
            {
                SpawnFromEntry(entry, request.Callback, request, request.Position, request.Rotation);
                return;
            }
            Effects.SpawnData data = Effects.SpawnData.RentSpawnData();
            data.PrefabName = key;
            data.Category = request.Callback;
            data.Payload = request;
            data.SpawnRotation = request.Rotation;
            data.SpawnPosition = request.Position;
            // The builder is shared, so Length is reset before use and ToString is taken at once;
            // the loaded path is PathPrefix, the name as given, and the prefab suffix.
            System.Text.StringBuilder builder = SharedStringBuilder.GetSharedBuilder();
            builder.Length = 0;
            builder.Append(PathPrefix);
            builder.Append(request.Name);
            builder.Append(prefabSuffix);
            AssetBundleManager.GetInstance().LoadAsset2(builder.ToString(), typeof(GameObject), OnPrefabLoaded, data, null, LoadAsync, true);
        }
        /// <summary>
        /// Zero position and identity rotation are the values SpawnFromEntry treats as "leave
        /// placement unchanged".
        /// </summary>
        public void LoadAsset(string path, Callbacks.AssetLoadCallback callback, object payload) { SpawnAt(path, callback, payload, Vector3.zero, Quaternion.identity); }
        /// <summary>
        /// Spawns from the cached prefab if its key is in prefabEntries; otherwise it loads the
        /// prefab and spawns in OnPrefabLoaded. The callback gets the instance and payload. An
        /// empty path or null callback is logged and the callback is not called.
        /// </summary>
        public void SpawnAt(string path, Callbacks.AssetLoadCallback callback, object payload, Vector3 position, Quaternion rotation)
        {
            if (string.IsNullOrEmpty(path))
            {
                Debug.LogError(StringTable.GetString732());
                return;
            }
            if (null == callback)
            {
                Debug.LogError(StringTable.GetString733());
                return;
            }
            CacheEntry entry = null;
            string key = PathUtility.FormatPath(path.ToLower(), true);
            if (prefabEntries.TryGetValue(key, out entry))
            {
                SpawnFromEntry(entry, callback, payload, position, rotation);
                return;
            }
            Effects.SpawnData data = Effects.SpawnData.RentSpawnData();
            data.PrefabName = key;
            data.Category = callback;
            data.Payload = payload;
            data.SpawnRotation = rotation;
            data.SpawnPosition = position;
            System.Text.StringBuilder builder = SharedStringBuilder.GetSharedBuilder();
            builder.Length = 0;
            builder.Append(PathPrefix);
            builder.Append(path);
            builder.Append(prefabSuffix);
            AssetBundleManager.GetInstance().LoadAsset2(builder.ToString(), typeof(GameObject), OnPrefabLoaded, data, null, LoadAsync, true);
        }
        /// <summary>
        /// New prefab entries start held, so CullExpired does not time them out until a pooled
        /// spawn marks them idle and their ActiveCount is zero or less. A failed load calls back
        /// with null.
        /// </summary>
        void OnPrefabLoaded(UnityEngine.Object asset, Effects.SpawnData data)
        {
            if (null == asset)
            {
                data.Category(null, data.Payload);
                string message = string.Format(StringTable.GetString734(), data.PrefabName);
                Debug.LogError(message);
                Effects.SpawnData.ReturnSpawnData(data);
                return;
            }
            CacheEntry entry = null;
            if (!prefabEntries.TryGetValue(data.PrefabName, out entry))
            {
                entry = ObjectPool<CacheEntry>.Spawn();
                entry.Initialize(data.PrefabName, asset, IsPermanentKey(data.PrefabName) || IsPermanentAsset(asset) ? CacheEntry.EntryState.Permanent : CacheEntry.EntryState.Held);
                prefabEntries.Add(data.PrefabName, entry);
            }
            SpawnFromEntry(entry, data.Category, data.Payload, data.SpawnPosition, data.SpawnRotation);
            Effects.SpawnData.ReturnSpawnData(data);
        }
        /// <summary>
        /// Unpooled mode instantiates a fresh copy every time. Pooled mode marks a non-permanent
        /// entry idle and finds or creates the prefab's group. It reuses the oldest idle instance
        /// (Despawn appends, this takes index 0) or instantiates and counts a new one, then records
        /// it in activeInstances. A missing entry or asset calls back with null; a failed pooled
        /// instantiate returns without calling back.
        /// </summary>
        private void SpawnFromEntry(CacheEntry entry, Callbacks.AssetLoadCallback callback, object payload, Vector3 position, Quaternion rotation)
        {
            GameObject instance = null;
            if (entry == null || null == entry.Asset)
            {
                Debug.LogError(StringTable.GetString735());
            }
            else if (!PoolingEnabled)
            {
                instance = UnityEngine.Object.Instantiate(entry.Asset) as GameObject;
                if (instance != null)
                {
                    // Position and rotation are applied only when they differ from zero and
                    // identity, so a request for exactly the origin keeps the prefab's own
                    // placement.
                    if (position != Vector3.zero)
                    {
                        instance.transform.position = position;
                    }
                    if (rotation != Quaternion.identity)
                    {
                        instance.transform.rotation = rotation;
                    }
                }
                else
                {
                    Debug.LogError(StringTable.GetString736());
                }
            }
            else
            {
                // Marking idle stops the entry's expiry clock while it has instances; CullExpired
                // restarts the clock once ActiveCount is zero or less.
                if (!entry.IsPermanent)
                {
                    entry.MarkIdle();
                }
                CachedInstance cached = null;
                PrefabGroup group = null;
                GameObject prefab = (GameObject)entry.Asset;
                if (!groups.TryGetValue(prefab, out group))
                {
                    group = new PrefabGroup();
                    group.Key = entry.Key;
                    group.Prefab = prefab;
                    groups.Add(prefab, group);
                }
                if (group.Instances.Count == 0)
                {
                    instance = GameObject.Instantiate<GameObject>(prefab);
                    if (instance == null)
                    {
                        Debug.LogError(StringTable.GetString736());
                        return;
                    }
                    entry.ActiveCount++;
                    cached = new CachedInstance();
                    cached.Instance = instance;
                    cached.Group = group;
                    cached.LastUsedTime = Time.time;
                }
                else
                {
                    cached = group.Instances[0];
                    group.Instances.Remove(cached);
                    instance = cached.Instance;
                    if (instance != null)
                    {
                        cached.LastUsedTime = Time.time;
                        instance.transform.parent = null;
                        // A reused instance is unparented and restored to the prefab's local pose
                        // so its previous placement does not carry over before the requested one
                        // is applied.
                        instance.transform.localPosition = prefab.transform.localPosition;
                        instance.transform.localRotation = prefab.transform.localRotation;
                        instance.transform.localScale = prefab.transform.localScale;
                    }
                    else
                    {
                        // The idle instance was destroyed elsewhere; it leaves the group and
                        // ActiveCount, is not tracked as active, and the callback receives null.
                        Debug.LogErrorFormat(StringTable.GetString737(), entry.Key);
                        entry.ActiveCount--;
                    }
                }
                if (instance != null)
                {
                    activeInstances.Add(instance.GetInstanceID(), cached);
                    if (position != Vector3.zero)
                    {
                        instance.transform.position = position;
                    }
                    if (rotation != Quaternion.identity)
                    {
                        instance.transform.rotation = rotation;
                    }
                    // In the primary-pool scope the instance is handed over inactive; any other
                    // scope gets it active.
                    if (ScopeName == primaryPoolName)
                    {
                        instance.SetActive(false);
                    }
                    else
                    {
                        instance.SetActive(true);
                    }
                }
            }
            callback(instance, payload);
        }
        /// <summary>
        /// Loads a prefab into prefabEntries without spawning and returns at once if the key is
        /// already there; loadAsync and trackBundle go straight to LoadAsset2.
        /// </summary>
        public void Preload(string path, bool loadAsync = true, bool trackBundle = true, Callbacks.AssetLoadCallback callback = null)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            string key = PathUtility.FormatPath(path.ToLower(), true);
            CacheEntry entry = null;
            if (prefabEntries.TryGetValue(key, out entry))
            {
                return;
            }
            Effects.SpawnData data = Effects.SpawnData.RentSpawnData();
            data.PrefabName = key;
            data.Category = callback;
            System.Text.StringBuilder builder = SharedStringBuilder.GetSharedBuilder();
            builder.Length = 0;
            builder.Append(PathPrefix);
            builder.Append(path);
            builder.Append(prefabSuffix);
            AssetBundleManager.GetInstance().LoadAsset2(builder.ToString(), typeof(GameObject), OnPreloaded, data, null, loadAsync, trackBundle);
        }
        /// <summary>
        /// The optional callback receives the asset with the normalized key as payload, not a
        /// caller-supplied object; the entry is then added as held unless it is already present.
        /// </summary>
        public void OnPreloaded(UnityEngine.Object asset, Effects.SpawnData data)
        {
            if (null == asset)
            {
                string message = string.Format(StringTable.GetString738(), data.PrefabName);
                Debug.LogError(message);
                Effects.SpawnData.ReturnSpawnData(data);
                return;
            }
            if (data != null)
            {
                if (data.Category != null)
                {
                    data.Category(asset, data.PrefabName);
                }
            }
            else
            {
                Debug.LogWarning(StringTable.GetString739());
                return;
            }
            CacheEntry entry = null;
            if (!prefabEntries.TryGetValue(data.PrefabName, out entry))
            {
                entry = ObjectPool<CacheEntry>.Spawn();
                entry.Initialize(data.PrefabName, asset, IsPermanentKey(data.PrefabName) || IsPermanentAsset(asset) ? CacheEntry.EntryState.Permanent : CacheEntry.EntryState.Held);
                prefabEntries.Add(data.PrefabName, entry);
            }
            Effects.SpawnData.ReturnSpawnData(data);
        }
        /// <summary>
        /// Null is ignored, and with bypassing or pooling off the instance is destroyed. A tracked
        /// instance is unparented and stored inactive in its group, or destroyed with ActiveCount
        /// lowered when the group already has MaxIdleInstances. Untracked instances are destroyed
        /// and logged. With the default cap of 10, a group holding 9 takes the instance and reaches
        /// 10, and the next return is destroyed.
        /// </summary>
        public void Despawn(GameObject instance, bool delayRelease = false)
        {
            if (null == instance)
            {
                return;
            }
            if (Bypassing)
            {
                GameObject.Destroy(instance);
                return;
            }
            if (!PoolingEnabled)
            {
                GameObject.Destroy(instance);
                return;
            }
            CachedInstance cached = null;
            if (activeInstances.TryGetValue(instance.GetInstanceID(), out cached))
            {
                instance.transform.parent = null;
                activeInstances.Remove(instance.GetInstanceID());
                if (cached.Group.Instances.Count >= MaxIdleInstances)
                {
                    prefabEntries[cached.Group.Key].ActiveCount--;
                    cached.Instance = null;
                    cached.Group = null;
                    cached.LastUsedTime = 0;
                    cached = null;
                    GameObject.Destroy(instance);
                }
                else
                {
                    cached.Instance = instance;
                    cached.LastUsedTime = delayRelease ? Time.time + DelayedReleaseTime : Time.time;
                    cached.Group.Instances.Add(cached);
                    instance.SetActive(false);
                }
            }
            else
            {
                GameObject.Destroy(instance);
                Debug.LogError(StringTable.GetString740() + instance.name);
            }
        }
        public void EndBypass()
        {
            bypassing = false;
        }
        /// <summary>
        /// Returns every entry to ObjectPool and, when pooling, destroys idle and handed-out
        /// instances. Setting bypassing then lets later Despawn calls on those now-untracked
        /// instances destroy them without the unknown-instance error, until EndBypass.
        /// </summary>
        public void Clear()
        {
            expiredEntries.Clear();
            foreach (KeyValuePair<string, CacheEntry> pair in prefabEntries)
            {
                ObjectPool<CacheEntry>.Release(pair.Value);
            }
            prefabEntries.Clear();
            foreach (KeyValuePair<string, CacheEntry> pair in assetEntries)
            {
                ObjectPool<CacheEntry>.Release(pair.Value);
            }
            assetEntries.Clear();
            if (PoolingEnabled)
            {
                foreach (KeyValuePair<GameObject, PrefabGroup> pair in groups)
                {
                    for (int i = 0; i < pair.Value.Instances.Count; i++)
                    {
                        CachedInstance cached = pair.Value.Instances[i];
                        GameObject.Destroy(cached.Instance);
                    }
                    pair.Value.Instances.Clear();
                }
                groups.Clear();
                foreach (KeyValuePair<int, CachedInstance> pair in activeInstances)
                {
                    GameObject instance = pair.Value.Instance;
                    if (null != instance)
                    {
                        GameObject.Destroy(pair.Value.Instance);
                    }
                }
                activeInstances.Clear();
            }
            bypassing = true;
        }
        /// <summary>
        /// Runs in two passes. First, idle instances older than IdleInstanceLifetime are destroyed,
        /// walking backwards so RemoveAt keeps the remaining indexes valid. Then, only when
        /// AssetBundleManager reports ready, prefab entries are re-banded. Entries timestamped
        /// longer than IdleEntryLifetime ago are removed from their tables and groups, their assets
        /// are released by instance ID, and the entries go back to ObjectPool.
        /// </summary>
        public void CullExpired()
        {
            if (!PoolingEnabled)
            {
                return;
            }
            foreach (KeyValuePair<GameObject, PrefabGroup> pair in groups)
            {
                CacheEntry entry = prefabEntries[pair.Value.Key];
                List<CachedInstance> instances = pair.Value.Instances;
                for (int i = instances.Count - 1; i >= 0; i--)
                {
                    CachedInstance cached = instances[i];
                    if (Time.time - cached.LastUsedTime > IdleInstanceLifetime)
                    {
                        GameObject.Destroy(cached.Instance);
                        cached.Group = null;
                        cached.Instance = null;
                        instances.RemoveAt(i);
                        entry.ActiveCount--;
                    }
                }
            }
            if (AssetBundleManager.GetInstance().IsReady())
            {
                expiredEntries.Clear();
                foreach (KeyValuePair<string, CacheEntry> pair in prefabEntries)
                {
                    CacheEntry entry = pair.Value;
                    // An idle entry with no live instances starts its clock here, while a
                    // timestamped one that has instances again stops it; held and permanent
                    // entries are left alone. Example: marked used at t=5 with the default
                    // 10-second lifetime, it is collected on the first pass after t=15.
                    if (entry.ActiveCount <= 0)
                    {
                        if (entry.IsIdle)
                        {
                            entry.MarkUsed();
                        }
                    }
                    else
                    {
                        if (entry.HasTimestamp)
                        {
                            entry.MarkIdle();
                        }
                    }
                    if (entry.HasTimestamp && Time.time - entry.Timestamp > IdleEntryLifetime)
                    {
                        expiredEntries.Add(entry);
                    }
                }
                for (int i = 0; i < expiredEntries.Count; i++)
                {
                    CacheEntry expired = expiredEntries[i];
                    int instanceId = expired.Asset.GetInstanceID();
                    prefabEntries.Remove(expired.Key);
                    // An entry that still has instances is marked idle above, so an expired entry
                    // has ActiveCount at zero or less and its group holds no live instances when
                    // removed.
                    groups.Remove(expired.Asset as GameObject);
                    AssetBundleManager.GetInstance().ReleaseAssets(instanceId);
                    ObjectPool<CacheEntry>.Release(expired);
                    expired = null;
                }
                expiredEntries.Clear();
                // Asset entries are never re-banded; they expire purely by time since their last
                // hit or load.
                foreach (KeyValuePair<string, CacheEntry> pair in assetEntries)
                {
                    CacheEntry entry = pair.Value;
                    if (entry.HasTimestamp && Time.time - entry.Timestamp > IdleEntryLifetime)
                    {
                        expiredEntries.Add(entry);
                    }
                }
                for (int i = 0; i < expiredEntries.Count; i++)
                {
                    CacheEntry expired = expiredEntries[i];
                    int instanceId = expired.Asset.GetInstanceID();
                    assetEntries.Remove(expired.Key);
                    AssetBundleManager.GetInstance().ReleaseAssets(instanceId);
                    ObjectPool<CacheEntry>.Release(expired);
                    expired = null;
                }
                expiredEntries.Clear();
            }
        }
        /// <summary>
        /// Sums idle instances across all groups; handed-out instances are counted by
        /// ActiveInstanceCount.
        /// </summary>
        public int IdleInstanceCount()
        {
            int count = 0;
            foreach (KeyValuePair<GameObject, PrefabGroup> pair in groups)
            {
                count += pair.Value.Instances.Count;
            }
            return count;
        }
        public int ActiveInstanceCount()
        {
            return activeInstances.Count;
        }
        /// <summary>
        /// Checks prefabEntries only, so assets loaded through LoadAsset&lt;T0&gt; report false; an
        /// empty path counts as loaded.
        /// </summary>
        public bool IsLoaded(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return true;
            }
            if (prefabEntries.ContainsKey(PathUtility.FormatPath(path.ToLower(), true)))
            {
                return true;
            }
            return false;
        }
        bool IsPermanentKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            return permanentKeys.Contains(key);
        }
        bool IsPermanentAsset(UnityEngine.Object asset)
        {
            if (null == asset)
            {
                return false;
            }
            // Exact type match: a GameObject asset qualifies only in the primary-pool scope and
            // only when its root carries an AudioSource.
            System.Type type = asset.GetType();
            if (typeof(GameObject) == type && primaryPoolName == ScopeName && null != ((GameObject)asset).GetComponent<AudioSource>())
            {
                return true;
            }
            return false;
        }
    }
}
