/*
 * Runs a Unity AssetBundle update as a state machine driven by download callbacks and coroutines
 * on GameMain.Instance. StartUpdate waits until a base URL and both client versions are set.
 * CheckVersion then compares them with the version record in the sandbox or StreamingAssets and,
 * when an update is due, downloads the server entry table into the temporary cache. CompareEntries
 * diffs that table against the local one and the actual files; bundles still needed are downloaded
 * into the cache, then copied or decompressed on a background thread into persistentDataPath and
 * hash-checked against MD5 or the AssetBundleManifest. In that download path, the version record
 * and entry table are written to the sandbox and the cache cleared only after every bundle passes
 * the check. Callers follow CurrentState, LastError and the counters, resume waiting states with
 * Retry or Continue, and return to Idle with ResetState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Game.Util;
using Localization;
using UnityEngine;

namespace Game.Core
{
    /// <summary>
    /// AssetBundle下载管理
    /// </summary>
    public class BundleUpdater
    {
        /// <summary>
        /// Private, so instances come only from Instance(); a second construction leaves the
        /// existing singleton in place and the new object is not stored anywhere.
        /// </summary>
        private BundleUpdater() // 禁止外部调用
        {
            if (null != instance)
            {
                return;
            }
            instance = this;
        }

        ~BundleUpdater()
        {
        }

        #region 字段
        /// <summary>
        /// iOS平台AssetBundle目录名
        /// </summary>
        private static readonly string iosFolder = StringTable.GetString842();
        /// <summary>
        /// Android平台AssetBundle目录名
        /// </summary>
        private static readonly string androidFolder = StringTable.GetText184();
        /// <summary>
        /// Windows平台AssetBundle目录名
        /// </summary>
        private static readonly string windowsFolder = StringTable.GetString843();
        /// <summary>
        /// OSX平台AssetBundle目录名
        /// </summary>
        private static readonly string osxFolder = StringTable.GetString844();
        /// <summary>
        /// AssetBundle缓存目录名
        /// </summary>
        private static readonly string cacheFolder = StringTable.GetString845();
        /// <summary>
        /// AssetBundle版本文件名
        /// </summary>
        private static readonly string versionFileName = StringTable.GetString846();
        /// <summary>
        /// AssetBundle配置文件名
        /// </summary>
        private static readonly string entryFileName = StringTable.GetString828();
        /// <summary>
        /// AssetBundle根目录
        /// </summary>
        private static readonly string rootFolder = StringTable.GetString801();
        /// <summary>
        /// AssetBundle参数化路径
        /// </summary>
        private static readonly string pathFormat = StringTable.GetString847();
        /// <summary>
        /// HTTP路径分隔符
        /// </summary>
        private static readonly string httpSeparator = StringTable.icu();
        /// <summary>
        /// IO路径分隔符
        /// </summary>
        private static readonly string ioSeparator = StringTable.GetString848();
        /// <summary>
        /// unix
        /// </summary>
        private static readonly char unixSeparator = '/';
        /// <summary>
        /// window
        /// </summary>
        private static readonly char windowsSeparator = '\\';

        /// <summary>
        /// 单例对象
        /// </summary>
        private static BundleUpdater instance = null;

        /// <summary>
        /// 服务器AssetBundle记录集合
        /// </summary>
        private Dictionary<string, BundleEntry> entries = new Dictionary<string, BundleEntry>();
        /// <summary>
        /// 需要更新下载的AssetBundle名字集合
        /// </summary>
        private List<string> downloadList = new List<string>();
        /// <summary>
        /// 缓存中已存在的AssetBundle名字集合
        /// </summary>
        private List<string> cachedList = new List<string>();
        /// <summary>
        /// 更新地址集合
        /// </summary>
        private List<string> downloadUrls = new List<string>();
        /// <summary>
        /// 更新AssetBundle存储地址集合
        /// </summary>
        private List<string> savePaths = new List<string>();
        /// <summary>
        /// 缓存中已存在的AssetBundle存储地址集合
        /// </summary>
        private List<string> cachedPaths = new List<string>();
        /// <summary>
        /// 校验失败的AssetBundle名字
        /// </summary>
        private List<string> failedList = new List<string>();

        /// <summary>
        /// 需要下载的AssetBundle大小总和
        /// </summary>
        private int totalSize = 0;
        /// <summary>
        /// 下载进度
        /// </summary>
        private float progress = 0.0f;
        /// <summary>
        /// 当前解压的文件序号
        /// </summary>
        private int currentIndex = 0;
        /// <summary>
        /// 需要进行解压的AssetBundle数量
        /// </summary>
        private int pendingCount = 0;
        /// <summary>
        /// 已拷贝的AssetBundle的数量
        /// </summary>
        private int processedCount = 0;
        /// <summary>
        /// 需要处理的AssetBundle数量
        /// </summary>
        private int totalCount = 0;
        /// <summary>
        /// 已校验的AssetBundle的数量
        /// </summary>
        private int verifyIndex = 0;
        /// <summary>
        /// 需要校验的AssetBundle的数量
        /// </summary>
        private int verifyTotal = 0;
        /// <summary>
        /// 当前状态
        /// </summary>
        private UpdateState state = UpdateState.Idle;
        /// <summary>
        /// 当前错误码
        /// </summary>
        private UpdateError error = UpdateError.None;

        /// <summary>
        /// 受保护的PersistentData路径，本地沙盒路径
        /// </summary>
        private string persistentPath = Application.persistentDataPath + Path.DirectorySeparatorChar;
        /// <summary>
        /// Cache路径，本地缓存数据路径
        /// </summary>
        private string cachePath = Application.temporaryCachePath + Path.DirectorySeparatorChar + cacheFolder + Path.DirectorySeparatorChar;
        /// <summary>
        /// 只读不受保护的StreamingAssets路径，本地只读路径
        /// </summary>
        private string streamingPath = Application.streamingAssetsPath + Path.DirectorySeparatorChar;
        /// <summary>
        /// 请求下载的服务器路径
        /// </summary>
        private string baseUrl = string.Empty;
        /// <summary>
        /// 拼接平台目录后的下载路径，只会拼接一次
        /// </summary>
        private string platformUrl = string.Empty;
        /// <summary>
        /// Backing field of IsUpdating, read and written through that property.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// 校验完成通知
        /// </summary>
        private System.Action completed;
        /// <summary>
        /// 服务器资源版本
        /// </summary>
        private Version serverVersion;
        /// <summary>
        /// 服务器资源最小版本
        /// </summary>
        private Version serverMinVersion;
        /// <summary>
        /// 本地资源版本
        /// </summary>
        private Version localVersion;
        /// <summary>
        /// 最新资源版本
        /// </summary>
        private Version latestVersion;
        /// <summary>
        /// 是否是大版本更新
        /// </summary>
        private bool isMajorUpdate = false;
        /// <summary>
        /// 是否检查本地文件是否存在
        /// </summary>
        private bool checkLocalFiles = false;
        /// <summary>
        /// 平台各种资源的依赖清单
        /// </summary>
        private AssetBundleManifest manifest = null;

        /// <summary>
        /// 记录解压失败的资源文件名和解压错误码
        /// </summary>
        private List<KeyValuePair<string, int>> decodeErrors = new List<KeyValuePair<string, int>>();

        /// <summary>
        /// Set when a file of the current download failed; the downloader's batch result does not
        /// say so.
        /// </summary>
        private bool fileDownloadFailed = false;
        #endregion

        /// <summary>
        /// AssetBundle本地及服务器数据记录
        /// </summary>
        public class BundleEntry
        {
            /// <summary>
            /// AssetBundle名称
            /// </summary>
            public string Name = string.Empty;
            /// <summary>
            /// AssetBundle的MD5
            /// </summary>
            public string Hash = string.Empty;
            /// <summary>
            /// AssetBundle的大小
            /// </summary>
            public int Size = 0;
            /// <summary>
            /// 大于0时使用文件MD5校验，否则使用依赖清单中的Hash校验
            /// </summary>
            public int IsRequired = 0;
            /// <summary>
            /// 大于0时需要解压
            /// </summary>
            public int Priority = 0;

            /// <summary>
            /// Delegates to Set, so a new entry and a reused one are filled the same way;
            /// LoadEntryTable passes the five comma-separated columns in order: name, hash, size,
            /// then the values that become IsRequired and Priority.
            /// </summary>
            public BundleEntry(string name, string hash, int size, int isRequired, int priority)
            {
                Set(name, hash, size, isRequired, priority);
            }

            /// <summary>
            /// 更新AssetBundle记录信息
            /// </summary>
            /// <param name="name">AssetBundle名</param>
            /// <param name="hash">MD5值</param>
            /// <param name="size">AssetBundle的大小</param>
            /// <param name="isRequired">大于0时使用文件MD5校验</param>
            /// <param name="priority">大于0时需要解压</param>
            public void Set(string name, string hash, int size, int isRequired, int priority)
            {
                Name = name;
                Hash = hash;
                Size = size;
                IsRequired = isRequired;
                Priority = priority;
            }
        }

        /// <summary>
        /// AssetBundle更新相关状态
        /// </summary>
        public enum UpdateState
        {
            /// <summary>
            /// Only compared with == and != in this class, so the numeric values carry no ordering;
            /// NoNetwork, WaitingMobileData and Paused are the states Retry resumes from, and a run
            /// ends in Succeeded or Failed.
            /// </summary>
            Idle = 0,
            Starting = 1,
            Initializing = 2,
            Outdated = 3,
            UpdatingVersion = 4,
            ApplyingVersion = 5,
            NoNetwork = 6,
            WaitingMobileData = 7,
            Paused = 8,
            LoadingBundles = 9,
            VerifyingBundles = 10,
            DownloadingBundles = 11,
            DownloadFinished = 12,
            Cleaning = 13,
            Reporting = 14,
            Validating = 15,
            Preparing = 16,
            Succeeded = 17,
            Failed = 18
        }

        /// <summary>
        /// AssetBundle更新错误码
        /// </summary>
        public enum UpdateError
        {
            /// <summary>
            /// Set together with Failed in every case except CleanupFailed, which CleanupRoutine
            /// sets while still ending in Succeeded; StartUpdate does not clear it, so ResetState
            /// is what returns it to None.
            /// </summary>
            None = 0,
            NetworkUnavailable = 1,
            VersionLoadFailed = 2,
            ManifestDownloadFailed = 3,
            VersionDownloadFailed = 4,
            ManifestLoadFailed = 5,
            ManifestMissing = 6,
            CacheValidationFailed = 7,
            VerificationFailed = 8,
            DownloadErrors = 9,
            BundleDownloadFailed = 10,
            CleanupFailed = 11
        }

        #region 外部调用属性
        /// <summary>
        /// 获取AB更新器实例
        /// </summary>
        public static BundleUpdater Instance() //单例
        {
            // The constructor stores itself in instance, so nothing is assigned from new here and
            // the static field is returned afterwards.
            if (null == instance)
            {
                new BundleUpdater();
            }
            return instance;
        }

        public bool IsUpdating
        {
            get
            {
                return isUpdating;
            }
            set
            {
                isUpdating = value;
            }
        }

        /// <summary>
        /// AssetBundle文件下载地址，该地址可以是远程地址或者绝对路径
        /// PlatformUrl需要访问这里
        /// </summary>
        public string BaseUrl()
        {
            return baseUrl;
        }

        /// <summary>
        /// Normalises the address to end in one separator so PlatformUrl can append the platform
        /// folder directly. A value ending in neither httpSeparator nor ioSeparator gets '/'
        /// appended, e.g. base becomes base/; one ending in ioSeparator has that ending replaced by
        /// httpSeparator.
        /// </summary>
        public void BaseUrl(string value)
        {
            baseUrl = value;
            if (!string.IsNullOrEmpty(baseUrl) && !baseUrl.EndsWith(httpSeparator) && !baseUrl.EndsWith(ioSeparator))
            {
                baseUrl += unixSeparator;
            }
            else if (baseUrl.EndsWith(ioSeparator))
            {
                // Drops exactly one character, so this replacement expects ioSeparator to be one
                // character long.
                baseUrl = baseUrl.Substring(0, baseUrl.Length - 1);
                baseUrl += httpSeparator;
            }
        }

        /// <summary>
        /// 本地资源版本
        /// </summary>
        public Version LocalVersion()
        {
            return localVersion;
        }

        public void LocalVersion(Version value)
        {
            localVersion = value;
        }

        /// <summary>
        /// 最新资源版本
        /// </summary>
        public Version LatestVersion()
        {
            return latestVersion;
        }

        public void LatestVersion(Version value)
        {
            latestVersion = value;
        }

        /// <summary>
        /// 服务器资源版本
        /// </summary>
        public Version ServerVersion()
        {
            return serverVersion;
        }

        /// <summary>
        /// 服务器资源最小版本
        /// </summary>
        public Version ServerMinVersion()
        {
            return serverMinVersion;
        }

        /// <summary>
        /// 请求下载的完整地址，可直接下载
        /// </summary>
        public string PlatformUrl
        {
            get
            {
                // Built once from baseUrl plus the platform folder and '/', then cached; only
                // ResetState clears the cache, so a BaseUrl set after the first read is not
                // reflected until then.
                if (string.IsNullOrEmpty(platformUrl))
                {
                    platformUrl += baseUrl;
                    switch (Application.platform)
                    {
                        case RuntimePlatform.IPhonePlayer:
                            platformUrl += iosFolder
                                         + unixSeparator;
                            break;
                        case RuntimePlatform.Android:
                            platformUrl += androidFolder
                                         + unixSeparator;
                            break;
                        case RuntimePlatform.WindowsPlayer:
                        case RuntimePlatform.WindowsEditor:
                            platformUrl += windowsFolder
                                         + unixSeparator;
                            break;
                        case RuntimePlatform.OSXEditor:
                        case RuntimePlatform.OSXPlayer:
                            platformUrl += osxFolder
                                         + unixSeparator;
                            break;
                        // Any other runtime uses a further folder name from the string table.
                        default:
                            platformUrl += StringTable.GetString849()
                                         + unixSeparator;
                            break;
                    }
                }
                return platformUrl;
            }
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsUpToDate
        {
            get
            {
                return UpdateState.Succeeded == CurrentState;
            }
        }

        /// <summary>
        /// 是否错误
        /// </summary>
        public bool HasFailed
        {
            get
            {
                return UpdateState.Failed == CurrentState;
            }
        }

        /// <summary>
        /// 当前状态
        /// </summary>
        public UpdateState CurrentState
        {
            get
            {
                return state;
            }
        }

        /// <summary>
        /// 当前错误码
        /// </summary>
        public UpdateError LastError
        {
            get
            {
                return error;
            }
        }

        /// <summary>
        /// 需要下载的AssetBundle大小总和
        /// </summary>
        public int CheckedCount
        {
            get
            {
                // Returns totalSize, the sum of BundleEntry.Size over the download list that
                // CompareEntries fills; bundles already matching in the cache do not add to it.
                return totalSize;
            }
        }

        /// <summary>
        /// 当前下载进度
        /// </summary>
        public float Progress
        {
            get
            {
                // Set by OnDownloadProgress while files arrive; StartDownload sets 1 directly when
                // nothing has to be downloaded, and OnAllDownloaded sets 1 at the end.
                return progress;
            }
        }

        /// <summary>
        /// 需要解压的AssetBundle数量
        /// </summary>
        public int PendingCount
        {
            get
            {
                return pendingCount;
            }
        }

        /// <summary>
        /// 当前解压进度
        /// </summary>
        public int CurrentFileIndex
        {
            get
            {
                return currentIndex;
            }
        }

        /// <summary>
        /// 已拷贝的AssetBundle数量
        /// </summary>
        public int ProcessedFiles
        {
            get
            {
                // Counts only bundles copied by DownloadBundlesRoutine; bundles queued for
                // decompression are tracked by PendingCount and CurrentFileIndex instead, so this
                // can end below TotalFiles.
                return processedCount;
            }
        }

        /// <summary>
        /// 需要处理的AssetBundle数量
        /// </summary>
        public int TotalFiles
        {
            get
            {
                return totalCount;
            }
        }

        /// <summary>
        /// 已校验的AssetBundle数量
        /// </summary>
        public int VerifyIndex
        {
            get
            {
                return verifyIndex;
            }
        }

        /// <summary>
        /// 需要校验的AssetBundle数量
        /// </summary>
        public int VerifyTotal
        {
            get
            {
                return verifyTotal;
            }
        }
        #endregion

        /// <summary>
        /// 校验完毕通知
        /// UI接口调用，参考：UIUpdateFrame
        /// </summary>
        public void RaiseCompleted() //校验完毕时回调
        {
            if (null != completed)
            {
                completed();
            }
        }

        /// <summary>
        /// 添加校验完毕通知
        /// UI接口调用，参考：UIUpdateFrame
        /// </summary>
        public void AddCompletedListener(System.Action a) //添加回调
        {
            if (null != a)
            {
                completed += a;
            }
        }

        /// <summary>
        /// 移除校验完毕通知
        /// UI接口调用，参考：UIUpdateFrame
        /// </summary>
        public void RemoveCompletedListener(System.Action a) //移除回调
        {
            if (null != a)
            {
                completed -= a;
            }
        }

        /// <summary>
        /// 重置更新器
        /// 注：只是置空部分参数、下载的文件还存在
        /// </summary>
        public void ResetState()
        {
            // Rewrites both '/' and '\\' in the three base paths to the platform separator, so
            // later concatenations and File calls see one consistent separator; repeated calls
            // leave the paths unchanged.
            char sep = Path.DirectorySeparatorChar;

            persistentPath = persistentPath.Replace(unixSeparator, sep);
            persistentPath = persistentPath.Replace(windowsSeparator, sep);

            cachePath = cachePath.Replace(unixSeparator, sep);
            cachePath = cachePath.Replace(windowsSeparator, sep);

            streamingPath = streamingPath.Replace(unixSeparator, sep);
            streamingPath = streamingPath.Replace(windowsSeparator, sep);

            // Clears every per-run list and counter; localVersion, latestVersion, the completed
            // listeners, the manifest and checkLocalFiles are kept, so a following StartUpdate can
            // proceed as soon as a base URL is set again.
            entries.Clear();
            downloadList.Clear();
            cachedList.Clear();
            downloadUrls.Clear();
            savePaths.Clear();
            cachedPaths.Clear();
            failedList.Clear();
            decodeErrors.Clear();

            totalSize = 0;
            progress = 0.0f;
            currentIndex = 0;
            pendingCount = 0;
            processedCount = 0;
            totalCount = 0;
            verifyIndex = 0;
            verifyTotal = 0;
            baseUrl = string.Empty;
            platformUrl = string.Empty;
            serverVersion = null;
            serverMinVersion = null;
            isMajorUpdate = false;

            state = UpdateState.Idle;
            error = UpdateError.None;
        }

        /// <summary>
        /// 清理更新器
        /// </summary>
        public void ClearAll()
        {
            // Unlike ResetState, leaves counters, versions, URLs and state untouched, and also
            // drops every completed listener.
            entries.Clear();
            downloadList.Clear();
            cachedList.Clear();
            downloadUrls.Clear();
            savePaths.Clear();
            cachedPaths.Clear();
            failedList.Clear();
            decodeErrors.Clear();

            completed = null;
        }

        #region 本地及服务器文件操作
        /// <summary>
        /// 读取AssetBundle名字、MD5对照表，该文件可以是远程文件、或者是绝对路径的文件
        /// </summary>
        public bool LoadEntryTable(string a, ref Dictionary<string, BundleEntry> b)
        {
            // Returns false for a missing path or table; b is cleared only after this check, so on
            // any later failure the caller gets an empty dictionary rather than earlier entries.
            if (string.IsNullOrEmpty(a) || null == b)
            {
                return false;
            }

            b.Clear();

            // Paths starting with RemoteAssetDownloader.BackupUrl are fetched with WWW; every
            // other path is read from disk.
            if (a.StartsWith(RemoteAssetDownloader.BackupUrl))
            {
                WWW www = new WWW(a);
                // Spins until the request finishes, blocking the calling thread for the whole
                // transfer, so the method only continues with the complete text.
                while (!www.isDone) { }
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.LogError(www.error);
                    return false;
                }

                string text = www.text;
                // RemoveEmptyEntries drops blank lines; if nothing is left the table counts as
                // failed, whereas the disk branch below returns true for an empty file.
                string[] array = text.Split(new string[] { StringTable.GetText54() }, StringSplitOptions.RemoveEmptyEntries);
                if (null == array || array.Length == 0)
                {
                    return false;
                }

                char[] format = new char[] { ',' };
                for (int i = 0; i < array.Length; i++)
                {
                    string text1 = array[i];
                    string[] info = text1.Split(format);
                    // Each record needs exactly five comma-separated fields in the order name,
                    // hash, size, IsRequired, Priority; any other count, such as a hash containing
                    // a comma, skips the line without a message.
                    if (null == info || info.Length != 5)
                    {
                        continue; //格式容错，有可能出现空换行情况
                    }

                    int size = 0;
                    // TryParse writes 0 on failure, so a non-numeric column becomes 0 rather than
                    // an error; the line name,hash,120,1,0 gives Size 120, IsRequired 1 (MD5
                    // check) and Priority 0 (copied, not decompressed).
                    int.TryParse(info[2], out size);
                    int type = 0;
                    int.TryParse(info[3], out type);
                    int memd5 = 0;
                    int.TryParse(info[4], out memd5);

                    // A repeated name keeps the first record and only logs a warning.
                    if (b.ContainsKey(info[0]))
                    {
                        Debug.LogWarning(StringTable.GetString850() + info[0]);
                    }
                    else
                    {
                        b.Add(info[0], new BundleEntry(info[0], info[1], size, type, memd5));
                    }
                }
                www.Dispose(); www = null;
            }
            else
            {
                // A missing file returns false with b already cleared, so in
                // ReadLocalVersionRoutine a missing local table makes every server entry look new
                // to CompareEntries.
                if (!File.Exists(a))
                {
                    return false;
                }

                FileStream fs = null;
                StreamReader sr = null;
                try
                {
                    // An exception while opening is logged and turned into a false return instead
                    // of propagating.
                    fs = new FileStream(a, FileMode.Open, FileAccess.Read);
                    if (null != fs)
                    {
                        sr = new StreamReader(fs);
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.Message);
                }
                if (null == fs || null == sr)
                {
                    return false;
                }

                char[] format = new char[] { ',' };
                // Parses the same five-field format as the remote branch, one line at a time.
                while (!sr.EndOfStream)
                {
                    string tmp = sr.ReadLine();
                    string[] info = tmp.Split(format);
                    if (null == info || info.Length != 5)
                    {
                        continue; //格式容错，有可能尾行空换行情况
                    }

                    int size = 0;
                    int.TryParse(info[2], out size);
                    int type = 0;
                    int.TryParse(info[3], out type);
                    int memd5 = 0;
                    int.TryParse(info[4], out memd5);

                    if (b.ContainsKey(info[0]))
                    {
                        Debug.LogWarning(StringTable.GetString850() + info[0]);
                    }
                    else
                    {
                        b.Add(info[0], new BundleEntry(info[0], info[1], size, type, memd5));
                    }
                }
                sr.Close();
                fs.Close();
            }

            return true;
        }

        /// <summary>
        /// 生成AssetBundle名字、MD5对照表并写入指定文件路径中
        /// </summary>
        public bool SaveEntryList(string a, List<BundleEntry> b)
        {
            // An empty list is rejected, so this method never creates an empty table file.
            if (string.IsNullOrEmpty(a) || null == b || b.Count == 0)
            {
                return false;
            }

            // Creates the parent directory first; FileMode.Create below then truncates any
            // existing file.
            if (!FileUtility.EnsureDirectory(Path.GetDirectoryName(a)))
            {
                return false;
            }

            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                fs = new FileStream(a, FileMode.Create, FileAccess.Write);
                if (null != fs)
                {
                    sw = new StreamWriter(fs);
                }
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
            }
            if (null == fs || null == sw)
            {
                return false;
            }

            foreach (BundleEntry item in b)
            {
                // Arguments are passed in the order LoadEntryTable reads its columns: name, hash,
                // size, IsRequired, Priority.
                sw.WriteLine(string.Format(StringTable.GetString851(), item.Name, item.Hash, item.Size, item.IsRequired, item.Priority));
            }

            sw.Flush();
            fs.Flush();
            sw.Close();
            fs.Close();

            return true;
        }

        /// <summary>
        /// 从指定文件路径中读取两条版本记录
        /// </summary>
        public bool LoadVersions(string a, out Version b, out Version c)
        {
            // Both outputs start as null, so callers such as CheckVersion can test for null when
            // reading fails.
            b = null;
            c = null;

            // Remote paths are fetched with a blocking WWW request as in LoadEntryTable and must
            // split into exactly two non-empty lines.
            if (a.StartsWith(RemoteAssetDownloader.BackupUrl))
            {
                WWW www = new WWW(a);
                while (!www.isDone) { }
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.LogError(www.error);
                    www.Dispose(); www = null;
                    return false;
                }

                string text = www.text;
                string[] info = text.Split(new string[] { StringTable.GetText54() }, StringSplitOptions.RemoveEmptyEntries);

                if (null == info || info.Length != 2)
                {
                    www.Dispose(); www = null;
                    return false;
                }

                b = new Version(info[0]);
                c = new Version(info[1]);
                www.Dispose(); www = null;
            }
            else
            {
                if (!File.Exists(a))
                {
                    return false;
                }

                FileStream fs = null;
                StreamReader sr = null;
                try
                {
                    fs = new FileStream(a, FileMode.Open, FileAccess.Read);
                    if (null != fs)
                    {
                        sr = new StreamReader(fs);
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.Message);
                }
                if (null == fs || null == sr)
                {
                    return false;
                }

                // The disk branch takes the first two lines without counting them; the first
                // becomes b and the second c, the order SaveVersions writes.
                string name1 = sr.ReadLine();
                string name2 = sr.ReadLine();

                b = new Version(name1);
                c = new Version(name2);

                sr.Close();
                fs.Close();
            }

            Debug.LogFormat(StringTable.GetString852(), b);
            Debug.LogFormat(StringTable.GetString853(), c);

            return true;
        }

        /// <summary>
        /// 生成两条版本记录并写入指定文件路径中
        /// </summary>
        public bool SaveVersions(string a, Version b, Version c)
        {
            // Rejects a missing path or either version before opening anything, so an existing
            // file stays untouched.
            if (string.IsNullOrEmpty(a) || null == b || null == c)
            {
                return false;
            }

            if (!FileUtility.EnsureDirectory(Path.GetDirectoryName(a)))
            {
                return false;
            }

            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                fs = new FileStream(a, FileMode.Create, FileAccess.Write);
                if (null != fs)
                {
                    sw = new StreamWriter(fs);
                }
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
            }
            if (null == fs || null == sw)
            {
                return false;
            }

            // b is written first and c second; SaveLocalVersion passes serverVersion then
            // serverMinVersion, which CheckVersion reads back into the same fields in the same
            // order.
            sw.WriteLine(StringTable.GetString854() + b.ToString());
            sw.WriteLine(StringTable.GetString855() + c.ToString());

            sw.Flush();
            sw.Close();
            fs.Close();

            return true;
        }
        #endregion

        #region 资源更新流程
        /// <summary>
        /// 执行资源更新，即AssetBundle更新
        /// </summary>
        public void StartUpdate()
        {
            // Checked first so an offline start fails at once with NetworkUnavailable instead of
            // waiting in StartUpdateRoutine.
            if (!App.NetworkMonitor.IsOnline()) //设置无网络可用状态
            {
                state = UpdateState.Failed;
                error = UpdateError.NetworkUnavailable;
                return;
            }

            // Clears the address, so StartUpdateRoutine waits until a caller supplies one through
            // BaseUrl(string); PlatformUrl keeps any value it already cached.
            BaseUrl(string.Empty);

            App.NetworkSession.Instance.NotifyReset();

            state = UpdateState.Initializing;
            // The state becomes Initializing before the routine starts, since the routine may wait
            // many frames before CheckVersion sets the next state.
            GameMain.Instance.StartCoroutine(StartUpdateRoutine());
        }

        /// <summary>
        /// 等待下载地址及版本设置完成后进行版本校验
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        private IEnumerator StartUpdateRoutine()
        {
            while (true)
            {
                // Polls once per frame with no time limit until the base URL and both local and
                // latest versions are set, then runs CheckVersion a single time.
                if (string.IsNullOrEmpty(BaseUrl()) || null == localVersion || null == latestVersion)
                {
                    yield return null;
                    continue;
                }
                CheckVersion();
                yield break;
            }
        }

        /// <summary>
        /// 下载服务器版本文件
        /// </summary>
        private void DownloadVersionFile() //执行资源更新之前，先检测网络是否可用
        {
            // Preparing covers the wait for the version file; the request result arrives in
            // OnVersionFileDownloaded.
            state = UpdateState.Preparing;

            if (!App.NetworkMonitor.IsOnline()) //设置无网络可用状态
            {
                state = UpdateState.Failed;
                error = UpdateError.NetworkUnavailable;
                return;
            }

            // 下载服务器版本文件到缓存目录
            string url = PlatformUrl + versionFileName;
            string file = cachePath + versionFileName;
            // The file goes into the temporary cache, where OnVersionFileDownloaded reads it back
            // from the same path.
            RemoteAssetDownloader.GetInstance().DownloadFile(url, file, null, OnVersionFileDownloaded);
        }

        /// <summary>
        /// 比较本地与服务器的AssetBundle记录，找出需要下载的和缓存中已存在的AssetBundle
        /// </summary>
        private void CompareEntries(Dictionary<string, BundleEntry> a, Dictionary<string, BundleEntry> b, List<string> c, List<string> d, ref int e)
        {
            // Compares the server table b with the local table a and fills c with names to
            // download, d with names whose cached copy already matches, and e with the summed Size
            // of c. A null argument returns at once and leaves the outputs unchanged.
            if (null == a || null == b || null == c || null == d)
            {
                return;
            }

            c.Clear();
            d.Clear();
            e = 0;
            // Shared builder: its Length is reset before each use and each path is turned into a
            // string before the builder is reused.
            StringBuilder stb = SharedStringBuilder.GetSharedBuilder();
            List<string> xassetbundleNameList = new List<string>(); // 找到了需要更新的xab，存储此列表中
            using (Dictionary<string, BundleEntry>.Enumerator etor = b.GetEnumerator())
            {
                while (etor.MoveNext())
                {
                    //assetbundle名字与其MD5值
                    BundleEntry info = etor.Current.Value;
                    // A name whose joined path would leave persistentPath or cachePath, for
                    // example one with ../ segments, is logged and left out of both lists.
                    if (!IsInsideFolder(persistentPath, info.Name) || !IsInsideFolder(cachePath, info.Name))
                    {
                        Debug.LogError("Invalid bundle name: " + info.Name);
                        continue;
                    }
                    // With checkLocalFiles false the builder is not refreshed, but the && below
                    // short-circuits, so its content is never read in that case.
                    if (checkLocalFiles)
                    {
                        stb.Length = 0;
                        stb.AppendFormat(pathFormat, persistentPath, info.Name);
                        stb.Replace(unixSeparator, Path.DirectorySeparatorChar);
                    }

                    // 本地不存在对应server xab文件，则需要更新          
                    if (checkLocalFiles && !File.Exists(stb.ToString()))
                    {
                        xassetbundleNameList.Add(info.Name);
                    }
                    else if (a.ContainsKey(info.Name))
                    {
                        // Equal hashes in both tables skip the file itself; a different hash, or
                        // in the else branch a name the local table lacks, makes the bundle a
                        // candidate.
                        if (a[info.Name].Hash != info.Hash)
                        {
                            xassetbundleNameList.Add(info.Name);
                        }
                    }
                    else
                    {
                        xassetbundleNameList.Add(info.Name);
                    }
                }
            }
            // 校验：沙盒中不存在或不一致时，若缓存中存在一致的文件则记录，否则加入下载列表
            Md5Hasher fiz = new Md5Hasher();
            // Candidates are checked against real files: one whose sandbox copy already matches
            // the server hash is dropped from both lists, so a differing local table alone causes
            // no download.
            using (List<string>.Enumerator etor = xassetbundleNameList.GetEnumerator())
            {
                while (etor.MoveNext())
                {
                    stb.Length = 0;
                    stb.AppendFormat(pathFormat, persistentPath, etor.Current);
                    stb.Replace(unixSeparator, Path.DirectorySeparatorChar);
                    string path = stb.ToString();
                    BundleEntry mvcInfoSer = b[etor.Current];
                    bool isExist = File.Exists(path);
                    // The && skips hashing when the file is missing; CheckFileHash uses MD5 when
                    // IsRequired > 0 and the manifest hash otherwise, so the manifest must be
                    // loaded before this runs.
                    bool isSameMD5 = isExist && CheckFileHash(path, etor.Current, mvcInfoSer.Hash, mvcInfoSer.IsRequired > 0, fiz);
                    if (!isExist || !isSameMD5) //文件不存在或文件更新过
                    {
                        bool isExistInCache = false;

                        // 判断是否已经在本地cache中
                        stb.Length = 0;
                        stb.AppendFormat(pathFormat, cachePath, etor.Current);
                        stb.Replace(unixSeparator, Path.DirectorySeparatorChar);
                        path = stb.ToString();
                        isExist = File.Exists(path);
                        if (isExist)
                        {
                            isSameMD5 = CheckFileHash(path, etor.Current, mvcInfoSer.Hash, mvcInfoSer.IsRequired > 0, fiz);
                            if (isSameMD5)
                            {
                                isExistInCache = true;
                            }
                        }

                        // Example: two candidates of Size 300 and 200 with no matching copy
                        // anywhere both go to c and e ends at 500; a third whose cache copy
                        // matches goes to d and adds nothing to e.
                        if (!isExistInCache)
                        {
                            c.Add(etor.Current);
                            e += mvcInfoSer.Size;
                        }
                        else
                        {
                            d.Add(etor.Current);
                        }
                    }
                }
            }
            // One hasher serves every comparison and is reset once at the end.
            fiz.Reset();
        }

        /// <summary>
        /// 服务器版本文件下载回调
        /// </summary>
        private void OnVersionFileDownloaded(string a, string b, string c, bool d)
        {
            // d is the success flag, a the URL and c the error text logged with it.
            if (!d) //网络加载版本文件失败
            {
                state = UpdateState.Failed;
                error = UpdateError.ManifestDownloadFailed;
                Debug.LogError(StringTable.GetString856() + a + StringTable.GetString821() + c);
                return;
            }

            Debug.Log(StringTable.GetString857() + a);

            // 读取缓存目录中的版本文件
            string file = cachePath + versionFileName;
            Version rmin, rmax; //解析服务器版本号
            // The cached file's first line becomes rmin and its second rmax.
            LoadVersions(file, out rmin, out rmax); //IO读取本地缓冲版本文件
            // The run ends as Succeeded only when both version and build metadata match for both
            // pairs; otherwise the downloaded pair replaces localVersion and latestVersion before
            // CheckVersion runs.
            if (rmin == localVersion
             && rmin.BuildMetadata().CompareTo(localVersion.BuildMetadata()) == 0
             && rmax == latestVersion
             && rmax.BuildMetadata().CompareTo(latestVersion.BuildMetadata()) == 0)
            {
                state = UpdateState.Succeeded;
                Debug.Log(StringTable.GetString858());
                return;
            }
            localVersion = rmin;
            latestVersion = rmax;

            // 资源版本校验
            CheckVersion();
        }

        /// <summary>
        /// AssetBundle公共资源版本校验
        /// </summary>
        private void CheckVersion()
        {
            Debug.Log(StringTable.GetString859());

            // IO读取本地的AssetBundle版本号记录，给serverVersion、serverMinVersion赋值
            string local = GetLocalFilePath(versionFileName);
            // Reads the version file from persistentPath if it exists there, else from
            // StreamingAssets: the first line into serverVersion, the second into
            // serverMinVersion.
            LoadVersions(local, out serverVersion, out serverMinVersion);
            // Fails when either value is missing or reports itself invalid.
            if (null == serverVersion || null == serverMinVersion || !serverVersion.IsValid() || !serverMinVersion.IsValid())
            {
                state = UpdateState.Failed;
                error = UpdateError.VersionLoadFailed;
                Debug.LogError(StringTable.GetString860());
                return;
            }

            // 在Unity开发环境中，不做AssetBundle的加载
            if (Application.isEditor)
            {
                // In the editor the check succeeds without touching bundles, entry tables or the
                // network.
                state = UpdateState.Succeeded;
                Debug.Log(StringTable.GetString861());
                return;
            }

            // A serverVersion that differs from localVersion stops the flow in Outdated without
            // downloading anything.
            if (!serverVersion.Equals(localVersion)) //版本不同：大版本
            {
                state = UpdateState.Outdated;
                Debug.Log(StringTable.GetString862());
                return;
            }

            // 记录版本是否一致
        bool mIsLowerCanBeUpdate = serverMinVersion == latestVersion;
            // mIsLowerCanBeUpdate compares with == only, while mIsOneVersion also requires equal
            // build metadata.
            bool mIsOneVersion = serverMinVersion == latestVersion && serverMinVersion.BuildMetadata().CompareTo(latestVersion.BuildMetadata()) == 0;

            // If serverMinVersion is already beyond latestVersion, or identical to it including
            // metadata, nothing needs updating and the flow ends as Succeeded.
            if (serverVersion >= localVersion)
            {
                if (serverMinVersion > latestVersion || mIsOneVersion) // 本地版本比最新版本新，或版本完全相同，取消更新
                {
                    state = UpdateState.Succeeded;
                    Debug.Log(StringTable.GetString863());
                    return;
                }
            }

            // ReadLocalVersionRoutine uses this to pick WaitingMobileData over Paused; it is true
            // when serverMinVersion == latestVersion held but the early return above did not end
            // the run, for instance when only the build metadata differed.
            isMajorUpdate = mIsLowerCanBeUpdate;

            // 状态
            state = UpdateState.UpdatingVersion;
            Debug.Log(StringTable.GetString864());

            // 将记录的版本更新为最新版本
            serverMinVersion = latestVersion;

            // 下载AssetBundle记录文件
            string url = PlatformUrl
                       + entryFileName;
            string file = cachePath
                        + entryFileName;
            // serverMinVersion now equals latestVersion, which SaveLocalVersion writes after a
            // successful update. The server entry table lands in the cache, where
            // ReadLocalVersionRoutine parses it and SaveLocalVersion later copies it into the
            // sandbox.
            RemoteAssetDownloader.GetInstance().DownloadFile(url, file, null, OnEntryTableDownloaded);
        }

        /// <summary>
        /// 下载服务器记录文件完成回调
        /// </summary>
        private void OnEntryTableDownloaded(string a, string b, string c, bool d)
        {
            if (!d) // 网络加载记录文件失败
            {
                state = UpdateState.Failed;
                error = UpdateError.VersionDownloadFailed;
                Debug.LogError(StringTable.GetString865() + a + StringTable.GetString821() + c);
                return;
            }

            Debug.Log(StringTable.GetString866() + a);

            // The manifest must be loaded before ReadLocalVersionRoutine, because CompareEntries
            // checks entries with IsRequired 0 through it.
            if (!LoadManifest()) // 加载Manifest失败
            {
                state = UpdateState.Failed;
                error = UpdateError.ManifestLoadFailed;
                Debug.LogError(StringTable.GetString867());
                return;
            }

            state = UpdateState.ApplyingVersion;

            // The routine does all its work before its only yield, so its next state is already
            // set by the time StartCoroutine returns.
            GameMain.Instance.StartCoroutine(ReadLocalVersionRoutine());
        }

        /// <summary>
        /// 检测需要更新的资源文件
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        private IEnumerator ReadLocalVersionRoutine()
        {
            // The local table may come from the sandbox or StreamingAssets; a missing one leaves
            // localEntries empty, so every server entry becomes a candidate.
            string localPath = GetLocalFilePath(entryFileName);
            string cacheEntryPath = cachePath + entryFileName;
            Dictionary<string, BundleEntry> localEntries = new Dictionary<string, BundleEntry>();
            LoadEntryTable(localPath, ref localEntries);
            // The server table goes into the entries field, where DownloadBundlesRoutine and
            // VerifyBundlesRoutine2 later look names up.
            LoadEntryTable(cacheEntryPath, ref entries);
            CompareEntries(localEntries, entries, downloadList, cachedList, ref totalSize);

            // Nothing to fetch and nothing cached still saves the version file and entry table, so
            // the next run starts from the new versions.
            if (downloadList.Count == 0 && cachedList.Count == 0) // 无需更新
            {
                bool saved = SaveLocalVersion();
                if (saved)
                {
                    state = UpdateState.Succeeded;
                }
                else
                {
                    state = UpdateState.Failed;
                    error = UpdateError.CacheValidationFailed;
                }
                Debug.Log(StringTable.ltx());
            }
            else if (downloadList.Count == 0 && cachedList.Count > 0) // 只需使用缓存中的文件
            {
                // Only cached files to apply: StartDownload makes no request in this case, so it
                // starts at once without waiting for Retry.
                Debug.Log(StringTable.lty());
                StartDownload();
            }
            else
            {
                // With files to download the flow stops for Retry or Continue: carrier data gives
                // NoNetwork, a local-area network gives WaitingMobileData when isMajorUpdate is
                // set and Paused otherwise, and no reachability fails the update.
                if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    state = UpdateState.NoNetwork;
                }
                else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    if (isMajorUpdate)
                    {
                        state = UpdateState.WaitingMobileData;
                    }
                    else
                    {
                        state = UpdateState.Paused;
                    }
                }
                else
                {
                    state = UpdateState.Failed;
                    error = UpdateError.NetworkUnavailable;
                }
            }
            yield break;
        }

        /// <summary>
        /// 在等待状态下开始下载需要更新的AssetBundle
        /// </summary>
        public void Retry()
        {
            // Only the three waiting states set by ReadLocalVersionRoutine may resume; from any
            // other state the update fails with VerificationFailed.
            if (UpdateState.NoNetwork != state
             && UpdateState.WaitingMobileData != state
             && UpdateState.Paused != state)
            {
                state = UpdateState.Failed;
                error = UpdateError.VerificationFailed;
                Debug.LogError(StringTable.GetString868());
                return;
            }

            StartDownload();
        }

        /// <summary>
        /// 忽略更新资源
        /// </summary>
        public void Continue()
        {
            // Accepted only in WaitingMobileData; it ends as Succeeded without downloading or
            // saving the version file, so the next run compares against the old versions again.
            if (UpdateState.WaitingMobileData != state)
            {
                state = UpdateState.Failed;
                error = UpdateError.VerificationFailed;
                Debug.LogError(StringTable.GetString868());
                return;
            }

            state = UpdateState.Succeeded;
            Debug.Log(StringTable.GetString869());
        }

        /// <summary>
        /// 开始下载需要更新的AssetBundle
        /// </summary>
        private void StartDownload()
        {
            if (downloadList.Count == 0)
            {
                Debug.Log(StringTable.GetString870());
            }
            else
            {
                Debug.Log(StringTable.GetString871());
            }

            // Builds parallel lists: downloadUrls[i] and savePaths[i] belong to downloadList[i],
            // and cachedPaths[j] to cachedList[j].
            StringBuilder stb = SharedStringBuilder.GetSharedBuilder();

            string s1 = PlatformUrl;
            string s2 = cachePath;

            downloadUrls.Clear();
            savePaths.Clear();
            cachedPaths.Clear();

            // URLs keep the separators of PlatformUrl and pathFormat, while file paths are
            // switched to the platform separator.
            foreach (string item in downloadList)
            {
                stb.Length = 0;
                stb.AppendFormat(pathFormat, s1, item);
                downloadUrls.Add(stb.ToString());

                stb.Length = 0;
                stb.AppendFormat(pathFormat, s2, item);
                stb.Replace(unixSeparator, Path.DirectorySeparatorChar);
                savePaths.Add(stb.ToString());
            }

            foreach (string item in cachedList)
            {
                stb.Length = 0;
                stb.AppendFormat(pathFormat, s2, item);
                stb.Replace(unixSeparator, Path.DirectorySeparatorChar);
                cachedPaths.Add(stb.ToString());
            }

            state = UpdateState.LoadingBundles; //更新状态
            // Reset for every run, also the one that only uses cached files.
            fileDownloadFailed = false;

            // The downloader reports each file to OnFileDownloaded and the batch to
            // OnAllDownloaded, which checks fileDownloadFailed as well as its own flag.
            if (downloadList.Count > 0) //有更新文件
            {
                progress = 0.0f;
                // The per-file callback logs and records failures; the overall result arrives
                // through OnAllDownloaded.
                RemoteAssetDownloader.GetInstance().DownloadFiles(downloadUrls, savePaths, OnDownloadProgress, OnFileDownloaded, OnAllDownloaded);
            }
            else //无更新文件
            {
                // With only cached files, completion is called directly with success; the flag was
                // reset above, so the run continues.
                progress = 1.0f;
                OnAllDownloaded(true);
            }
        }

        /// <summary>
        /// AssetBundle公共资源更新中
        /// </summary>
        private void OnDownloadProgress(string a, string b, int c, int d, float e)
        {
            // c - 1 treats c as the 1-based file number, d is the file count and e the current
            // file's fraction: c = 2, d = 4, e = 0.5 gives (1 + 0.5) / 4 = 0.375.
            progress = ((c - 1) + e) / d;
        }

        /// <summary>
        /// AssetBundle公共资源更新失败
        /// </summary>
        private void OnFileDownloaded(string a, string b, string c, bool d)
        {
            if (d) //忽略
            {
                return;
            }

            fileDownloadFailed = true;
            Debug.LogError(StringTable.GetString865() + a + StringTable.GetString821() + c);
        }

        /// <summary>
        /// AssetBundle下载完成通知
        /// </summary>
        private void OnAllDownloaded(bool a)
        {
            // A failed batch, or a failed file in it, stops here, before anything is copied into
            // the sandbox.
            if (!a || fileDownloadFailed) //回调失败，校验失败
            {
                state = UpdateState.Failed;
                error = UpdateError.VerificationFailed;
                Debug.LogError(StringTable.GetString872());
                return;
            }

            // Cached names and paths are appended after the downloaded ones in the same order, so
            // downloadList[i] and savePaths[i] still name the same bundle for the copy and verify
            // steps.
            if (cachedList.Count > 0) //若有替换资源，则替换
            {
                downloadList.AddRange(cachedList);            //替换资源路径
            }
            if (cachedPaths.Count > 0) //若有替换资源，则替换
            {
                savePaths.AddRange(cachedPaths);            //替换资源路径
            }

            progress = 1.0f;

            Debug.Log(StringTable.GetString873());

            // Copying, decompression and verification continue in a coroutine so the work is
            // spread over frames.
            GameMain.Instance.StartCoroutine(ResetDownloadRoutine());
        }

        /// <summary>
        /// 下载完成后拷贝、解压并校验资源
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        private IEnumerator ResetDownloadRoutine()
        {
            // Waits one frame before the state changes, then runs the copy routine to its end
            // before waiting for decompression.
            yield return null;
            state = UpdateState.VerifyingBundles;
            yield return DownloadBundlesRoutine();
            yield return WaitForDownloadRoutine();
        }

        /// <summary>
        /// 拷贝资源到沙盒，并开始多线程解压
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        private IEnumerator DownloadBundlesRoutine()
        {
            // Every bundle listed for update is written over its old copy in the sandbox; bundles
            // not listed are unchanged and stay as they are.
            processedCount = 0;
            // TotalFiles counts every listed bundle, including those queued for decompression that
            // processedCount does not count.
            totalCount = downloadList.Count;
            yield return null;
            // 解压任务
            LzmaFileCodec.CodingTask mzt = new LzmaFileCodec.CodingTask();
            // One task collects every source and destination pair and is decompressed in a single
            // background run after the loop.
            mzt.Mode = LzmaFileCodec.CodingTask.CodingMode.Decompress;
            mzt.Callback = OnDecompressProgress;
            string Destination = persistentPath;
            StringBuilder stb = SharedStringBuilder.GetSharedBuilder();
            int count = downloadList.Count;

            {
                for (int i = 0; i < count; i++)
                {
                    string item = downloadList[i];
                    BundleEntry info = null;

                    // A name missing from the server table is logged and skipped; it is neither
                    // copied nor decompressed.
                    if (!entries.TryGetValue(item, out info) || null == info)
                    {
                        Debug.LogError(StringTable.lua());
                        continue;
                    }

                    stb.Length = 0;
                    stb.AppendFormat(pathFormat, Destination, item);
                    stb.Replace(unixSeparator, Path.DirectorySeparatorChar);
                    string path = stb.ToString();

                    // 需要解压的文件，添加到解压列表
                    if (info.Priority > 0)
                    {
                        // savePaths is indexed with the same i as downloadList. Skipping an entry
                        // with continue therefore keeps the two lists aligned for the rest of the
                        // loop. The decoder does not create the bundle's folder, as CopyFile does.
                        FileUtility.EnsureDirectory(Path.GetDirectoryName(path));
                        // The pair is only queued here; the sandbox file is written later by the
                        // background decompression.
                        mzt.AddPair(savePaths[i], path);
                        continue;
                    }

                    // 拷贝文件到沙盒
                    FileUtility.CopyFile(savePaths[i], path);
                    // Each copy yields one frame, so processedCount advances one per frame for
                    // progress display.
                    ++processedCount;

                    yield return null;
                }
            }

            // Cleared and zeroed before the decompression thread starts, since
            // OnDecompressProgress writes to them from its callback.
            decodeErrors.Clear();
            currentIndex = 0;
            pendingCount = mzt.Pairs.Count;

            if (pendingCount > 0)
            {
                // The state is set before the thread starts, so a quick final callback that sets
                // DownloadFinished cannot be overwritten by this line.
                state = UpdateState.DownloadingBundles;

                StartDecompress(mzt);

                yield return null;
            }
            else
            {
                // No pairs: skip straight to DownloadFinished so WaitForDownloadRoutine continues
                // on its next check.
                state = UpdateState.DownloadFinished;
                yield return null;
            }
        }

        /// <summary>
        /// 在后台线程中执行解压任务
        /// </summary>
        private void StartDecompress(LzmaFileCodec.CodingTask a)
        {
            // A null task counts as nothing to decompress rather than an error.
            if (null == a)
            {
                state = UpdateState.DownloadFinished;
                return;
            }

            Thread thread = new Thread(new ParameterizedThreadStart(LzmaFileCodec.RunTasks));
            // As a background thread it does not keep the process alive at exit; the coroutine
            // side learns of its progress only through OnDecompressProgress.
            thread.IsBackground = true;
            thread.Start(a);
            Debug.Log(StringTable.GetString874());
        }

        /// <summary>
        /// 解压进度回调
        /// </summary>
        private void OnDecompressProgress(string a, string b, int c, int d, LzmaFileCodec.CodingResult e, bool f)
        {
            // Called by the codec per file: c is stored for CurrentFileIndex, a non-zero result e
            // is recorded with file name a, and f marks the last file.
            currentIndex = c;
            if (e != 0) // 记录解压失败的文件
            {
                decodeErrors.Add(new KeyValuePair<string, int>(a, (int)e));
            }
            // Errors are added before the state changes, so WaitForDownloadRoutine, which leaves
            // its loop on DownloadFinished, sees an error reported in the same call. The codec
            // must pass f true once, or that loop keeps waiting.
            if (f) // 全部解压完成
            {
                state = UpdateState.DownloadFinished;
            }
        }

        /// <summary>
        /// 等待解压完成后校验资源
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        private IEnumerator WaitForDownloadRoutine()
        {
            // Polls once per frame; the state comes either from OnDecompressProgress or directly
            // from DownloadBundlesRoutine when nothing needed decompressing.
            while (UpdateState.DownloadFinished != state)
            {
                yield return null;
            }

            // Any failed decompression fails the update before the hash check, and the version
            // files are not saved.
            if (decodeErrors.Count > 0)
            {
                state = UpdateState.Failed;
                error = UpdateError.DownloadErrors;
                Debug.Log(StringTable.lub());
                yield break;
            }

            yield return ReportErrorsRoutine();
            Debug.Log(StringTable.luc());
        }

        /// <summary>
        /// 校验资源并输出校验失败的文件
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        private IEnumerator ReportErrorsRoutine()
        {
            // Cleaning is the state shown while VerifyBundlesRoutine2 checks the sandbox files;
            // the cache itself is cleared later in CleanupRoutine.
            state = UpdateState.Cleaning; //更新状态
            yield return null;

            failedList.Clear();
            yield return VerifyBundlesRoutine2(failedList);

            // A manifest that could not be reloaded has already failed the update.
            if (UpdateState.Failed == state)
            {
                yield break;
            }

            // Any bundle missing from the sandbox or with a wrong hash fails the update, and all
            // failing names are logged together, one per line.
            if (failedList.Count > 0)
            {
                state = UpdateState.Failed;
                error = UpdateError.BundleDownloadFailed; //MD5校验失败
                Debug.LogError(StringTable.lud());
                StringBuilder stb = SharedStringBuilder.GetSharedBuilder();
                stb.Length = 0;
                foreach (string item in failedList)
                {
                    stb.AppendLine(item);
                }

                Debug.LogError(stb.ToString());

                yield break;
            }

            // Only a fully verified run reaches the step that saves the versions and clears the
            // cache.
            state = UpdateState.Reporting;
            yield return null;
            yield return ValidateCacheRoutine();
        }

        /// <summary>
        /// 校验AssetBundle的MD5
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        private IEnumerator VerifyBundlesRoutine2(List<string> a)
        {
            // Drops and reloads the manifest first loaded in OnEntryTableDownloaded, so the checks
            // below use a freshly loaded copy.
            if (!ReloadManifest()) //加载Manifest失败
            {
                state = UpdateState.Failed;
                error = UpdateError.ManifestMissing;
                Debug.LogError(StringTable.ltz());
                yield break;
            }

            //状态
            verifyIndex = 0;
            // Counts downloaded and cache-taken bundles alike, since OnAllDownloaded merged both
            // into downloadList.
            verifyTotal = downloadList.Count;
            yield return null;

            a.Clear();//重置校验失败列表
            Md5Hasher bil = new Md5Hasher();//实例化md5检测类
            string resourceMoveCopyPath = persistentPath;
            StringBuilder stb = SharedStringBuilder.GetSharedBuilder();
            using (List<string>.Enumerator etor = downloadList.GetEnumerator())
            {
                while (etor.MoveNext())
                {
                    // One frame per bundle, so VerifyIndex advances steadily even when hashing is
                    // quick.
                    verifyIndex++;
                    yield return null;

                    BundleEntry info = null;

                    // A name absent from the server table is skipped without being counted as
                    // failed.
                    if (!entries.TryGetValue(etor.Current, out info) || null == info)
                    {
                        Debug.LogError(StringTable.lua());
                        continue;
                    }

                    stb.Length = 0;
                    stb.AppendFormat(pathFormat, resourceMoveCopyPath, etor.Current);
                    stb.Replace(unixSeparator, Path.DirectorySeparatorChar);
                    string path = stb.ToString();

                    // 如果文件不存在或校验不一致，则代表校验失败
                    if (!File.Exists(path))
                    {
                        // A missing file and a hash mismatch are both reported as failures in a.
                        a.Add(etor.Current);
                    }
                    else if (!CheckFileHash(path, etor.Current, info.Hash, info.IsRequired > 0, bil)) //资源校验是否相同
                    {
                        a.Add(etor.Current);
                    }
                }
                bil.Reset();
            }
        }

        /// <summary>
        /// 保存版本记录后清理缓存
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        private IEnumerator ValidateCacheRoutine()
        {
            // SaveLocalVersion copies the entry table out of the cache, so it must run before
            // CleanupRoutine clears that directory; a failed save stops here and leaves the cache
            // in place.
            if (!SaveLocalVersion())
            {
                state = UpdateState.Failed;
                error = UpdateError.CacheValidationFailed;
                yield break;
            }

            state = UpdateState.Validating; //更新状态
            yield return null;

            Debug.Log(StringTable.lue());
            yield return CleanupRoutine();
        }

        /// <summary>
        /// 清理缓存目录
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute()]
        private IEnumerator CleanupRoutine()
        {
            // A failed clear only records CleanupFailed; the run still ends as Succeeded, with the
            // sandbox files and version record already written.
            bool cleared = FileUtility.ClearDirectory(cachePath);
            if (!cleared)
            {
                error = UpdateError.CleanupFailed;
            }

            state = UpdateState.Succeeded; //更新状态
            yield return null;

            Debug.Log(StringTable.luf());
        }

        /// <summary>
        /// 保存本地版本记录，并将缓存中的记录文件拷贝至沙盒
        /// </summary>
        private bool SaveLocalVersion()
        {
            // Writes the version record and copies the server entry table into the sandbox; on the
            // next run GetLocalFilePath finds both there ahead of StreamingAssets.
            string ResourceFolderPath = persistentPath;
            // 构造文件路径
            string bundlepath = ResourceFolderPath + versionFileName;
            string cachepath = cachePath + entryFileName;
            string doorpath = ResourceFolderPath + entryFileName;

            // serverVersion goes first and serverMinVersion, set to latestVersion by CheckVersion,
            // second.
            if (!SaveVersions(bundlepath, serverVersion, serverMinVersion))
            {
                Debug.LogError(StringTable.GetString875());
                return false;
            }

            // If the copy fails, the version file has already been written, and the method still
            // returns false.
            if (!FileUtility.CopyFile(cachepath, doorpath))
            {
                Debug.LogError(StringTable.GetString876());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断AssetBundle拼接后的路径是否位于指定目录内
        /// </summary>
        private static bool IsInsideFolder(string folder, string name)
        {
            try
            {
                // Both paths are resolved with GetFullPath and the bundle path must start with the
                // folder plus a trailing separator, so with folder data a path data2/x does not
                // count as inside.
                string sep = Path.DirectorySeparatorChar.ToString();
                string path = string.Format(pathFormat, folder, name).Replace(unixSeparator, Path.DirectorySeparatorChar);
                string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                if (!root.EndsWith(sep))
                {
                    root += sep;
                }
                // Ordinal comparison: character case must match exactly.
                return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
            }
            catch (Exception ex)
            {
                // GetFullPath throws on malformed paths such as illegal characters; the error is
                // logged and the name treated as outside.
                Debug.LogError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 获取本地文件路径，优先使用可读写路径
        /// </summary>
        private string GetLocalFilePath(string a)
        {
            // The sandbox copy wins whenever it exists; otherwise the StreamingAssets path is
            // returned without checking that the file is there, so the reader must handle a
            // missing file.
            string s = persistentPath + a; //可读可写路径
            if (File.Exists(s))
            {
                return s;
            }

            s = streamingPath + a; //只读路径
            return s;
        }

        /// <summary>
        /// 验证文件MD5码或依赖清单中的Hash
        /// </summary>
        private bool CheckFileHash(string a, string b, string c, bool d, Md5Hasher e)
        {
            // With d true, the MD5 text from e is compared with c by plain string equality, so the
            // table must store the same format and letter case that HashFile returns.
            if (d)
            {
                string md5 = e.HashFile(a);
                return md5 == c;
            }

            // Otherwise the first rootFolder.Length + 1 characters are stripped to get the
            // manifest name: with a four-character rootFolder, abcd/ui/main becomes ui/main. Names
            // shorter than that prefix make Substring throw.
            string bundleName = b.Substring(rootFolder.Length + 1, b.Length - (rootFolder.Length + 1));
            Hash128 hash = manifest.GetAssetBundleHash(bundleName);
            // A name the manifest does not know yields an invalid hash and fails the check.
            if (!hash.isValid)
            {
                return false;
            }
            string text = hash.ToString();
            return text == c;
        }

        #endregion

        #region AssetBundleManifest
        /// <summary>
        /// 加载依赖清单
        /// </summary>
        private bool LoadManifest()
        {
            manifest = null; //清空
            string s = AssetBundleManager.GetBundlePath(AssetBundleManager.GetBundleVersion(), false); //获取URL或文件路径
            // The path comes from AssetBundleManager; a file that cannot be loaded returns false
            // with manifest left null.
            AssetBundle ab = AssetBundle.LoadFromFile(s); //加载依赖清单
            if (null == ab)
            {
                return false;
            }
            manifest = ab.LoadAsset<AssetBundleManifest>(StringTable.GetString877()); //获取依赖清单
            // Unload(false) releases the bundle but keeps assets already loaded from it, so the
            // manifest object stays usable.
            ab.Unload(false);
            return null != manifest;
        }

        /// <summary>
        /// 加载并检测是否加载成功
        /// </summary>
        private bool ReloadManifest()
        {
            ClearManifest();
            return LoadManifest();
        }

        /// <summary>
        /// 清理依赖清单
        /// </summary>
        private void ClearManifest()
        {
            manifest = null; //清空
        }           
        #endregion
    }
}
