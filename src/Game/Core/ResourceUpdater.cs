/*
 * Copies packaged files from the streaming root into persistentDataPath when the locally recorded
 * version is invalid or older than the packaged one, and reports progress through
 * ResourceExtractPanel. StartUpdate clears two public flags and launches InitCoroutine, which runs
 * helper coroutines one at a time: read the packaged version file, read the local one, compare
 * them, and if needed clean up, read the file list and extract each file. Each helper ends by
 * setting m_IsInited, which the parent clears before starting it and polls every frame.
 * NeedsExtraction turns true when the run stops, on success and also through ExtractFailed, and
 * HasFailed tells the two apart.
 */
using System.IO;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Localization;

namespace Game.Core
{
    sealed class ResourceUpdater
    {
        private const string INITIAL_VERSION_FILE_NAME = "version.assets";
        private const string INITIAL_EXTRACT_FILE_NAME = "extract.assets";
        private const string INITIAL_UPDATE_FILE_NAME = "update.assets";
        private const string INIT_FILE_DIFF_PATTERN = "AssetBundle";

        /// <summary>
        /// Read from the version file under persistentDataPath. The _CS field comes from that
        /// file's second line.
        /// </summary>
        private Version m_LocalVersionInfo;
        private Version m_LocalVersionInfo_CS;
        /// <summary>
        /// Read from the two-line version file in the streaming root: the first line here, the
        /// second in the _CS field.
        /// </summary>
        private Version m_FileVersionInfo;
        private Version m_FileVersionInfo_CS;
        /// <summary>
        /// Relative file names from the streaming-root list, extracted in this order.
        /// </summary>
        private List<string> m_UpgradeFiles;

        /// <summary>
        /// Completion handshake between InitCoroutine and whichever helper coroutine it is
        /// currently waiting on.
        /// </summary>
        private bool m_IsInited;
        private bool m_Extracted;
        private bool m_ExtractFailed;

        private ResourceUpdater()
        {
            m_LocalVersionInfo = new Version();
            m_LocalVersionInfo_CS = new Version();
            m_FileVersionInfo = new Version();
            m_FileVersionInfo_CS = new Version();
            m_UpgradeFiles = new List<string>(64);
        }

        internal static readonly ResourceUpdater Instance = new ResourceUpdater();

        /// <summary>
        /// True once the run has stopped, whether it succeeded or went through ExtractFailed.
        /// StartUpdate clears it.
        /// </summary>
        internal bool NeedsExtraction
        {
            get { return m_Extracted; }
            private set { m_Extracted = value; }
        }

        internal bool HasFailed
        {
            get { return m_ExtractFailed; }
            private set { m_ExtractFailed = value; }
        }

        /// <summary>
        /// Clears both flags before the coroutine starts, so pollers such as the startup sequence
        /// wait for this new run.
        /// </summary>
        internal void StartUpdate()
        {
            NeedsExtraction = false;
            HasFailed = false;
            SetProgressTip(StringTable.GetString826());
            SetProgress(0.0f);
            Debug.Log(StringTable.GetString827());
            GameMain.Instance.StartCoroutine(InitCoroutine());
        }

