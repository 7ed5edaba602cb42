/*
 * Two scene loaders that SceneFlow runs as coroutines. SceneTransition loads the scene asset,
 * preloads scene bundles, loads its named scene bundle and then the Unity scene itself, runs an
 * optional preload script, waits on UIPrefabLoad flags and loads two general effects. Along the
 * way it reports progress from 0.05 to 1, and at the end it sets the network state to InScene.
 * StoreChannel loads another scene through SceneFlow.LoadSceneRoutine and picks its start and end
 * steps by the current loader: none, a SceneTransition, or any other. Each loader ends by
 * registering itself as current and unloading unused assets.
 */
using System;
using System.Collections;
using UnityEngine;
using Callbacks;
using Game.Core;
using Localization;

namespace App.Clicks
{
  public class SceneTransition : SceneLoader
  {
    private static string sceneName;
    private static string preloadScriptName;
    private static string preloadFunctionName;

    static SceneTransition()
    {
      sceneName = StringTable.GetString880();
      preloadScriptName = StringTable.GetString3172();
      preloadFunctionName = StringTable.GetString3171();
    }

    internal SceneTransition()
    {
    }

    internal override IEnumerator GetEnumerator()
    {
      if (SceneFlow.Instance != null)
      {
        SceneFlow.Instance.Completed += new Action(this.CompleteLoad);
      }

      SceneFlow.Instance.SetNextLoader(this);
      bool waitEvent = false;
      ObjectCallback onEventHandle = delegate(string a, object b)
      {
        waitEvent = true;
      };
      AssetBundleManager.GetInstance().LoadSceneAsset(StringTable.GetString3258(), StringTable.GetString3259(), onEventHandle);
      while (true)
      {
        if (waitEvent)
        {
          this.BeginLoad();
          this.ReportProgress(0.05f);
          yield return null;
          break;
        }
        yield return null;
      }

      this.ResetResources();
      this.ReportProgress(0.1f);
      yield return null;

      AssetBundleManager.GetInstance().PreloadScenes();
      // Runs the bundle manager's own progress coroutine on GameMain, handing it the 0.1 to 0.6
      // range, and waits until it finishes.
      yield return GameMain.Instance.StartCoroutine(
                AssetBundleManager.GetInstance().ReportProgress(0.1f, 0.6f));

      yield return this.ReportProgressOverTime(0.7f);
      // Wait for the scene bundle
      bool waitMainUiEvent = false;
      ObjectCallback mainUiLoader = delegate(string a, object b)
      {
        waitMainUiEvent = true;
      };
      // The bundle key is a prefix string joined to sceneName; the same key releases that bundle
      // once the Unity scene has loaded.
      AssetBundleManager.GetInstance().LoadScene(StringTable.GetString3176() + SceneTransition.sceneName, mainUiLoader, null, false);
      while (true)
      {
        if (waitMainUiEvent)
        {
          this.ReportProgress(0.85f);
          yield return null;
          break;
        }
        else
        {
          yield return null;
        }
      }

      AsyncOperation request = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(SceneTransition.sceneName);
      // Maps the operation's progress into 0.85 to 0.95; for example, request.progress 0.5 gives
      // 0.85 + 0.05 = 0.9.
      while (!request.isDone)
      {
        // progress value goes from 0.85 to 0.95
        this.ReportProgress(0.85f + 0.1f * request.progress);
        yield return null;
      }
      this.ReportProgress(0.95f);
      yield return null;

      AssetBundleManager.GetInstance().ReleaseScene(StringTable.GetString3176() + SceneTransition.sceneName);

      yield return this.ReportProgressOverTime(1f);

      // Same preload pattern as the heat distortion loader: without a preload handle ShowBounds is
      // set at once so the wait below returns immediately.
      UIPrefabLoad.ShowBounds = false;
      if (this.preloadHandle == null && !string.IsNullOrEmpty(SceneTransition.preloadScriptName))
      {
        this.preloadHandle = LuaTableHandle.LoadExistingHandle(SceneTransition.preloadScriptName);
      }
      if (this.preloadHandle != null)
      {
        this.preloadHandle.CallFunction(SceneTransition.preloadFunctionName, new object[0]);
      }
      else
      {
        UIPrefabLoad.ShowBounds = true;
      }
      while (!UIPrefabLoad.ShowBounds)
      {
        yield return null;
      }

      // Once ShowBounds is back, the load also waits for ShowGrid to turn false before loading
      // effects.
      while (UIPrefabLoad.ShowGrid)
      {
        yield return null;
      }

      bool waitLoadComplete = false;
      // Two general effects are loaded one after the other; each loop only waits for its own
      // callback and reports no progress.
      AssetLoadCallback loadComplete = delegate(UnityEngine.Object a, object b)
      {
        waitLoadComplete = true;
      };
      EffectManager.GetGeneralEffects().LoadAsset(StringTable.GetString3262(), loadComplete, null);
      while (true)
      {
        if (waitLoadComplete)
        {
          break;
        }
        yield return null;
      }

      bool waitLoadError = false;
      AssetLoadCallback loadError = delegate(UnityEngine.Object a, object b)
      {
        waitLoadError = true;
      };
      EffectManager.GetGeneralEffects().LoadAsset(StringTable.GetString3263(), loadError, null);
      while (true)
      {
        if (waitLoadError)
        {
          break;
        }
        yield return null;
      }

      // The network state becomes InScene only after both effects have loaded and this loader has
      // been made current.
      this.CompleteLoad();
      SceneFlow.Instance.SetNextLoader(null);
      SceneFlow.Instance.SetCurrentLoader(this);
      NetworkMonitor.SetState(ClientState.InScene);
      AssetBundleManager.GetInstance().ClearSceneBundles();
      yield return Resources.UnloadUnusedAssets();
      System.GC.Collect();
    }
  }

