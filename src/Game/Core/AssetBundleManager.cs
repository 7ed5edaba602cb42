/*
 * Loads Unity asset bundles and the objects inside them on demand, counting references on bundles
 * and on objects so that shared dependencies stay loaded while something uses them. A lazily
 * created single instance reads the bundle manifest in a coroutine. The load routines wait for the
 * manifest, load a bundle's dependencies before the bundle itself, then pass the requested asset
 * or scene name to a callback. Each asset handed out from an ordinary bundle once the manager is
 * ready gets a group of the objects from its bundle and dependencies; they are retained for it and
 * released together through ReleaseAssets. A release that reaches zero either unloads at once or
 * is time-stamped and freed later by Cleanup, which UpdateCleanupTimer runs every few seconds and
 * the asset routines run after each load. In the editor without simulateBundles, most entry points
 * skip bundles or read files directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Callbacks;
using Effects;
using Game.Util;
using Localization;

namespace Game.Core
{
    /// <summary>
    /// Only GetInstance starts LoadManifest, and only outside the editor or with simulateBundles
    /// set. Until the manifest exists, the load routines keep waiting, and LoadWithDependencies
    /// logs an error and stops.
    /// </summary>
    public class AssetBundleManager
    {
        /// <summary>
        /// Holds a count plus a retain kind for each bundle and asset wrapper. Only Transient
        /// counters move: Assign gives Scene and Pinned int.MaxValue, and Retain and Release leave
        /// that value alone. Their Release therefore never returns zero, so UnloadSingleBundle
        /// never frees them.
        /// </summary>
        protected class RefCounter
        {
            protected int count;
            protected RetainKind kind;

            public RefCounter()
            {
                Assign(RetainKind.Transient);
            }

            ~RefCounter()
            {
                Clear2();
            }

            public void Assign(RetainKind retainKind)
            {
                // A Transient counter starts at 1 because the load that creates the wrapper is its
                // first reference; the matching release takes it to zero.
                count = retainKind != RetainKind.Transient ? int.MaxValue : 1;
                kind = retainKind;
            }

            public void Clear2()
            {
                count = 0;
                kind = RetainKind.Transient;
            }

            public int GetRefCount()
            {
                return count;
            }

            public RetainKind GetKind()
            {
                return kind;
            }

            /// <summary>
            /// Unlike Assign, this sets the count to 1 whatever the kind, so a Scene or Pinned
            /// counter set here holds 1 instead of int.MaxValue.
            /// </summary>
            public void SetKind(RetainKind retainKind)
            {
                kind = retainKind;
                count = 1;
            }

            public bool IsTransient()
            {
                return RetainKind.Transient == kind;
            }

            public bool IsScene()
            {
                return RetainKind.Scene == kind;
            }

            public bool IsPinned()
            {
                return RetainKind.Pinned == kind;
            }

            public int Retain()
            {
                if (IsTransient())
                {
                    count += 1;
                }

                return count;
            }

            /// <summary>
            /// Returns the count after the change. Example: a Transient counter from Assign is 1;
            /// Retain gives 2, Release gives 1, and another Release gives 0, the value
            /// UnloadSingleBundle waits for. A Pinned counter returns int.MaxValue on each call.
            /// </summary>
            public int Release()
            {
                if (IsTransient())
                {
                    count -= 1;
                }

                return count;
            }

            /// <summary>
            /// Transient is 0, the kind that Clear2 returns a counter to.
            /// </summary>
            public enum RetainKind
            {
                Transient = 0,
                Scene = 1,
                Pinned = 2,
            }
        }

        /// <summary>
        /// Pooled wrapper for one entry of loadedBundles. LoadBundle spawns it once the file has
        /// loaded, and it goes back to ObjectPool when the bundle is unloaded.
        /// </summary>
        protected class LoadedBundle : PoolableBase
        {
            protected AssetBundle bundle;
            protected RefCounter refCounter = new RefCounter();

            public LoadedBundle()
            {

            }


            ~LoadedBundle()
            {
                ResetState();
            }

            public void Assign(AssetBundle assetBundle, RefCounter.RetainKind retainKind)
            {
                // Clearing first means a wrapper reused from the pool starts with no leftover
                // count or bundle.
                Reset();

                refCounter.Assign(retainKind);

                bundle = assetBundle;
            }

            public void Reset()
            {
                refCounter.Clear2();
                bundle = null;
            }

            public void ResetState()
            {
                refCounter.Clear2();
                bundle = null;
            }

            public AssetBundle GetBundle()
            {
                return bundle;
            }

            public void SetBundle(AssetBundle assetBundle)
            {
                bundle = assetBundle;
            }

            public RefCounter GetRefCounter()
            {
                return refCounter;
            }
        }

        /// <summary>
        /// Pooled record of one loaded object, kept in loadedAssets under the object's instance id.
        /// The bundle name and bundle instance id tell the release code whether the exact bundle
        /// object it came from is still loaded. A bundle reloaded under the same name gets a new id
        /// and no longer matches. A value of -1 marks an unassigned record.
        /// </summary>
        protected class LoadedAsset : PoolableBase
        {
            protected Object asset;
            protected RefCounter refCounter = new RefCounter();
            protected string bundleName = string.Empty;
            protected int bundleInstanceId = -1;

            public LoadedAsset()
            {

            }


            ~LoadedAsset()
            {
                ResetState();
            }

            public void Assign(string name, int bundleObjId, Object loadedAsset, RefCounter.RetainKind retainKind)
            {
                Reset();

                refCounter.Assign(retainKind);

                // Formatted the same way as the loadedBundles keys, so the name can be looked up
                // there directly.
                bundleName = PathUtility.FormatPath(name, true);
                bundleInstanceId = bundleObjId;

                asset = loadedAsset;
            }

            public void Reset()
            {
                refCounter.Clear2();
                bundleName = string.Empty;
                bundleInstanceId = -1;
                asset = null;
            }

            public void ResetState()
            {
                refCounter.Clear2();
                bundleName = string.Empty;
                bundleInstanceId = -1;
                asset = null;
            }

            public string GetBundleName()
            {
                return bundleName;
            }

            public int GetBundleInstanceId()
            {
                return bundleInstanceId;
            }

            public Object GetAsset()
            {
                return asset;
            }

            public void SetAsset(Object loadedAsset)
            {
                asset = loadedAsset;
            }

            public RefCounter GetRefCounter()
            {
                return refCounter;
            }
        }

        /// <summary>
        /// One group per asset handed to a caller, stored in assetGroups under that asset's
        /// instance id. instanceIds holds the id of each object from the bundle and its non-pinned
        /// dependencies that was retained for this asset, each id once, so ReleaseAssetGroup can
        /// release them together.
        /// </summary>
        private class AssetGroup : PoolableBase
        {
            protected string bundleName = string.Empty;
            protected int bundleInstanceId = -1;
            protected HashSet<int> instanceIds = new HashSet<int>();

            public AssetGroup()
            {
            }

            public void Assign(string name, int bundleObjId)
            {
                Reset();

                bundleName = PathUtility.FormatPath(name, true);
                bundleInstanceId = bundleObjId;
            }

            public void Reset()
            {
                bundleName = string.Empty;
                bundleInstanceId = -1;
                instanceIds.Clear();
            }

            public void ResetState()
            {
                bundleName = string.Empty;
                bundleInstanceId = -1;
                instanceIds.Clear();
            }

            public string GetBundleName()
            {
                return bundleName;
            }

            public int GetBundleInstanceId()
            {
                return bundleInstanceId;
            }

            public HashSet<int> GetInstanceIds()
            {
                return instanceIds;
            }
        }

        /// <summary>
        /// Set at the end of InitializeAsync. Until then RegisterAssets and ReleaseAssets return at
        /// once, so assets loaded earlier get no group.
        /// </summary>
        private bool isReady;
        /// <summary>
        /// Null until LoadManifest succeeds; the load routines poll HasManifest each frame until it
        /// is set.
        /// </summary>
        private AssetBundleManifest manifest;
        private float lastCleanupTime;
        /// <summary>
        /// Keyed by names that have already passed through PathUtility.FormatPath. An entry appears
        /// only when its file has finished loading, and the polling loops in PreloadDependencies,
        /// WaitForBundle and ReportProgress rely on that.
        /// </summary>
        private Dictionary<string, LoadedBundle> loadedBundles = new Dictionary<string, LoadedBundle>();
        /// <summary>
        /// Dependency arrays from the manifest with normalized names, cached per bundle; bundles
        /// without dependencies are not cached.
        /// </summary>
        private Dictionary<string, string[]> dependencyCache = new Dictionary<string, string[]>();
        /// <summary>
        /// Records for loaded objects by Unity instance id, one per object however many groups
        /// retain it.
        /// </summary>
        private Dictionary<int, LoadedAsset> loadedAssets = new Dictionary<int, LoadedAsset>();
        private Dictionary<int, AssetGroup> assetGroups = new Dictionary<int, AssetGroup>();
        /// <summary>
        /// Ids whose count reached zero while the bundle instance they came from was still loaded;
        /// ReleasePendingAssets frees them once that bundle is gone.
        /// </summary>
        private List<int> pendingAssetReleases = new List<int>();
        /// <summary>
        /// Loads in flight by name, so a second request for the same bundle waits in WaitForBundle
        /// instead of opening the file twice.
        /// </summary>
        private Dictionary<string, AssetBundleCreateRequest> pendingBundleLoads = new Dictionary<string, AssetBundleCreateRequest>();
        /// <summary>
        /// Names loaded with the Pinned kind. GetInstance fills the set, and
        /// CollectPermanentDependencies widens it to their dependencies.
        /// </summary>
        private HashSet<string> permanentBundles = new HashSet<string>();
        /// <summary>
        /// Time.time at which a bundle's count reached zero under a deferred release;
        /// UnloadExpiredBundles frees the bundle bundleUnloadDelay seconds later.
        /// </summary>
        private Dictionary<string, float> bundleUnloadTimes = new Dictionary<string, float>();
        /// <summary>
        /// Reused scratch list, because bundleUnloadTimes cannot be changed while it is being
        /// enumerated.
        /// </summary>
        private List<string> expiredBundleKeys = new List<string>();
        /// <summary>
        /// Audio clips set aside by UnloadAllBundles; FlushDeferredUnloads frees them.
        /// </summary>
        private List<Object> deferredUnloads = new List<Object>();
        /// <summary>
        /// Scene bundle chosen by the first LoadSceneFromBundleRoutine call; later calls keep it as
        /// long as it is non-empty.
        /// </summary>
        private string sceneBundleName = string.Empty;
        /// <summary>
        /// That scene bundle and its dependencies. UnloadAllBundles spares them, and LoadBundle
        /// does not give them the Scene kind.
        /// </summary>
        private HashSet<string> sceneBundles = new HashSet<string>();
        /// <summary>
        /// Scene bundles marked by PinBundle, with their dependencies. They are spared in the same
        /// way, and the set is cleared on each scene load and by ClearSceneBundles.
        /// </summary>
        private HashSet<string> exitSceneBundles = new HashSet<string>();
        /// <summary>
        /// Asset records from spared scene bundles that UnloadAllBundles took out of loadedAssets;
        /// they go back to the pool on the next scene load or on ClearSceneBundles.
        /// </summary>
        private List<LoadedAsset> retainedSceneAssets = new List<LoadedAsset>();
        /// <summary>
        /// Seconds between Cleanup runs in UpdateCleanupTimer.
        /// </summary>
        private readonly float cleanupInterval = 5f;
        /// <summary>
        /// Seconds a released bundle stays loaded at zero before UnloadExpiredBundles frees it.
        /// </summary>
        private readonly float bundleUnloadDelay = 1f;
        /// <summary>
        /// Number of dependencies PreloadDependencies starts in parallel per batch; a value of 1 or
        /// less loads them one after another.
        /// </summary>
        private int maxParallelLoads = 20;
        /// <summary>
        /// These are read from StringTable when the type initializes. bundleRootUrl is prepended by
        /// GetBundleUrl, bundleVersion names the file LoadManifest opens, and bundleSuffix is
        /// appended to scene and asset paths to form bundle names.
        /// </summary>
        static public string bundleRootUrl = StringTable.GetString801();
        static public string bundleVersion = StringTable.GetString802();
        static public string bundleSuffix = StringTable.GetString803();
        /// <summary>
        /// CheckBundlePath rejects paths containing forbiddenMarker. Bundles whose names contain
        /// streamedMarker load with the Scene kind and get no asset groups.
        /// </summary>
        static public string forbiddenMarker = StringTable.GetText291();
        static public string manifestAssetName = StringTable.GetString804();
        static public string streamedMarker = StringTable.GetString805();
        /// <summary>
        /// When this is false in the editor, most entry points bypass bundles and the path helpers
        /// point at streaming assets.
        /// </summary>
        static public bool simulateBundles = false;
        private static AssetBundleManager instance = null;
        /// <summary>
        /// Names that PreloadScenes starts loading and ReportProgress waits for, in order.
        /// </summary>
        private static List<string> preloadBundles = new List<string>(2);

        /// <summary>
        /// Creates the single instance on the first call. The manifest then loads asynchronously,
        /// so the returned instance may not have it yet.
        /// </summary>
        public static AssetBundleManager GetInstance()
        {
            if (null == instance)
            {
                instance = new AssetBundleManager();

                if ((!Application.isEditor) || simulateBundles)
                {
                    GameMain.Instance.StartCoroutine(instance.LoadManifest());
                    // The first two hashed names are the shader bundles that WarmupShaders loads.
                    // The dependencies of all these names are added later by
                    // CollectPermanentDependencies.
                    instance.permanentBundles.Add(UIHelper.ComputeMd5(StringTable.GetString806()));
                    instance.permanentBundles.Add(UIHelper.ComputeMd5(StringTable.GetString807()));
                    instance.permanentBundles.Add(UIHelper.ComputeMd5(StringTable.GetString808()));
                    instance.permanentBundles.Add(StringTable.GetString809());
                    instance.permanentBundles.Add(StringTable.GetString810());
                    instance.permanentBundles.Add(StringTable.GetString811());
                    instance.permanentBundles.Add(StringTable.GetString812());
                    instance.permanentBundles.Add(StringTable.GetString813());
                    instance.permanentBundles.Add(StringTable.GetString814());
                    instance.permanentBundles.Add(StringTable.GetString815());
                    instance.permanentBundles.Add(StringTable.GetString816());
                }
            }

            return instance;
        }

        public bool IsReady()
        {
            return isReady;
        }

        /// <summary>
        /// Returns the persistent-data copy when it exists and the streaming-assets copy otherwise.
        /// The existence test uses the plain root from GetLocalRoot, since File.Exists needs a file
        /// path. The result uses the roots chosen by isWWW, which add a StringTable prefix for WWW
        /// use. In the editor without simulateBundles, both roots are streaming assets.
        /// </summary>
        public static string GetBundlePath(string path, bool isWWW = true)
        {
            string localPath = GetLocalRoot() + path;
            string result = GetPersistentRoot(isWWW) + path;

            if (!File.Exists(localPath))
            {
                result = GetStreamingRoot(isWWW) + path;
            }

            return result;
        }

        /// <summary>
        /// Plain-file counterpart of GetBundlePath for File reads. In the editor without
        /// simulateBundles it goes straight to streaming assets; elsewhere it prefers the
        /// persistent-data copy.
        /// </summary>
        public static string ResolveBundlePath(string path)
        {
            if (Application.isEditor && !simulateBundles)
            {
                return GetStreamingAssetsRoot() + path;
            }

            string result = GetLocalRoot() + path;

            if (!File.Exists(result))
            {
                result = GetStreamingAssetsRoot() + path;
            }

            return result;
        }

        /// <summary>
        /// With isWWW, iPhone and unlisted platforms get one StringTable prefix before
        /// streamingAssetsPath, Windows gets another, and Android gets none. Without isWWW, the
        /// result is streamingAssetsPath plus the separator on every platform.
        /// </summary>
        public static string GetStreamingRoot(bool isWWW = true)
        {
            if (isWWW)
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    return StringTable.GetString817() + Application.streamingAssetsPath + StringTable.GetString686();
                }

                if (Application.platform == RuntimePlatform.Android)
                {
                    return Application.streamingAssetsPath + StringTable.GetString686();
                }

                if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    return StringTable.GetString818() + Application.streamingAssetsPath + StringTable.GetString686();
                }

                return StringTable.GetString817() + Application.streamingAssetsPath + StringTable.GetString686();
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return Application.streamingAssetsPath + StringTable.GetString686();
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                return Application.streamingAssetsPath + StringTable.GetString686();
            }

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
            {
                return Application.streamingAssetsPath + StringTable.GetString686();
            }

            return Application.streamingAssetsPath + StringTable.GetString686();
        }

        private static string GetStreamingAssetsRoot()
        {
            return Application.streamingAssetsPath + StringTable.GetString686();
        }

        /// <summary>
        /// In the editor without simulateBundles this points at streaming assets, so the editor
        /// reads bundles from the project rather than from persistent data.
        /// </summary>
        private static string GetPersistentRoot(bool isWWW = true)
        {
            if (isWWW)
            {
                if (Application.isEditor && !simulateBundles)
                {
                    return StringTable.GetString818() + Application.streamingAssetsPath + StringTable.GetString686();
                }

                return StringTable.GetString818() + Application.persistentDataPath + StringTable.GetString686();
            }

            if (Application.isEditor && !simulateBundles)
            {
                return Application.streamingAssetsPath + StringTable.GetString686();
            }

            return Application.persistentDataPath + StringTable.GetString686();
        }

        private static string GetLocalRoot()
        {
            if (Application.isEditor && !simulateBundles)
            {
                return Application.streamingAssetsPath + StringTable.GetString686();
            }

            return Application.persistentDataPath + StringTable.GetString686();
        }

        /// <summary>
        /// Puts bundleRootUrl in front of the name; LoadBundle and LoadFile pass names through here
        /// before a root is chosen.
        /// </summary>
        public static string GetBundleUrl(string originalName)
        {
            return bundleRootUrl + StringTable.GetString686() + originalName;
        }

        public static string GetBundleVersion()
        {
            return bundleVersion;
        }

        public void Setup()
        {
        }

        /// <summary>
        /// Meant to be called each frame; it runs Cleanup at most once per cleanupInterval.
        /// Example: with lastCleanupTime 10.0, a Time.time of 14.9 gives 4.9 and is skipped; at
        /// 15.0 Cleanup runs and 15.0 is stored. lastCleanupTime starts at 0, so the first run
        /// comes once Time.time reaches 5.
        /// </summary>
        public void UpdateCleanupTimer()
        {
            float timeStamp = Time.time;

            if (timeStamp - lastCleanupTime >= cleanupInterval)
            {
                Cleanup();
                lastCleanupTime = timeStamp;
            }
        }

        public void Teardown()
        {
        }

        /// <summary>
        /// The manifest must already be loaded, since CollectPermanentDependencies reads it without
        /// a null check. One frame passes before shader warmup. isReady is set after WarmupShaders
        /// returns, even when warmup stopped early on a missing bundle.
        /// </summary>
        public IEnumerator InitializeAsync()
        {
            CollectPermanentDependencies();

            yield return null;

            yield return WarmupShaders();

            isReady = true;
        }

        /// <summary>
        /// The callback receives the last path segment as the scene name: "maps/Forest" gives
        /// "Forest", while the bundle name is the whole path lowercased with bundleSuffix added. In
        /// the editor without simulateBundles, the callback runs before LoadScene returns.
        /// </summary>
        public void LoadScene(string sceneName, ObjectCallback eventCallBack, object token = null, bool isOnlyDestClear = true)
        {
            if (Application.isEditor && !simulateBundles)
            {
                string[] sceneName_Split = sceneName.Split('/');
                string sceneName_Split_find = sceneName_Split[sceneName_Split.Length - 1];

                eventCallBack.Invoke(sceneName_Split_find, token);
            }
            else
            {
                string[] sceneName_Split = sceneName.Split('/');
                string sceneName_Split_find = sceneName_Split[sceneName_Split.Length - 1];

                string sceneFileFullName = sceneName + bundleSuffix;
                GameMain.Instance.StartCoroutine(SceneRoutine(PathUtility.FormatPath(sceneFileFullName.ToLower(), true), sceneName_Split_find, eventCallBack, token, isOnlyDestClear));
            }
        }

        public void ReleaseScene(string sceneName)
        {
            if (Application.isEditor && !simulateBundles)
            {
                return;
            }

            string sceneFileFullName = sceneName + bundleSuffix;
            // Passing unloadAll false with IsUnloadUnused false unloads the bundle at once when
            // its count reaches zero, and keeps the objects already loaded from it.
            this.UnloadBundle(PathUtility.FormatPath(sceneFileFullName.ToLower(), true), false, false);
        }

        public void LoadSceneAsset(string bundlePath, string sceneName, ObjectCallback eventCallBack)
        {
            GameMain.Instance.StartCoroutine(LoadSceneFromBundleRoutine(bundlePath, sceneName, eventCallBack));
        }

        /// <summary>
        /// Only the first call fixes sceneBundleName and fills sceneBundles; later calls reuse that
        /// name whatever bundlePath they receive. Each call clears exitSceneBundles and returns the
        /// records in retainedSceneAssets to the pool.
        /// </summary>
        private IEnumerator LoadSceneFromBundleRoutine(string bundlePath, string sceneName, ObjectCallback eventCallBack)
        {
            if (string.IsNullOrEmpty(sceneBundleName))
            {
                string sceneFileFullName = bundlePath + bundleSuffix;

                sceneBundleName = PathUtility.FormatPath(sceneFileFullName.ToLower(), true);

                sceneBundles.Add(sceneBundleName);

                string[] last = GetDependencies(sceneBundleName);

                if (last != null && last.Length > 0)
                {
                    for (int i = 0; i < last.Length; ++i)
                    {
                        sceneBundles.Add(last[i]);
                    }
                }
            }

            exitSceneBundles.Clear();

            for (int i = 0; i < retainedSceneAssets.Count; ++i)
            {
                ObjectPool<LoadedAsset>.Release(retainedSceneAssets[i]);
            }

            retainedSceneAssets.Clear();

            bool sceneLoaded = false;
            string AssetName = string.Empty;
            object EventToken = null;

            // Only this callback sets sceneLoaded. SceneRoutine invokes it after the bundle and
            // its dependencies are found; in the editor, LoadScene invokes it before the loop
            // below.
            ObjectCallback func = delegate(string text, object token)
            {
                sceneLoaded = true;
                AssetName = text;

                EventToken = token;
            };

            // Passing isOnlyDestClear false keeps SceneRoutine from releasing the bundle, so it
            // stays retained while the scene loads; ReleaseScene drops that reference afterwards.
            this.LoadScene(bundlePath, func, null, false);

            while (!sceneLoaded)
            {
                yield return null;
            }

            // The bundle stays retained across this load and one more frame before ReleaseScene
            // releases it.
            yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);

            yield return null;

            ReleaseScene(bundlePath);

            // The token passed to LoadScene was null, so the caller's callback receives null as
            // its token.
            eventCallBack.Invoke(AssetName, EventToken);
        }

        /// <summary>
        /// Marks a scene bundle and its dependencies so that UnloadAllBundles spares them and
        /// LoadBundle does not give them the Scene kind. A name that is already marked returns at
        /// once, so each scene's dependencies are looked up once until exitSceneBundles is cleared.
        /// </summary>
        public void PinBundle(string sceneName)
        {
            if (string.IsNullOrEmpty(sceneName))
            {
                return;
            }

            StringBuilder builder = SharedStringBuilder.GetSharedBuilder();
            // The builder is shared, so its length is reset before use and its text is copied out
            // with ToString right away.
            builder.Length = 0;
            builder.Append(sceneName);
            builder.Append(bundleSuffix);

            string bundleName = PathUtility.FormatPath(builder.ToString().ToLower(), true);

            if (exitSceneBundles.Contains(bundleName))
            {
                return;
            }

            exitSceneBundles.Add(bundleName);

            string[] depends = GetDependencies(bundleName);
            if (depends != null && depends.Length > 0)
            {
                for (int i = 0; i < depends.Length; i++)
                {
                    exitSceneBundles.Add(depends[i]);
                }
            }
        }

        public void ClearSceneBundles()
        {
            // With unloadAll true, the scene bundle is unloaded at once when its count reaches
            // zero, and the objects loaded from it are destroyed; its dependencies are released
            // the same way.
            this.UnloadBundle(sceneBundleName, true, false);

            exitSceneBundles.Clear();

            for (int i = 0; i < retainedSceneAssets.Count; i++)
            {
                ObjectPool<LoadedAsset>.Release(retainedSceneAssets[i]);
            }

            retainedSceneAssets.Clear();
        }

        /// <summary>
        /// Cuts the path at the first occurrence of the StringTable marker to build the bundle
        /// name, while the asset name inside the bundle is the last segment of the uncut path.
        /// Example: "ui/icons/Sword" loads asset "Sword" from "ui/icons/sword" plus bundleSuffix. A
        /// non-empty realResourceName replaces the bundle name entirely, without the suffix, but is
        /// still lowercased and formatted. isOnlyDestClear releases the bundle one frame after the
        /// callback. In the editor without simulateBundles the call does nothing.
        /// </summary>
        public void LoadAsset2(string assetName, System.Type objectType, AssetCallback hook, SpawnData info = null, string realResourceName = null, bool isAsync = false, bool isOnlyDestClear = true)
        {
            if (Application.isEditor && !simulateBundles)
            {
            }
            else
            {
                string[] sceneName_Split = assetName.Split('/');
                string sceneName_Split_find = sceneName_Split[sceneName_Split.Length - 1];

                if (assetName.IndexOf(StringTable.GetString804()) != -1)
                {
                    assetName = assetName.Substring(0, assetName.IndexOf(StringTable.GetString804()));
                }

                string sceneFileFullName = string.Empty;

                if (!string.IsNullOrEmpty(realResourceName))
                {
                    sceneFileFullName = realResourceName;
                }
                else
                {
                    sceneFileFullName = assetName + bundleSuffix;
                }

                sceneFileFullName = PathUtility.FormatPath(sceneFileFullName.ToLower(), true);

                if (isAsync)
                {
                    GameMain.Instance.StartCoroutine(LoadAssetAsyncRoutine(sceneFileFullName, sceneName_Split_find, hook, info, objectType, isOnlyDestClear));
                }
                else
                {
                    GameMain.Instance.StartCoroutine(LoadAssetRoutine(sceneFileFullName, sceneName_Split_find, hook, info, objectType, isOnlyDestClear));
                }
            }
        }

        /// <summary>
        /// Builds the bundle name the same way LoadAsset2 does. The release is deferred: at zero
        /// the bundle is time-stamped and freed by UnloadExpiredBundles unless it is retained again
        /// first.
        /// </summary>
        public void ReleaseBundle(string path, string realResourceName = null)
        {
            if (Application.isEditor && !simulateBundles)
            {
                return;
            }

            string AssetFileFullName = string.Empty;

            if (!string.IsNullOrEmpty(realResourceName))
            {
                AssetFileFullName = realResourceName;
            }
            else
            {
                AssetFileFullName = path + bundleSuffix;
            }

            this.UnloadBundle(PathUtility.FormatPath(AssetFileFullName.ToLower(), true), false, true);
        }

        /// <summary>
        /// The path first gets the bundleRootUrl prefix, so ReadText, ReadBytes and LoadFileRoutine
        /// all resolve that prefixed name. In the editor without simulateBundles, the file is read
        /// twice synchronously and the callback runs before LoadFile returns.
        /// </summary>
        public void LoadFile(string strFullPath, FileCallback eventCallBack, object token = null)
        {
            strFullPath = GetBundleUrl(strFullPath);

            if (Application.isEditor && !simulateBundles)
            {
                eventCallBack.Invoke(ReadText(strFullPath),
                   this.ReadBytes(strFullPath), token);
            }
            else
            {
                GameMain.Instance.StartCoroutine(LoadFileRoutine(strFullPath, eventCallBack, token));
            }
        }

        /// <summary>
        /// ResolveBundlePath picks the persistent copy when it is present; File.ReadAllBytes throws
        /// when neither copy exists.
        /// </summary>
        public byte[] ReadBytes(string strFullPath)
        {
            byte[] orignFullName = File.ReadAllBytes(ResolveBundlePath(strFullPath));

            return orignFullName;
        }

        public string ReadText(string strFullPath)
        {
            string orignFullName = File.ReadAllText(ResolveBundlePath(strFullPath));

            return orignFullName;
        }

        /// <summary>
        /// On error, the callback receives null text and null bytes before the error is logged. On
        /// success, the WWW is disposed once the callback returns.
        /// </summary>
        private IEnumerator LoadFileRoutine(string strFullPath, FileCallback eventCallBack, object token)
        {
            string url = GetBundlePath(strFullPath, true);
            WWW www = new WWW(url);

            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                eventCallBack.Invoke(null, null, token);

                Debug.LogError(strFullPath + StringTable.GetString3115() + www.error + StringTable.GetString3116() + url);

                yield break;
            }

            eventCallBack.Invoke(www.text, www.bytes, token);

            www.Dispose();
            www = null;
        }

        /// <summary>
        /// Dependencies go into a separate list first, because adding to permanentBundles while
        /// enumerating it would throw. GetAllDependencies already includes indirect dependencies,
        /// so one pass covers the whole tree, and duplicates collapse when added to the set.
        /// </summary>
        private void CollectPermanentDependencies()
        {
            List<string> dependencyList = new List<string>();

            foreach (string bundleName in permanentBundles)
            {
                string[] depends = manifest.GetAllDependencies(bundleName);

                if (depends != null && depends.Length != 0)
                {
                    for (int i = 0; i < depends.Length; i++)
                    {
                        if (!permanentBundles.Contains(depends[i]))
                        {
                            dependencyList.Add(depends[i]);
                        }
                    }
                }
            }

            for (int i = 0; i < dependencyList.Count; i++)
            {
                permanentBundles.Add(dependencyList[i]);
            }
        }

        /// <summary>
        /// Loads the shader-list bundle and registers each shader it names, then loads the second
        /// bundle and registers each Shader in it. It then warms all shaders and, after one frame,
        /// releases both bundles. A missing bundle is logged and stops the routine before any
        /// warmup.
        /// </summary>
        private IEnumerator WarmupShaders()
        {
            while (!HasManifest())
            {
                yield return null;
            }

            string shaderBundleKey = UIHelper.ComputeMd5(StringTable.GetString806());

            yield return LoadWithDependencies(shaderBundleKey);

            LoadedBundle shaderBundle = FindLoadedBundle(shaderBundleKey);

            if (null == shaderBundle)
            {
                Debug.LogError(StringTable.GetString3117() + shaderBundleKey);

                yield break;
            }

            GameObject shaderListObject = shaderBundle.GetBundle().LoadAsset(StringTable.GetString3118(), typeof(GameObject)) as GameObject;
            ShaderList shaderList = shaderListObject.GetComponent<ShaderList>();

            if (null != shaderList && shaderList.m_shaderNames != null && shaderList.m_shaderNames.Length > 0)
            {
                for (int i = 0; i < shaderList.m_shaderNames.Length; ++i)
                {
                    // Empty names are skipped silently; a name that Shader.Find cannot resolve, or
                    // that RegisterShader refuses, is logged.
                    if (!string.IsNullOrEmpty(shaderList.m_shaderNames[i]) && !ShaderRegistry.Instance().RegisterShader(Shader.Find(shaderList.m_shaderNames[i])))
                    {
                        Debug.LogError(StringTable.GetString3119() + shaderList.m_shaderNames[i]);
                    }
                }
            }

            string variantBundleKey = UIHelper.ComputeMd5(StringTable.GetString807());

            yield return LoadWithDependencies(variantBundleKey);

            LoadedBundle variantBundle = FindLoadedBundle(variantBundleKey);

            if (null == variantBundle)
            {
                Debug.LogError(StringTable.GetString3117() + variantBundleKey);

                yield break;
            }

            Shader[] shaders = variantBundle.GetBundle().LoadAllAssets<Shader>();

            if (shaders != null && shaders.Length > 0)
            {
                for (int i = 0; i < shaders.Length; ++i)
                {
                    if (!ShaderRegistry.Instance().RegisterShader(shaders[i]))
                    {
                        Debug.LogError(StringTable.GetString3120() + shaders[i]);
                    }
                }
            }

            // Runs after both bundles' shaders are registered, so the warmup covers them.
            Shader.WarmupAllShaders();

            yield return null;

            UnloadBundle(shaderBundleKey, false, false);
            UnloadBundle(variantBundleKey, false, false);
        }

        /// <summary>
        /// The order matters. LoadWithDependencies retains the bundle and its dependencies,
        /// FindLoadedBundle confirms the whole set is present, the asset is loaded synchronously
        /// and registered, and then the hook runs. With isOnlyDestClear, the bundle reference is
        /// dropped a frame later as a deferred release, and Cleanup then frees anything already
        /// expired.
        /// </summary>
        private IEnumerator LoadAssetRoutine(string orignFullName, string assetName, AssetCallback hook, SpawnData info, System.Type objectType, bool isOnlyDestClear = true)
        {
            while (!HasManifest())
            {
                yield return null;
            }

            if (!CheckBundlePath(orignFullName))
            {
                yield break;
            }

            string key = orignFullName;

            yield return LoadWithDependencies(key);

            LoadedBundle loadedBundle = FindLoadedBundle(key);

            if (null == loadedBundle)
            {
                Debug.LogError(StringTable.GetString3121() + key);

                yield break;
            }

            if (null == loadedBundle.GetBundle())
            {
                Debug.LogError(StringTable.GetString3122() + key);

                yield break;
            }

            Object resultObj = loadedBundle.GetBundle().LoadAsset(assetName, objectType);

            if (null == resultObj)
            {
                Debug.LogError(StringTable.GetString3123() + key + StringTable.GetString821() + assetName);

                yield break;
            }

            // Records the group under the asset's own instance id; the caller passes that id to
            // ReleaseAssets to drop the group.
            RegisterAssets(key, loadedBundle.GetBundle().GetInstanceID(), resultObj.GetInstanceID());

            if (null != hook)
            {
                hook.Invoke(resultObj, info);
            }

            if (isOnlyDestClear)
            {
                yield return null;

                UnloadBundle(key, false, true);
            }

            Cleanup();
        }

        /// <summary>
        /// Follows the same steps as LoadAssetRoutine, but reads the asset with LoadAssetAsync and
        /// waits on that request before registering it.
        /// </summary>
        private IEnumerator LoadAssetAsyncRoutine(string orignFullName, string assetName, AssetCallback hook, SpawnData info, System.Type objectType, bool isOnlyDestClear = true)
        {
            while (!HasManifest())
            {
                yield return null;
            }

            if (!CheckBundlePath(orignFullName))
            {
                yield break;
            }

            string key = orignFullName;

            yield return LoadWithDependencies(key);

            LoadedBundle loadedBundle = FindLoadedBundle(key);

            if (null == loadedBundle)
            {
                Debug.LogError(StringTable.GetString3124() + key);

                yield break;
            }

            if (null == loadedBundle.GetBundle())
            {
                Debug.LogError(StringTable.GetString3125() + key);

                yield break;
            }

            AssetBundleRequest abreq = loadedBundle.GetBundle().LoadAssetAsync(assetName, objectType);

            if (null == abreq)
            {
                Debug.LogError(StringTable.GetString3126() + key + StringTable.GetString821() + assetName);

                yield break;
            }

            yield return abreq;

            if (null == abreq.asset)
            {
                Debug.LogError(StringTable.GetString3127() + key + StringTable.GetString821() + assetName);

                yield break;
            }

            RegisterAssets(key, loadedBundle.GetBundle().GetInstanceID(), abreq.asset.GetInstanceID());

            if (null != hook)
            {
                hook.Invoke(abreq.asset, info);
            }

            if (isOnlyDestClear)
            {
                yield return null;

                UnloadBundle(key, false, true);
            }

            Cleanup();
        }

        /// <summary>
        /// Only loads and retains the scene bundle and its dependencies, then calls back with the
        /// scene name; opening the scene is left to the caller. With isOnlyDestClear, the bundle is
        /// released one frame later with IsUnloadUnused false, which unloads it at once if nothing
        /// else holds it.
        /// </summary>
        private IEnumerator SceneRoutine(string scenePath, string sceneName, ObjectCallback eventCallBack, object token, bool isOnlyDestClear = true)
        {
            while (!HasManifest())
            {
                yield return null;
            }

            if (!CheckBundlePath(scenePath))
            {
                yield break;
            }

            string key = scenePath;

            yield return LoadWithDependencies(key);

            LoadedBundle loadedBundle = FindLoadedBundle(key);

            if (null == loadedBundle)
            {
                Debug.LogError(StringTable.GetString3128() + key);

                yield break;
            }

            if (null == loadedBundle.GetBundle())
            {
                Debug.LogError(StringTable.GetString3129() + key);

                yield break;
            }

            if (null != eventCallBack)
            {
                eventCallBack.Invoke(sceneName, token);
            }

            if (isOnlyDestClear)
            {
                yield return null;

                UnloadBundle(key, false, false);
            }
        }

        /// <summary>
        /// Dependencies are loaded before the bundle itself. Each call retains the bundle and each
        /// dependency once, and a later UnloadBundle with the same name matches those references.
        /// </summary>
        public IEnumerator LoadWithDependencies(string path)
        {
            if (null == manifest)
            {
                Debug.LogError(StringTable.GetString3130());

                yield break;
            }

            // The formatted name is the key used in loadedBundles, pendingBundleLoads and
            // dependencyCache.
            path = PathUtility.FormatPath(path, true);

            yield return PreloadDependencies(path);

            yield return LoadBundle(path);
        }

        /// <summary>
        /// There are three cases. An already loaded bundle is retained and its pending deferred
        /// unload cancelled; a bundle still loading is waited for and then retained; otherwise the
        /// file is opened. A newly loaded bundle gets no Retain, because its count of 1 from Assign
        /// is this request's reference.
        /// </summary>
        private IEnumerator LoadBundle(string path)
        {
            LoadedBundle wrap = null;

            this.loadedBundles.TryGetValue(path, out wrap);

            if (null != wrap)
            {
                wrap.GetRefCounter().Retain();

                this.bundleUnloadTimes.Remove(path);

                yield break;
            }

            if (pendingBundleLoads.ContainsKey(path))
            {
                yield return WaitForBundle(path);

                yield break;
            }

            // GetBundleUrl adds the root URL, and GetBundlePath with isWWW false picks the plain
            // persistent or streaming file path that LoadFromFileAsync needs.
            string name = GetBundlePath(GetBundleUrl(path), false);

            AssetBundleCreateRequest req = AssetBundle.LoadFromFileAsync(name);

            if (null == req)
            {
                Debug.LogError(string.Format(StringTable.GetString3131(), path));
                yield break;
            }

            // Registered before the first yield so that a concurrent request for the same name
            // finds it and waits.
            pendingBundleLoads.Add(path, req);

            yield return req;

            AssetBundle ab = req.assetBundle;

            if (null == ab)
            {
                Debug.LogError(string.Format(StringTable.GetString3132(), path));

                req = null;

                pendingBundleLoads.Remove(path);
            }
            else
            {
                LoadedBundle newBundle = ObjectPool<LoadedBundle>.Spawn();

                // Names in permanentBundles get Pinned. Names containing streamedMarker get Scene
                // unless a scene set claims them. Everything else gets Transient. Scene and Pinned
                // counts start at int.MaxValue, so only UnloadAllBundles frees a Scene bundle, and
                // nothing in this class unloads a Pinned one.
                if (this.permanentBundles.Contains(path))
                {
                    newBundle.Assign(ab, RefCounter.RetainKind.Pinned);
                }
                else if (path.Contains(streamedMarker) && !sceneBundles.Contains(path) && !exitSceneBundles.Contains(path))
                {
                    newBundle.Assign(ab, RefCounter.RetainKind.Scene);
                }
                else
                {
                    newBundle.Assign(ab, RefCounter.RetainKind.Transient);
                }

                loadedBundles.Add(path, newBundle);

                req = null;

                pendingBundleLoads.Remove(path);
            }
        }

        /// <summary>
        /// Starts dependencies in batches of maxParallelLoads coroutines on GameMain. It waits
        /// until every name in a batch shows up in loadedBundles before starting the next batch.
        /// </summary>
        private IEnumerator PreloadDependencies(string bundleKey)
        {
            string[] dependencies = GetDependencies(bundleKey);

            if (dependencies == null || dependencies.Length == 0)
            {
                yield break;
            }

            if (maxParallelLoads > 1)
            {
                int count = dependencies.Length;
                // Example: 45 dependencies with maxParallelLoads 20 give batchEnd 40 and remainder
                // 5. The batches cover 0–19 and 20–39, then the tail covers 40–44.
                int batchEnd = count / maxParallelLoads * maxParallelLoads;
                int remainder = count % maxParallelLoads;

                for (int batchStart = 0; batchStart < batchEnd; batchStart += maxParallelLoads)
                {
                    for (int batchIndex = 0; batchIndex < maxParallelLoads; ++batchIndex)
                    {
                        GameMain.Instance.StartCoroutine(LoadBundle(dependencies[batchStart + batchIndex]));
                    }

                    for (int loadIndex = 0; loadIndex < maxParallelLoads; ++loadIndex)
                    {
                        while (!loadedBundles.ContainsKey(dependencies[batchStart + loadIndex]))
                        {
                            yield return null;
                        }
                    }
                }

                if (remainder > 0)
                {
                    for (int remainderIndex = 0; remainderIndex < remainder; ++remainderIndex)
                    {
                        GameMain.Instance.StartCoroutine(LoadBundle(dependencies[batchEnd + remainderIndex]));
                    }

                    for (int remainderLoadIndex = 0; remainderLoadIndex < remainder; ++remainderLoadIndex)
                    {
                        while (!loadedBundles.ContainsKey(dependencies[batchEnd + remainderLoadIndex]))
                        {
                            yield return null;
                        }
                    }
                }
            }
            else
            {
                // With a limit of 1 or less, each dependency is loaded and waited for in turn by
                // yielding on LoadBundle directly.
                for (int tailIndex = 0; tailIndex < dependencies.Length; ++tailIndex)
                {
                    yield return LoadBundle(dependencies[tailIndex]);
                }
            }
        }

        /// <summary>
        /// Returns null when there is no manifest, no dependency list or an empty list, so callers
        /// test for null as well as for length.
        /// </summary>
        private string[] GetDependencies(string bundleName)
        {
            if (null == manifest)
            {
                return null;
            }

            string[] result = null;

            // The cached array itself is returned, so callers share it; callers in this class only
            // read it.
            if (!dependencyCache.TryGetValue(bundleName, out result) || (null == result))
            {
                result = manifest.GetAllDependencies(bundleName);

                if (null == result || result.Length == 0)
                {
                    return null;
                }

                // Names are normalized in place in the manifest's array so they match the
                // loadedBundles keys.
                for (int i = 0; i < result.Length; ++i)
                {
                    result[i] = NormalizeBundleName(result[i]);
                }

                dependencyCache.Add(bundleName, result);
            }

            return result;
        }

        private string NormalizeBundleName(string originalName)
        {
            return PathUtility.FormatPath(originalName, true);
        }

        /// <summary>
        /// Finishes only when another LoadBundle adds the entry. It then takes this request's own
        /// reference and cancels any pending deferred unload.
        /// </summary>
        private IEnumerator WaitForBundle(string key)
        {
            while (!loadedBundles.ContainsKey(key))
            {
                yield return null;
            }

            loadedBundles[key].GetRefCounter().Retain();
            bundleUnloadTimes.Remove(key);
        }

        /// <summary>
        /// Returns null for an empty name, for a bundle that is not loaded, or for a bundle whose
        /// dependencies are not all loaded.
        /// </summary>
        public AssetBundle GetBundle(string assetBundleName)
        {
            if (string.IsNullOrEmpty(assetBundleName))
            {
                return null;
            }

            LoadedBundle abWrap = FindLoadedBundle(assetBundleName);

            if (null == abWrap)
            {
                return null;
            }

            return abWrap.GetBundle();
        }

        /// <summary>
        /// Returns null unless the bundle and every dependency are loaded. A partly loaded set
        /// therefore looks absent to loaders.
        /// </summary>
        protected LoadedBundle FindLoadedBundle(string assetBundleName)
        {
            LoadedBundle assetWrap = null;

            this.loadedBundles.TryGetValue(assetBundleName, out assetWrap);

            if (null == assetWrap)
            {
                return null;
            }

            string[] depends = this.GetDependencies(assetBundleName);


            if (depends == null || depends.Length == 0)
            {
                return assetWrap;
            }

            for (int i = 0; i < depends.Length; ++i)
            {
                string dependsName = depends[i];

                LoadedBundle dependsAssetWrap = null;

                this.loadedBundles.TryGetValue(dependsName, out dependsAssetWrap);

                if (null == dependsAssetWrap)
                {
                    return null;
                }
            }

            return assetWrap;
        }

        /// <summary>
        /// unloadAll selects AssetBundle.Unload(true), which also destroys loaded objects, and
        /// forces an immediate unload. IsUnloadUnused true defers the unload to
        /// UnloadExpiredBundles. ReleaseScene passes false and false, ClearSceneBundles passes true
        /// and false, and ReleaseBundle and the asset routines pass false and true.
        /// </summary>
        public void UnloadBundle(string path, bool unloadAll = false, bool IsUnloadUnused = true)
        {
            path = PathUtility.FormatPath(path, true);

            // A bundle that is not loaded holds no references on its dependencies to drop.
            if (this.UnloadSingleBundle(path, unloadAll, IsUnloadUnused))
            {
                this.UnloadDependencyBundles(path, unloadAll, IsUnloadUnused);
            }
        }

        private bool UnloadSingleBundle(string bundleName, bool unloadAll, bool IsUnloadUnused)
        {
            if (string.IsNullOrEmpty(bundleName))
            {
                return false;
            }

            LoadedBundle assetWrap = null;

            // Looked up by name alone: a dependency unloaded earlier in the same release must not
            // keep this bundle's reference from being dropped.
            if (!this.loadedBundles.TryGetValue(bundleName, out assetWrap))
            {
                return false;
            }

            // Pinned and Scene bundles return int.MaxValue here and are never unloaded through
            // this path.
            if (assetWrap.GetRefCounter().Release() == 0)
            {
                // The unload is immediate when either flag asks for it; otherwise the bundle is
                // time-stamped. A later Retain through LoadBundle or WaitForBundle removes the
                // stamp and keeps the bundle loaded.
                if (unloadAll || !IsUnloadUnused)
                {
                    assetWrap.GetBundle().Unload(unloadAll);

                    ObjectPool<LoadedBundle>.Release(assetWrap);
                    this.loadedBundles.Remove(bundleName);
                    assetWrap = null;

                    this.bundleUnloadTimes.Remove(bundleName);
                }
                else
                {
                    bundleUnloadTimes[bundleName] = Time.time;
                }
            }

            return true;
        }

        /// <summary>
        /// Releases each dependency once, matching the single Retain each one got in
        /// LoadWithDependencies. A dependency shared by two loaded bundles stays above zero until
        /// both are released.
        /// </summary>
        private void UnloadDependencyBundles(string bundleName, bool unloadAll, bool IsUnloadUnused)
        {
            string[] depends = this.GetDependencies(bundleName);

            if (depends == null || depends.Length == 0)
            {
                return;
            }
            for (int i = 0; i < depends.Length; ++i)
            {
                this.UnloadSingleBundle(depends[i], unloadAll, IsUnloadUnused);
            }
        }

        /// <summary>
        /// Frees bundles stamped at least bundleUnloadDelay seconds ago whose count is still zero
        /// or below. It uses Unload(false), so objects already loaded from them survive. Example: a
        /// bundle stamped at 10.2 is kept by a run at 11.0, which sees 0.8, and unloaded by a run
        /// at 11.3. Each expired stamp is removed whether or not its bundle was freed.
        /// </summary>
        private void UnloadExpiredBundles()
        {
            if (bundleUnloadTimes.Count <= 0)
            {
                return;
            }

            expiredBundleKeys.Clear();

            float timeStamp = Time.time;

            foreach (KeyValuePair<string, float> pair in bundleUnloadTimes)
            {
                if ((timeStamp - pair.Value) >= bundleUnloadDelay)
                {
                    string key = pair.Key;

                    expiredBundleKeys.Add(key);

                    // Each stamped name is expected to be in loadedBundles, since every path that
                    // removes a bundle from loadedBundles also removes its stamp.
                    LoadedBundle assetWrap = loadedBundles[key];

                    if (assetWrap.GetRefCounter().GetRefCount() <= 0)
                    {
                        loadedBundles.Remove(key);
                        assetWrap.GetBundle().Unload(false);

                        ObjectPool<LoadedBundle>.Release(assetWrap);
                        assetWrap = null;
                    }
                }
            }

            for (int i = 0; i < expiredBundleKeys.Count; ++i)
            {
                bundleUnloadTimes.Remove(expiredBundleKeys[i]);
            }

            expiredBundleKeys.Clear();
        }

        /// <summary>
        /// Builds a group the first time an object is handed out, retaining each object of its
        /// bundle and dependencies. It is skipped before the manager is ready, for pinned and
        /// streamed bundles, and when the asset id already has a group, so loading the same object
        /// again adds no further references.
        /// </summary>
        private void RegisterAssets(string bundleName, int bundleInstanceId, int assetInstanceId)
        {
            if (!this.IsReady())
            {
                return;
            }

            bundleName = PathUtility.FormatPath(bundleName, true);

            if (permanentBundles.Contains(bundleName) || bundleName.Contains(streamedMarker))
            {
                return;
            }

            if (assetGroups.ContainsKey(assetInstanceId))
            {
                return;
            }

            AssetGroup group = ObjectPool<AssetGroup>.Spawn();
            group.Assign(bundleName, bundleInstanceId);
            assetGroups.Add(assetInstanceId, group);

            // The bundle's own objects are collected first, then those of each dependency;
            // CollectBundleAssets skips pinned dependencies.
            this.CollectBundleAssets(bundleName, group);

            string[] depends = GetDependencies(bundleName);

            if (depends == null || depends.Length == 0)
            {
                return;
            }

            for (int i = 0; i < depends.Length; ++i)
            {
                this.CollectBundleAssets(depends[i], group);
            }
        }

        /// <summary>
        /// Loads every object of the bundle with LoadAllAssets and retains each one once for the
        /// group. An existing record is retained; a new record starts at 1. A sprite's texture is
        /// recorded under the sprite's bundle. The bundle must be in loadedBundles, because the
        /// indexer throws otherwise.
        /// </summary>
        private void CollectBundleAssets(string bundleName, AssetGroup group)
        {
            LoadedBundle loadedBundle = loadedBundles[bundleName];

            if (loadedBundle.GetRefCounter().IsPinned())
            {
                return;
            }

            foreach (Object asset in loadedBundle.GetBundle().LoadAllAssets())
            {
                System.Type type = asset.GetType();
                int id = asset.GetInstanceID();

                // The group holds ids as a set and releases each once, so an id already in it (a
                // texture listed as an asset too, after a sprite of it) is not retained again.
                if (!group.GetInstanceIds().Contains(id))
                {
                    group.GetInstanceIds().Add(id);
                }
                else
                {
                    continue;
                }

                LoadedAsset assetWrap = null;

                if (loadedAssets.TryGetValue(id, out assetWrap))
                {
                    assetWrap.GetRefCounter().Retain();
                }
                else
                {
                    assetWrap = ObjectPool<LoadedAsset>.Spawn();
                    assetWrap.Assign(bundleName, loadedBundle.GetBundle().GetInstanceID(), asset, RefCounter.RetainKind.Transient);
                    loadedAssets.Add(id, assetWrap);
                }

                if (this.IsSprite(type))
                {
                    Sprite sprite = (Sprite)asset;
                    Texture2D texture = sprite.texture;
                    int textureId = texture.GetInstanceID();

                    // Sprites that share a texture retain it once for the group.
                    if (!group.GetInstanceIds().Contains(textureId))
                    {
                        group.GetInstanceIds().Add(textureId);
                    }
                    else
                    {
                        continue;
                    }

                    assetWrap = null;

                    if (loadedAssets.TryGetValue(textureId, out assetWrap))
                    {
                        assetWrap.GetRefCounter().Retain();
                    }
                    else
                    {
                        assetWrap = ObjectPool<LoadedAsset>.Spawn();
                        assetWrap.Assign(bundleName, loadedBundle.GetBundle().GetInstanceID(), texture, RefCounter.RetainKind.Transient);
                        loadedAssets.Add(textureId, assetWrap);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the group made for the asset with this instance id. It does nothing before the
        /// manager is ready, or in the editor without simulateBundles.
        /// </summary>
        public void ReleaseAssets(int assetInstanceId)
        {
            if (!this.IsReady())
            {
                return;
            }

            if (Application.isEditor && !simulateBundles)
            {
                return;
            }

            this.ReleaseAssetGroup(assetInstanceId);
        }

        /// <summary>
        /// Each object in the group is released once. At zero, an object whose source bundle
        /// instance is still loaded waits in pendingAssetReleases; otherwise its record goes back
        /// to the pool and the object is unloaded at once. The group is then removed and pooled.
        /// </summary>
        private void ReleaseAssetGroup(int assetInstanceId)
        {
            AssetGroup group = null;

            if (!assetGroups.TryGetValue(assetInstanceId, out group))
            {
                Debug.LogError(StringTable.GetString819() + assetInstanceId);

                return;
            }

            foreach (int objID in group.GetInstanceIds())
            {
                LoadedAsset assetWrap = null;

                if (!loadedAssets.TryGetValue(objID, out assetWrap))
                {
                    Debug.LogError(string.Concat(new object[] { StringTable.GetString820(), assetInstanceId, StringTable.GetString821(), objID }));
                }
                else if (assetWrap.GetRefCounter().Release() <= 0)
                {
                    LoadedBundle loadedBundle = null;

                    // Matches on the bundle instance id as well as the name. An object from an
                    // earlier load of a bundle that has since been reloaded is therefore freed at
                    // once, rather than waiting on the new instance.
                    if (loadedBundles.TryGetValue(assetWrap.GetBundleName(), out loadedBundle) && loadedBundle.GetBundle().GetInstanceID() == assetWrap.GetBundleInstanceId())
                    {
                        if (!pendingAssetReleases.Contains(objID))
                        {
                            pendingAssetReleases.Add(objID);
                        }
                    }
                    else
                    {
                        // The object and its type are read before the record goes back to the
                        // pool, because the pool clears the record.
                        Object asset = assetWrap.GetAsset();
                        System.Type type = asset.GetType();

                        loadedAssets.Remove(objID);

                        ObjectPool<LoadedAsset>.Release(assetWrap);
                        assetWrap = null;

                        if (this.IsUnloadableType(type))
                        {
                            Resources.UnloadAsset(asset);
                        }
                        else
                        {
                            Object.DestroyImmediate(asset, true);
                        }
                    }
                }
            }

            assetGroups.Remove(assetInstanceId);

            ObjectPool<AssetGroup>.Release(group);
            group = null;
        }

        /// <summary>
        /// Walks the list backwards so that RemoveAt does not skip the next entry. Ids whose bundle
        /// instance is still loaded stay queued; the rest are freed if their count is still zero,
        /// or logged if they were retained again. Freed ids stay in the list until a later pass
        /// finds their record gone and removes them.
        /// </summary>
        private void ReleasePendingAssets()
        {
            if (pendingAssetReleases.Count <= 0)
            {
                return;
            }

            for (int i = pendingAssetReleases.Count - 1; i >= 0; --i)
            {
                int id = pendingAssetReleases[i];

                LoadedAsset assetWrap = null;

                if (!loadedAssets.TryGetValue(id, out assetWrap))
                {
                    pendingAssetReleases.RemoveAt(i);

                    continue;
                }

                LoadedBundle loadedBundle = null;

                if (loadedBundles.TryGetValue(assetWrap.GetBundleName(), out loadedBundle) && loadedBundle.GetBundle().GetInstanceID() == assetWrap.GetBundleInstanceId())
                {
                    continue;
                }

                if (assetWrap.GetRefCounter().GetRefCount() > 0)
                {
                    Debug.LogError(StringTable.GetString822());
                }
                else
                {
                    Object asset = assetWrap.GetAsset();
                    System.Type type = asset.GetType();

                    loadedAssets.Remove(id);

                    ObjectPool<LoadedAsset>.Release(assetWrap);
                    assetWrap = null;

                    if (this.IsUnloadableType(type))
                    {
                        Resources.UnloadAsset(asset);
                    }
                    else
                    {
                        Object.DestroyImmediate(asset, true);
                    }
                }
            }
        }

        /// <summary>
        /// Bundles are handled first, so an object whose bundle expires in this pass is freed by
        /// ReleasePendingAssets in the same pass.
        /// </summary>
        private void Cleanup()
        {
            UnloadExpiredBundles();
            ReleasePendingAssets();
        }

        /// <summary>
        /// Matches exact types only, so a subclass of one of these types goes to DestroyImmediate
        /// instead of Resources.UnloadAsset.
        /// </summary>
        private bool IsUnloadableType(System.Type objectType)
        {
            if (typeof(Texture2D) == objectType)
            {
                return true;
            }
            else if (typeof(Sprite) == objectType)
            {
                return true;
            }
            else if (typeof(Mesh) == objectType)
            {
                return true;
            }
            else if (typeof(AnimationClip) == objectType)
            {
                return true;
            }
            else if (typeof(AudioClip) == objectType)
            {
                return true;
            }

            return false;
        }

        private bool IsSprite(System.Type objectType)
        {
            return typeof(Sprite) == objectType;
        }

        /// <summary>
        /// Unloads with Unload(true) each bundle that is neither pinned nor in a scene set, which
        /// also destroys the objects loaded from it. It then frees the tracked objects, except
        /// those from scene bundles and audio clips, and resets every tracking map. Audio clips are
        /// only queued, so call FlushDeferredUnloads afterwards to free them.
        /// </summary>
        public void UnloadAllBundles()
        {
            // Keys are collected first because loadedBundles cannot be changed while it is being
            // enumerated.
            List<string> removeKeyCache = new List<string>();

            foreach (KeyValuePair<string, LoadedBundle> pair in loadedBundles)
            {
                if (!pair.Value.GetRefCounter().IsPinned() &&
                   !sceneBundles.Contains(pair.Key) && !exitSceneBundles.Contains(pair.Key))
                {
                    removeKeyCache.Add(pair.Key);
                }
            }

            for (int j = 0; j < removeKeyCache.Count; ++j)
            {
                string key = removeKeyCache[j];

                LoadedBundle assetWrap = loadedBundles[key];

                assetWrap.GetBundle().Unload(true);
                loadedBundles.Remove(key);

                ObjectPool<LoadedBundle>.Release(assetWrap);
                assetWrap = null;
            }

            pendingBundleLoads.Clear();
            deferredUnloads.Clear();

            foreach (KeyValuePair<int, LoadedAsset> pair in loadedAssets)
            {
                Object asset = pair.Value.GetAsset();

                if (null != asset)
                {
                    // Records from spared scene bundles move to retainedSceneAssets instead of the
                    // pool, and their objects stay loaded.
                    if (sceneBundles.Contains(pair.Value.GetBundleName()) || exitSceneBundles.Contains(pair.Value.GetBundleName()))
                    {
                        retainedSceneAssets.Add(pair.Value);

                        continue;
                    }

                    System.Type type = asset.GetType();

                    // Audio clips are queued for FlushDeferredUnloads instead of being unloaded
                    // here.
                    if (this.IsAudioClip(type))
                    {
                        deferredUnloads.Add(asset);
                    }
                    else if (this.IsUnloadableType(type))
                    {
                        Resources.UnloadAsset(asset);
                    }
                    else
                    {
                        Object.DestroyImmediate(asset, true);
                    }
                }

                // Records whose object is already null still go back to the pool.
                ObjectPool<LoadedAsset>.Release(pair.Value);
            }

            loadedAssets.Clear();

            foreach (KeyValuePair<int, AssetGroup> pair in assetGroups)
            {
                pair.Value.GetInstanceIds().Clear();

                ObjectPool<AssetGroup>.Release(pair.Value);
            }

            assetGroups.Clear();
            pendingAssetReleases.Clear();
            bundleUnloadTimes.Clear();
            // The dependency cache is emptied as well, so the next lookup asks the manifest again.
            dependencyCache.Clear();
        }

        /// <summary>
        /// Frees the clips queued by UnloadAllBundles, then empties the queue.
        /// </summary>
        public void FlushDeferredUnloads()
        {
            for (int i = 0; i < deferredUnloads.Count; ++i)
            {
                Object asset = deferredUnloads[i];

                // Unity's null test also skips clips destroyed since they were queued.
                if (null == asset)
                {
                    continue;
                }

                if (this.IsUnloadableType(asset.GetType()))
                {
                    Resources.UnloadAsset(asset);
                }
                else
                {
                    Object.DestroyImmediate(asset, true);
                }
            }

            deferredUnloads.Clear();
        }

        private bool IsAudioClip(System.Type objectType)
        {
            if (typeof(AudioClip) == objectType)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ReferenceEquals tests only the C# reference and bypasses Unity's destroyed-object check,
        /// so the manifest counts as present from the moment it is assigned.
        /// </summary>
        private bool HasManifest()
        {
            return !object.ReferenceEquals(manifest, null);
        }

        /// <summary>
        /// An empty path is logged only as a message, while a path containing forbiddenMarker is
        /// logged as an error. Both stop the calling routine.
        /// </summary>
        private bool CheckBundlePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                Debug.Log(StringTable.GetString823());

                return false;
            }

            if (filePath.Contains(forbiddenMarker))
            {
                Debug.LogError(string.Format(StringTable.GetString824(), filePath));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts loading each preload bundle that is not already loaded. Each started load retains
        /// the bundle and its dependencies, and nothing here releases them.
        /// </summary>
        public void PreloadScenes()
        {
            if (Application.isEditor && !simulateBundles)
            {
                return;
            }

            for (int i = 0; i < preloadBundles.Count; i++)
            {
                string assetBundleName = preloadBundles[i];
                if (loadedBundles.ContainsKey(assetBundleName)) continue;
                GameMain.Instance.StartCoroutine(LoadWithDependencies(assetBundleName));
            }
        }

        /// <summary>
        /// Spreads fLength evenly across preloadBundles, reporting one step as each bundle appears
        /// in loadedBundles, in list order. Example: fStart 0.2, fLength 0.6 and three bundles
        /// report 0.4, 0.6 and 0.8. With no preload bundles it reports the end value at once. In
        /// the editor without simulateBundles it waits half a second and reports nothing.
        /// </summary>
        public IEnumerator ReportProgress(float fStart, float fLength)
        {
            if (Application.isEditor && !simulateBundles)
            {
                yield return new WaitForSeconds(0.5f);

                yield break;
            }

            int parcent = preloadBundles.Count;

            if (parcent == 0)
            {
                SceneFlow.Instance.GetNextLoader().ReportProgress(fStart + fLength);

                yield break;
            }

            float Value = fStart;

            float fPerAdd = fLength / parcent;

            for (int i = 0; i < preloadBundles.Count; ++i)
            {
                string name = preloadBundles[i];

                while (!loadedBundles.ContainsKey(name))
                {
                    yield return null;
                }

                Value = Value + fPerAdd;
                SceneFlow.Instance.GetNextLoader().ReportProgress(Value);

                yield return null;
            }
        }

        /// <summary>
        /// Opens the bundle named by bundleVersion through GetBundlePath with a plain path, without
        /// GetBundleUrl, and loads the AssetBundleManifest from it.
        /// </summary>
        private IEnumerator LoadManifest()
        {
            string manifestPath = GetBundlePath(GetBundleVersion(), false);
            AssetBundleCreateRequest assetBundleCreateRequest = AssetBundle.LoadFromFileAsync(manifestPath);

            if (null == assetBundleCreateRequest)
            {
                Debug.LogError(StringTable.GetString3133());

                yield break;
            }

            yield return assetBundleCreateRequest;

            AssetBundle assetBundle = assetBundleCreateRequest.assetBundle;

            if (null == assetBundle)
            {
                Debug.LogError(StringTable.GetString3134());
            }
            else
            {
                manifest = assetBundle.LoadAsset<AssetBundleManifest>(StringTable.GetString877());
                // Unload(false) frees the manifest bundle but keeps the loaded manifest object,
                // which the manifest field still references.
                assetBundle.Unload(false);

                if (!HasManifest())
                {
                    Debug.LogError(StringTable.GetString3133());
                }
                else
                {
                    Debug.Log(StringTable.GetString3135());
                }
            }
        }
    }
}