        IEnumerator InitCoroutine()
        {
            m_IsInited = false;
            GameMain.Instance.StartCoroutine(ReadVersionInfoCoroutine());

            while (!m_IsInited)
            {
                yield return YieldCache.EndOfFrameYield;
            }

            // A set NeedsExtraction at this point can only come from ExtractFailed, so the run
            // stops with HasFailed left true.
            if (NeedsExtraction)
            {
                SetProgressTip(StringTable.GetString3138());
                yield break;
            }

            SetProgress(0.2f);

            yield return null;

            m_IsInited = false;
            GameMain.Instance.StartCoroutine(ReadLocalVersionInfoCoroutine());

            while (!m_IsInited)
            {
                yield return YieldCache.EndOfFrameYield;
            }

            if (NeedsExtraction)
            {
                SetProgressTip(StringTable.GetString3138());
                yield break;
            }

            SetProgress(0.4f);

            yield return YieldCache.EndOfFrameYield;

            Debug.LogFormat(StringTable.GetString3139(), m_LocalVersionInfo, m_FileVersionInfo);

            // Extraction is skipped only when both local versions are valid and each is at least
            // its packaged counterpart. A missing local file leaves the default Version objects,
            // and IsValid judges them.
            if (m_LocalVersionInfo.IsValid() && m_LocalVersionInfo_CS.IsValid() &&
                m_LocalVersionInfo >= m_FileVersionInfo &&
                m_LocalVersionInfo_CS >= m_FileVersionInfo_CS)
            {
                SetProgress(0.3f);

                yield return null;

                SetVersionInfo(m_LocalVersionInfo, m_LocalVersionInfo_CS);
                SetProgress(1.0f);

                // Waits for the panel's displayed progress to catch up to 1.0 before the finished
                // tip is shown.
                while (!ProgressReached())
                {
                    yield return null;
                }

                SetProgressTip(StringTable.GetString3140());

                yield return null;

                // Success without extraction: the run is flagged as finished and not failed.
                NeedsExtraction = true;
                HasFailed = false;

                yield break;
            }

            // Shows the packaged version, which the files about to be extracted carry.
            SetVersionInfo(m_FileVersionInfo, m_FileVersionInfo_CS);

            Debug.Log(StringTable.GetString3141());

            m_IsInited = false;
            // Runs before the list is read. A failure here sets both flags, and the run stops once
            // ReadExtractInfoCoroutine returns.
            CleanupResource();
            GameMain.Instance.StartCoroutine(ReadExtractInfoCoroutine());

            while (!m_IsInited)
            {
                yield return YieldCache.EndOfFrameYield;
            }

            if (NeedsExtraction)
            {
                SetProgressTip(StringTable.GetString3142());
                yield break;
            }

            SetProgress(0.5f);

            yield return null;

            Debug.Log(StringTable.GetString3143());
            Debug.Log(StringTable.GetString3144());

            m_IsInited = false;
            GameMain.Instance.StartCoroutine(ExtractFilesCoroutine());

            while (!m_IsInited)
            {
                yield return YieldCache.EndOfFrameYield;
            }

            // On an extraction failure, NeedsExtraction and HasFailed are both left true for the
            // caller.
            if (HasFailed)
            {
                yield break;
            }

            Debug.Log(StringTable.GetString3145());
            SetProgress(1.0f);

            while (!ProgressReached())
            {
                yield return null;
            }

            SetProgressTip(StringTable.GetString3140());

            NeedsExtraction = true;
            HasFailed = false;
        } // InitCoroutine()

