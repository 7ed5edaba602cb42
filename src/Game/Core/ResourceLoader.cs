/*
 * Runs a one-time startup load as a coroutine, and provides name-normalization and byte-lookup
 * helpers for asset bundles. StartLoad clears both status flags and resets the panel's progress,
 * then starts LoadSequence on GameMain's coroutine runner. LoadSequence initializes the asset
 * bundle manager, runs the bundle and manifest routines, and advances the progress bar between
 * steps. Every progress call goes through ResourceLoadPanel.Instance and does nothing when no
 * panel exists, so loading still finishes without one.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Assertions;

namespace Game.Core
{
    sealed internal partial class ResourceLoader
    {
        private bool isBusy;
        private bool hasError;
        /// <summary>
        /// Keys are lowercased and FormatPath-normalized, because GetBundleBytes applies that same
        /// transform before looking a name up.
        /// </summary>
        private readonly Dictionary<string, byte[]> bundleBytes = new Dictionary<string, byte[]>();

        private ResourceLoader()
        {
        }

        internal static readonly ResourceLoader Instance = new ResourceLoader();

        private IEnumerator InitializeManagerRoutine()
        {
            yield return AssetBundleManager.GetInstance().InitializeAsync();
        }

        private string NormalizeIndexName(string path)
        {
            path = path.ToLower();
            // Only the length is checked. A path shorter than the GetString829 text is rejected;
            // otherwise that many leading characters are dropped, whatever they contain. For
            // example, a 30-character path with a 10-character table string keeps its last 20
            // characters.
            if (path.Length < Localization.StringTable.GetString829().Length)
            {
                UnityEngine.Debug.LogErrorFormat(Localization.StringTable.GetString830(), path);
                return null;
            }
            string b = path.Substring(Localization.StringTable.GetString829().Length, path.Length - Localization.StringTable.GetString829().Length);
            // Slashes become dots, then every occurrence of the GetString831 and GetString832
            // texts is removed, not just a trailing one.
            b = b.Replace('/', '.');
            b = b.Replace(Localization.StringTable.GetString831(), string.Empty);
            b = b.Replace(Localization.StringTable.GetString832(), string.Empty);
            b = Game.Util.PathUtility.FormatPath(b, false);
            return b;

        }

        internal byte[] GetBundleBytes(string name)
        {
            // A name in any case matches its stored key. A missing key leaves b null, and null is
            // returned.
            name = Game.Util.PathUtility.FormatPath(name.ToLower(), true);
            byte[] b = null;
            bundleBytes.TryGetValue(name, out b);
            return b;
        }

        private string NormalizeBundleName(string name)
        {
            name = name.ToLower();
            // A leading span of the GetString833 length and a trailing span of the GetString834
            // length are cut. For example, a 25-character name with lengths 6 and 4 becomes
            // Substring(6, 15). Any name under 10 characters logs an error and returns null.
            if (name.Length < Localization.StringTable.GetString833().Length + Localization.StringTable.GetString834().Length)
            {
                UnityEngine.Debug.LogErrorFormat(Localization.StringTable.GetString835(), name);
                return null;
            }
            string path = name.Substring(Localization.StringTable.GetString833().Length, name.Length - Localization.StringTable.GetString833().Length - Localization.StringTable.GetString834().Length);
            return Game.Util.PathUtility.FormatPath(path.ToLower(), false);
        }
        private string NormalizeExtraBundleName(string name)
        {
            name = name.ToLower();
            // This works like NormalizeBundleName, but the leading span uses the GetString836
            // length.
            if (name.Length < Localization.StringTable.GetString836().Length + Localization.StringTable.GetString834().Length)
            {
                UnityEngine.Debug.LogErrorFormat(Localization.StringTable.GetString835(), name);
                return null;
            }
            string path = name.Substring(Localization.StringTable.GetString836().Length, name.Length - Localization.StringTable.GetString836().Length - Localization.StringTable.GetString834().Length);
            return Game.Util.PathUtility.FormatPath(path.ToLower(), false);
        }

        private string NormalizeManifestName(string name)
        {
            name = name.ToLower();
            // The trailing span uses the GetString832 length, the same text NormalizeIndexName
            // removes.
            if (name.Length < Localization.StringTable.GetString837().Length + Localization.StringTable.GetString832().Length)
            {
                UnityEngine.Debug.LogErrorFormat(Localization.StringTable.GetString838(), name);
                return null;
            }
            string path = name.Substring(Localization.StringTable.GetString837().Length, name.Length - Localization.StringTable.GetString837().Length - Localization.StringTable.GetString832().Length);
            return Game.Util.PathUtility.FormatPath(path.ToLower(), false);
        }
        #region resource init

        internal bool IsBusy() { return isBusy; }
        private void SetBusy(bool value) { isBusy = value; }
        internal bool HasError() { return hasError; }
        private void SetError(bool value) { hasError = value; }
        internal void StartLoad()
        {
            this.SetBusy(false);
            this.SetError(false);
            this.SetProgressTip(Localization.StringTable.GetString839());
            this.SetProgress(0f);
            UnityEngine.Debug.Log(Localization.StringTable.GetString840());
            GameMain.Instance.StartCoroutine(this.LoadSequence());

        }
        private IEnumerator LoadSequence()
        {
            // Each finished step adds one ninth: progress goes 1/9, 2/9, 3/9, then 4/9 (about
            // 0.44) after the manifest step, and jumps to 1 for the final wait. The first step
            // only waits for the panel to reach 1/9.
            int step = 0;
            yield return this.WaitForProgress(0.11111111f * (++step));
            yield return this.InitializeManagerRoutine();
            this.SetProgress(0.11111111f * (++step));
            // The null yields give the panel a frame to show each new value.
            yield return null;

            yield return this.LoadBundlesRoutine();
            this.SetProgress(0.11111111f * (++step));
            yield return null;

            yield return this.LoadManifestRoutine();
            this.SetProgress(0.11111111f * (++step));
            yield return null;

            yield return this.WaitForProgress(1f);
            // Callers see IsBusy true and HasError false once the sequence has finished.
            this.SetBusy(true);
            this.SetError(false);
        }
        private void CompleteLoad()
        {
            // This differs from the end of LoadSequence only in setting HasError to true.
            this.SetError(true);
            this.SetBusy(true);
        }

        /// <param name="show">If set true, mask will shown, otherwise hiden</param>
        internal void ShowPanel(bool show)
        {
            if (null != ResourceLoadPanel.Instance)
            {
                ResourceLoadPanel.Instance.Show(show);
            }
        }

        /// <param name="progress">progress, must between 0 and 1</param>
        private void SetProgress(float progress)
        {
            if (null != ResourceLoadPanel.Instance)
            {
                ResourceLoadPanel.Instance.SetProgress(progress);
            }
        }

        /// <param name="progress">progress, must between 0 and 1</param>
        private IEnumerator WaitForProgress(float progress)
        {
            //prepare if progress is not reach to 1
            this.SetProgress(progress);
            yield return null;

            //wait until time is up or reach to total progress
            while (!this.IsProgressReached())
            {
                // The loop advances one frame at a time until the panel reports that its target is
                // reached.
                yield return null;
            }
        }

        /// <returns> current progress, between 0 and 1</returns>
        private float GetProgress()
        {
            if (null != ResourceLoadPanel.Instance)
            {
                return ResourceLoadPanel.Instance.GetProgress();
            }
            return 0;
        }

        /// <param name="tip">progress tip</param>
        private void SetProgressTip(string tip)
        {
            if (null != ResourceLoadPanel.Instance)
            {
                ResourceLoadPanel.Instance.SetProgressTip(tip);
            }
        }
        private bool IsProgressReached()
        {
            if (null != ResourceLoadPanel.Instance)
            {
                return ResourceLoadPanel.Instance.ProgressReached();
            }
            // Returning true when there is no panel keeps WaitForProgress from looping forever.
            return true;
        }
        #endregion

    }

}
