/*
 * Drives one scene load as a coroutine and reports progress from 0.1 up to 1.0. Each asynchronous
 * request signals completion through a callback that sets a local flag, and that flag is polled
 * once per frame. In order, the loader registers as SceneFlow's next loader, loads the scene
 * asset, loads one general and one explosion effect, and may run a preload script function and
 * wait for UIPrefabLoad.ShowBounds. It then builds a YwHeatDistortionCheap object and finally
 * hands itself to SceneFlow as the current loader before releasing scene bundles and unused
 * assets.
 */
using System;
using System.Collections;
using UnityEngine;
using Callbacks;
using Game.Core;
using Localization;

namespace App.Clicks
{
  public class HeatDistortionLoader : SceneLoader
  {
    /// <summary>
    /// Both are set once in the static constructor; a null or empty script name skips the preload
    /// script step below.
    /// </summary>
    private static string preloadScriptName;
    private static string preloadFunctionName;

    static HeatDistortionLoader()
    {
      preloadScriptName = StringTable.GetString3170();
      preloadFunctionName = StringTable.GetString3171();
    }

    internal HeatDistortionLoader()
    {
    }

    internal override System.Collections.IEnumerator GetEnumerator()
    {
      if (SceneFlow.Instance != null)
      {
        SceneFlow.Instance.Completed += new Action(this.CompleteLoad);
      }
      SceneFlow.Instance.SetNextLoader(this);

      // Wait for the scene load event
      bool waitEvent = false;
      // The callback fires when the scene asset request finishes; the loop below polls the
      // captured flag each frame, so BeginLoad runs only after that asset is in.
      ObjectCallback onEventHandle = delegate(string s, object o)
      {
        waitEvent = true;
      };
      AssetBundleManager.GetInstance().LoadSceneAsset(StringTable.GetString3258(), StringTable.GetString3259(), onEventHandle);
      while (true)
      {
        if (waitEvent)
        {
          this.BeginLoad();
          this.ReportProgress(0.1f);
          yield return null;
          break;
        }
        yield return null;
      }

      this.ResetResources();
      yield return this.ReportProgressOverTime(0.15f);

      bool waitEventLoader = true;
      // The flag starts true, so this loop exits on its first pass: it reports 0.7 and yields a
      // single frame.
      while (true)
      {
        if (waitEventLoader)
        {
          this.ReportProgress(0.7f);
          yield return null;
          break;
        }
        yield return null;
      }

      // Load general effects
      bool waitGeneralEffect = false;
      AssetLoadCallback generalEffectLoaded = delegate(UnityEngine.Object a, object b)
      {
        waitGeneralEffect = true;
      };
      EffectManager.GetGeneralEffects().LoadAsset(StringTable.GetString3260(), generalEffectLoaded, null);
      while (true)
      {
        if (waitGeneralEffect)
        {
          this.ReportProgress(0.9f);
          yield return null;
          break;
        }
        yield return null;
      }

      // Load explosion effects
      bool waitExplosionEffect = false;
      // Activates the loaded effect object if it arrived inactive, then signals completion to the
      // waiting loop.
      AssetLoadCallback explosionEffectLoaded = delegate(UnityEngine.Object a, object b)
      {
        GameObject effect = a as GameObject;
        if (!effect.activeSelf)
        {
          effect.SetActive(true);
        }
        waitExplosionEffect = true;
      };
      EffectManager.GetExplosionEffects().LoadAsset(StringTable.GetString3261(), explosionEffectLoaded, null);
      while (true)
      {
        if (waitExplosionEffect)
        {
          this.ReportProgress(0.94f);
          yield return null;
          break;
        }
        yield return null;
      }

      // ShowBounds is cleared first and the wait loop below ends only once it is true again; with
      // no preload handle it is set back at once so the wait does not block.
      UIPrefabLoad.ShowBounds = false;
      if (this.preloadHandle == null && !string.IsNullOrEmpty(HeatDistortionLoader.preloadScriptName))
      {
        this.preloadHandle = LuaTableHandle.LoadExistingHandle(HeatDistortionLoader.preloadScriptName);
      }
      if (this.preloadHandle != null)
      {
        this.preloadHandle.CallFunction(HeatDistortionLoader.preloadFunctionName, new object[0]);
      }
      else
      {
        UIPrefabLoad.ShowBounds = true;
      }
      while (!UIPrefabLoad.ShowBounds)
      {
        yield return null;
      }

      // Placed at x = -2500, away from the origin, with a 31 by 21 vertex mesh; every field is set
      // before Initialize so it starts from these values.
      GameObject heatofDistortion = new GameObject(YwHeatDistortionCheap.USED_NAME);
      heatofDistortion.transform.position = new Vector3(-2500.0f, 0.0f, 0.0f);
      heatofDistortion.tag = GameTags.TagName15;
      heatofDistortion.layer = LayerMask.NameToLayer(YwHeatDistortionCheap.LAYER_NAME);
      YwHeatDistortionCheap ywYwHeatDistortionCheap = heatofDistortion.AddComponent<YwHeatDistortionCheap>();
      ywYwHeatDistortionCheap.m_meshVertexPerWidth = 31;
      ywYwHeatDistortionCheap.m_meshVertexPerHeight = 21;
      ywYwHeatDistortionCheap.m_limitRenderTextureSize = false;
      ywYwHeatDistortionCheap.m_useTemporaryRenderTexture = true;
      ywYwHeatDistortionCheap.m_useAspectRatioCorrect = true;
      ywYwHeatDistortionCheap.m_cameraDepthAdditive = 1;
      ywYwHeatDistortionCheap.Initialize();

      this.ReportProgress(0.96f);
      yield return null;
      yield return this.ReportProgressOverTime(1.0f);
      yield return this.ReportProgressOverTime(1.0f);

      // Release outer of this loading scene
      this.CompleteLoad();
      SceneFlow.Instance.SetNextLoader(null);
      SceneFlow.Instance.SetCurrentLoader(this);
      AssetBundleManager.GetInstance().ClearSceneBundles();
      yield return Resources.UnloadUnusedAssets();
      System.GC.Collect();
    }
  }
}