  public class StoreChannel : SceneLoader
  {
    internal StoreChannel()
    {
    }

    internal override System.Collections.IEnumerator GetEnumerator()
    {
      // Registers as next loader first, like SceneTransition, but does not subscribe CompleteLoad
      // to the Completed event.
      SceneFlow.Instance.SetNextLoader(this);

      // The scene asset is loaded only when some loader is already current; on a first load with
      // no current loader this step is skipped.
      if (SceneFlow.Instance.GetCurrentLoader() != null)
      {
        bool waitEvent = false;
        ObjectCallback onEventHandle = delegate(string a, object b)
        {
          waitEvent = true;
        };
        AssetBundleManager.GetInstance().LoadSceneAsset(StringTable.GetString3258(), StringTable.GetString3259(), onEventHandle);
        while (true)
        {
          if (waitEvent)
          {
            break;
          }
          yield return null;
        }
      }

      // With no loader yet, common services are released and the Lua state is garbage-collected
      // before BeginLoad; after a SceneTransition, BeginTransition takes the place of BeginLoad.
      if (SceneFlow.Instance.GetCurrentLoader() == null)
      {
        this.ReleaseCommonServices();
        LuaTableHandle.CollectGarbageAndLog();
        this.BeginLoad();
      }
      else if (SceneFlow.Instance.GetCurrentLoader() is SceneTransition)
      {
        this.BeginTransition();
      }
      else
      {
        this.BeginLoad();
      }

      NetworkMonitor.SetState(ClientState.Loading);
      AudioManager.Instance.lastSceneName = StringTable.GetString881();
      yield return SceneFlow.Instance.LoadSceneRoutine(StringTable.GetString881());

      // Mirrors the start branch: a SceneTransition predecessor gets EndTransition, any other gets
      // CompleteLoad. The current loader is still the previous one here because
      // SetCurrentLoader(this) comes afterwards.
      if (SceneFlow.Instance.GetCurrentLoader() == null)
      {
        this.CompleteLoad();
      }
      else if (SceneFlow.Instance.GetCurrentLoader() is SceneTransition)
      {
        this.EndTransition();
      }
      else
      {
        this.CompleteLoad();
      }

      // Dispose outer of this loading scene
      SceneFlow.Instance.SetNextLoader(null);
      SceneFlow.Instance.SetCurrentLoader(this);

      yield return Resources.UnloadUnusedAssets();
      System.GC.Collect();
    }

    /// <summary>
    /// Notifies the audio manager when one exists and marks SceneFlow not ready for loading until
    /// EndTransition sets it back.
    /// </summary>
    private void BeginTransition()
    {
      if (AudioManager.Instance != null)
      {
        AudioManager.Instance.OnStartLoadScene();
      }

      SceneFlow.Instance.SetLoadReady(false);
    }

    /// <summary>
    /// Runs finish listeners, flushes deferred bundle unloads and restores load readiness before
    /// promoting the next loader, in that order.
    /// </summary>
    private void EndTransition()
    {
      this.InvokeFinishListeners();

      AssetBundleManager.GetInstance().FlushDeferredUnloads();
      SceneFlow.Instance.SetLoadReady(true);

      SceneFlow.Instance.PromoteNextLoader();
    }
  }
}
