/*
 * Downloads one or more remote files with Unity's WWW and saves each response body to a local
 * path. DownloadFile and DownloadFiles check their arguments and then start coroutines on
 * GameMain.Instance, so they return at once and report results only through the optional
 * callbacks. A batch runs through bcDownloadAssetBundle, which steps DownloadAssetBundle for each
 * name pair in turn, so files download one after another rather than in parallel. Each download
 * reports progress every frame, writes its bytes through TryCreateNewDocument and then reports the
 * outcome.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Localization;

namespace Game.Core
{
    /// <summary>
    /// Lazily created singleton that downloads files through WWW coroutines on GameMain.Instance and
    /// writes them into local files.
    /// </summary>
    public class RemoteAssetDownloader
    {
        /// <summary>
        /// Set only by the first constructor call; any later construction leaves it pointing at the
        /// first object.
        /// </summary>
        private static RemoteAssetDownloader instance;

        private RemoteAssetDownloader()
        {
            if (instance != null)
            {
                return;
            }

            instance = this;
        }

        #region HTTP

        static public readonly string PrimaryUrl = StringTable.GetString817();
        static public readonly string AlternateUrl = StringTable.GetString818();
        static public readonly string BackupUrl = StringTable.GetString825();

        ~RemoteAssetDownloader()
        {

        }

        /// <summary>
        /// The constructor stores itself in instance, so the discarded new-expression is enough to
        /// create the singleton on first use.
        /// </summary>
        public static RemoteAssetDownloader GetInstance()
        {
            if (instance == null)
            {
                new RemoteAssetDownloader();
            }

            return instance;
        }

        public void Initialize()
        {

        }

        /// <summary>
        /// Chosen once and cached in _globalWWWResPath: the Windows editor or player gets
        /// AlternateUrl, and every other platform gets PrimaryUrl. The download methods below pass
        /// their names to WWW unchanged and never read this property.
        /// </summary>
        public string BaseUrl
        {
            get
            {
                if (string.IsNullOrEmpty(_globalWWWResPath))
                {
                    // 根据不同的平台确认WWW资源路径
                    RuntimePlatform platform = Application.platform;
                    if (platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.WindowsPlayer)
                    {
                        _globalWWWResPath = AlternateUrl;
                    }
                    else
                    {
                        _globalWWWResPath = PrimaryUrl;
                    }
                }

                return _globalWWWResPath;
            }
        }

        /// <summary>
        /// index is 1-based within total, and progress is the WWW request's progress value from 0
        /// to 1.
        /// </summary>
        public delegate void ProgressCallback(string strname, string strlocal, int index, int total, float progress);

        public delegate void CompletionCallback(string strname, string strlocal, string errorstr/*if succ is ""*/, bool issucc);

        public delegate void BatchCompleteCallback(bool issucc);

        private string _globalWWWResPath = string.Empty;

        public void DownloadFile(string filename, string localname, ProgressCallback delegateupdate = null, CompletionCallback delegatefinish = null)
        {
            if (string.IsNullOrEmpty(filename) || string.IsNullOrEmpty(localname))
            {
                return;
            }

            // 下载单个文件
            GameMain.Instance.StartCoroutine(DownloadAssetBundle(filename, localname, 1, 1, delegateupdate, delegatefinish));
        }

        /// <summary>
        /// Does nothing when either list is empty or the counts differ. Remote names and local
        /// paths are paired by position.
        /// </summary>
        public void DownloadFiles(List<string> lfname, List<string> llocal, ProgressCallback delegateupdate = null, CompletionCallback delegatefinish = null, BatchCompleteCallback delegatebatch = null)
        {
            if (lfname.Count == 0 || llocal.Count == 0 || lfname.Count != llocal.Count)
            {
                return;
            }

            GameMain.Instance.StartCoroutine(bcDownloadAssetBundle(lfname, llocal, delegateupdate, delegatefinish, delegatebatch));
        }

        /// <summary>
        /// Drives each single-file coroutine by hand with MoveNext and yields one frame per step,
        /// so the next file starts only after the previous one has finished. index runs from 1 to
        /// total, so three files report 1/3, 2/3 and 3/3.
        /// </summary>
        IEnumerator bcDownloadAssetBundle(List<string> lfname, List<string> llocal, ProgressCallback delegateupdate, CompletionCallback delegatefinish, BatchCompleteCallback delegatebatch)
        {
            int total = lfname.Count;
            for (int i = 0; i < total; i++)
            {
                IEnumerator download = DownloadAssetBundle(lfname[i], llocal[i], i + 1, total, delegateupdate, delegatefinish);
                while (download.MoveNext())
                {
                    yield return null;
                }
            }

            // Reports true whenever the loop ends. Failures of individual files reach the caller
            // only through delegatefinish.
            if (delegatebatch != null)
            {
                delegatebatch(true);
            }
        }


        // 下载文件
        IEnumerator DownloadAssetBundle(string fname, string llocal, int index, int total, ProgressCallback delegateupdate, CompletionCallback delegatefinish)
        {
            string error = string.Empty;


            WWW www = new WWW(fname);
            if (www == null)
            {
                if (delegatefinish != null)
                {
                    error = StringTable.GetString3136();
                    delegatefinish(fname, llocal, error, false);
                }
            }
            else
            {
                // Reports progress once per frame until the request completes, whether it succeeds
                // or fails.
                while (!www.isDone)
                {
                    if (delegateupdate != null)
                    {
                        delegateupdate(fname, llocal, index, total, www.progress);
                    }

                    // 等待一帧
                    yield return null;
                }

                // 是否有错误
                if (!string.IsNullOrEmpty(www.error))
                {
                    if (delegatefinish != null)
                    {
                        delegatefinish(fname, llocal, www.error, false);
                    }
                }
                else
                {
                    // One last progress report on success, so listeners see the finished value
                    // before the completion callback.
                    if (delegateupdate != null)
                    {
                        delegateupdate(fname, llocal, index, total, www.progress);
                    }

                    // A failed write becomes a string-table error with succ false. On success,
                    // error stays empty.
                    bool succ = TryCreateNewDocument(llocal, www.bytes);

                    if (!succ)
                    {
                        error = StringTable.GetString3137();
                    }

                    www.Dispose();
                    www = null;

                    if (delegatefinish != null)
                    {
                        delegatefinish(fname, llocal, error, succ);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for an empty path, null bytes, or a directory that
        /// FileUtility.EnsureDirectory can't provide.
        /// </summary>
        bool TryCreateNewDocument(string fname, byte[] bytes)
        {
            if (string.IsNullOrEmpty(fname) || bytes == null)
            {
                return false;
            }

            string directory = System.IO.Path.GetDirectoryName(fname);
            bool succ = FileUtility.EnsureDirectory(directory);

            if (!succ)
            {
                return false;
            }

            // Exceptions from the write are only logged. The result is then decided by whether any
            // file exists at fname afterwards.
            try
            {
                System.IO.File.WriteAllBytes(fname, bytes);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.Message);
            }

            if (!System.IO.File.Exists(fname))
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