        /// <summary>
        /// The first line is the main version. A second line, if present, replaces the _CS version;
        /// otherwise that field keeps its earlier value. A missing file changes neither field.
        /// </summary>
        IEnumerator ReadLocalVersionInfoCoroutine()
        {
            yield return YieldCache.EndOfFrameYield;

            string originFile = Path.Combine(Application.persistentDataPath, StringTable.GetString846());

            try
            {
                if (File.Exists(originFile))
                {
                    using (StreamReader reader = new StreamReader(originFile))
                    {
                        m_LocalVersionInfo = new Version(reader.ReadLine());

                        if (!reader.EndOfStream)
                        {
                            m_LocalVersionInfo_CS = new Version(reader.ReadLine());
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // A read error marks the run failed, but m_IsInited is still set below, so
                // InitCoroutine isn't left waiting.
                ExtractFailed();

                Debug.LogException(ex);
            }

            m_IsInited = true;
        }

        IEnumerator ReadExtractInfoCoroutine()
        {
            string path = Path.Combine(AssetBundleManager.GetStreamingRoot(true), StringTable.GetString3147());
            WWW www = new WWW(path);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                ExtractFailed();

                Debug.LogError(string.Format(StringTable.GetString3148(), www.error, path));
            }
            else
            {
                // Splits the text into non-empty lines, each a path relative to the streaming
                // root. The list replaces any earlier contents.
                string[] lines = www.text.Split(new string[] { StringTable.GetText54() }, StringSplitOptions.RemoveEmptyEntries);
                m_UpgradeFiles.Clear();
                m_UpgradeFiles.AddRange(lines);
            }
            www.Dispose();
            m_IsInited = true;
        }

        IEnumerator ReadVersionInfoCoroutine()
        {
            string path = System.IO.Path.Combine(AssetBundleManager.GetStreamingRoot(true), StringTable.GetString846());
            WWW www = new WWW(path);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                ExtractFailed();

                Debug.LogError(String.Format(StringTable.GetString3146(), www.error, path));
            }
            else
            {
                string str = www.text;
                string[] strs = str.Split(new string[] { StringTable.GetText54() }, StringSplitOptions.RemoveEmptyEntries);

                // Anything other than exactly two non-empty lines fails the run.
                if (strs == null || strs.Length != 2)
                {
                    ExtractFailed();
                }
                else
                {
                    m_FileVersionInfo = new Version(strs[0]);
                    m_FileVersionInfo_CS = new Version(strs[1]);
                }
            }
            www.Dispose();
            m_IsInited = true;
        }

        /// <summary>
        /// Each file adds an equal share of the remaining bar, (1 - start) / count. Starting at 0.5
        /// with 4 files, progress goes 0.625, 0.75, 0.875 and 1.0. An empty list skips the loop and
        /// only sets m_IsInited.
        /// </summary>
        IEnumerator ExtractFilesCoroutine()
        {
            float progress = GetProgress();
            SetProgressTip(StringTable.GetString3149());

            for (int i = 0; i < m_UpgradeFiles.Count; ++i)
            {
                string fileName = m_UpgradeFiles[i];
                string path = System.IO.Path.Combine(AssetBundleManager.GetStreamingRoot(true), fileName);
                WWW www = new WWW(path);
                yield return www;

                if (!string.IsNullOrEmpty(www.error))
                {
                    ExtractFailed();

                    Debug.LogError(string.Format(StringTable.GetString3150(), www.error, path));
                }
                else
                {
                    CreateNewDocuments(fileName, www.bytes);
                }
                www.Dispose();

                // Within this loop, only ExtractFailed sets this flag, from a load error or a
                // failed write, so the first failure ends the loop.
                if (NeedsExtraction)
                {
                    SetProgressTip(StringTable.GetString3151());

                    break;
                }
                else
                {
                    SetProgress(progress + ((1 - progress) / m_UpgradeFiles.Count) * (i + 1));
                }
            }
            m_IsInited = true;
        }

        /// <summary>
        /// Deletes one file and one directory tree under persistentDataPath, named by string-table
        /// entries, before fresh files are written.
        /// </summary>
        void CleanupResource()
        {
            //To clean up
            try
            {
                string pcalllua = System.IO.Path.Combine(Application.persistentDataPath, StringTable.GetString828());
                if (File.Exists(pcalllua))
                {
                    File.Delete(pcalllua);
                }

                string manifest = System.IO.Path.Combine(Application.persistentDataPath, StringTable.GetString801());
                if (Directory.Exists(manifest))
                {
                    Directory.Delete(manifest, true);
                }
            }
            catch (Exception ex)
            {
                ExtractFailed();

                Debug.LogException(ex);
            }
        }

        void CreateNewDocuments(string fileName, byte[] fileBytes)
        {
            try
            {
                string path = System.IO.Path.Combine(Application.persistentDataPath, fileName);

                if (!Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                }

                // FileMode.Create truncates any existing file, so each extracted file replaces its
                // earlier copy.
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    fs.Write(fileBytes, 0, fileBytes.Length);
                    fs.Flush();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                ExtractFailed();

                Debug.LogException(ex);
            }
        }

        /// <summary>
        /// Sets both flags: pollers waiting on NeedsExtraction move on, and HasFailed tells them
        /// the run failed.
        /// </summary>
        void ExtractFailed()
        {
            HasFailed = true;
            NeedsExtraction = true;
        }

        internal void ShowExtractPanel(bool show)
        {
            if (ResourceExtractPanel.Instance != null)
            {
                ResourceExtractPanel.Instance.Show(show);
            }
        }

        /// <summary>
        /// The panel helpers below do nothing without a ResourceExtractPanel. In that case
        /// GetProgress returns 0 and ProgressReached returns true, so no wait blocks.
        /// </summary>
        void SetProgress(float progress)
        {
            if (ResourceExtractPanel.Instance != null)
            {
                ResourceExtractPanel.Instance.SetProgress(progress);
            }
        }

        float GetProgress()
        {
            if (ResourceExtractPanel.Instance != null)
            {
                return ResourceExtractPanel.Instance.GetProgress();
            }

            return 0.0f;
        }

        void SetProgressTip(string tipText)
        {
            if (ResourceExtractPanel.Instance != null)
            {
                ResourceExtractPanel.Instance.SetProgressTip(tipText);
            }
        }

        bool ProgressReached()
        {
            if (null != ResourceExtractPanel.Instance)
            {
                return ResourceExtractPanel.Instance.ProgressReached();
            }

            return true;
        }

        void SetVersionInfo(Version versionInfo, Version versionInfo_CS)
        {
            if (null != ResourceExtractPanel.Instance)
            {
                ResourceExtractPanel.Instance.SetVersionInfo(versionInfo, versionInfo_CS);
            }
        }
    } // class ResourceUpdater
} // namespace Game.Core
