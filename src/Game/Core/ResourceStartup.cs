/*
 * Runs the whole startup sequence as one coroutine on GameMain.Instance. First comes
 * ResourceUpdater's extraction of packaged files, then bundle loading and the base lifecycle, then
 * BundleUpdater's update, then ResourceLoader's load, and finally game start and the login scene.
 * Each stage is started and then polled once per frame through its singleton's flags. The three
 * panels are toggled so that only the current stage's panel shows. The panel helpers skip panels
 * that are absent, and the progress check counts a missing update panel as finished so the
 * sequence isn't held.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using App;

namespace Game.Core
{
    sealed class ResourceStartup
    {
        private ResourceStartup()
        {

        }

        /// <summary>
        /// Created eagerly. Each StartLoading call starts another full run of the sequence.
        /// </summary>
        public static ResourceStartup Instance = new ResourceStartup();

        internal void StartLoading()
        {
            GameMain.Instance.StartCoroutine(HotUpdateCoroutine());
        }

        private void ShowResourceExtractPanel(bool show)
        {
            if (null != ResourceExtractPanel.Instance)
            {
                ResourceExtractPanel.Instance.Show(show);
            }
        }

        private void ShowResourceUpdatePanel(bool show)
        {
            if (null != ResourceUpdatePanel.Instance)
            {
                ResourceUpdatePanel.Instance.Show(show);
            }
        }

        private bool CheckResourceUpdatePanelProgressReached()
        {
            if (null != ResourceUpdatePanel.Instance)
            {
                return ResourceUpdatePanel.Instance.ProgressReached();
            }

            return true;
        }

        private void ShowResourceLoadPanel(bool show)
        {
            if (null != ResourceLoadPanel.Instance)
            {
                ResourceLoadPanel.Instance.Show(show);
            }
        }

        IEnumerator HotUpdateCoroutine()
        {
            ShowResourceExtractPanel(true);
            ShowResourceUpdatePanel(false);
            ShowResourceLoadPanel(false);

            // Extract the initial files
            ResourceUpdater.Instance.StartUpdate();

            // Waits until ResourceUpdater's run stops. Its NeedsExtraction flag turns true on both
            // success and failure, so the next loop holds the sequence here for as long as
            // HasFailed stays set.
            while (!ResourceUpdater.Instance.NeedsExtraction)
            {
                yield return YieldCache.EndOfFrameYield;
            }

            while (ResourceUpdater.Instance.HasFailed)
            {
                yield return YieldCache.EndOfFrameYield;
            }

            // A nested coroutine: the sequence resumes only after LoadBundlesRoutine has
            // completed.
            yield return GameMain.Instance.StartCoroutine(ResourceLoader.Instance.LoadBundlesRoutine());

            GameLifecycle.StartBase();

            ShowResourceExtractPanel(false);
            ShowResourceUpdatePanel(true);
            ShowResourceLoadPanel(false);

            BundleUpdater.Instance().RaiseCompleted();

            // Waits for BundleUpdater to report IsUpdating before it is reset and started.
            while (!BundleUpdater.Instance().IsUpdating)
            {
                yield return YieldCache.EndOfFrameYield;
            }

            // Check and update files
            BundleUpdater.Instance().ResetState();
            BundleUpdater.Instance().StartUpdate();

            while (!BundleUpdater.Instance().IsUpToDate)
            {
                yield return YieldCache.EndOfFrameYield;
            }

            while (BundleUpdater.Instance().HasFailed)
            {
                yield return YieldCache.EndOfFrameYield;
            }

            // Holds until the update panel's displayed progress reaches its target, so the bar
            // finishes before the panel is hidden.
            while (!CheckResourceUpdatePanelProgressReached())
            {
                yield return YieldCache.EndOfFrameYield;
            }

            BundleUpdater.Instance().ClearAll();

            ShowResourceExtractPanel(false);
            ShowResourceUpdatePanel(false);
            ShowResourceLoadPanel(true);

            ResourceLoader.Instance.StartLoad();

            // Waits until IsBusy first returns true, and then for as long as HasError returns
            // true.
            while (!ResourceLoader.Instance.IsBusy())
            {
                yield return YieldCache.EndOfFrameYield;
            }

            while (ResourceLoader.Instance.HasError())
            {
                yield return YieldCache.EndOfFrameYield;
            }

            // One more frame passes before StartGame runs.
            yield return YieldCache.EndOfFrameYield;

            GameLifecycle.StartGame();

            if (GlobalObjectCreator.Instance != null)
            {
                GlobalObjectCreator.Instance.CreateObject();
            }

            SceneFlow.Instance.RequestSceneType(SceneType.Login);
        }
    } // class ResourceStartup
} // namespace Game.Core
