/*
 * Drives scene transitions through a singleton SceneFlow and a family of SceneLoader subclasses,
 * one slot per SceneType. RequestSceneType filters the request, performs side effects for some
 * types, and EnterSceneType starts the chosen loader's coroutine on GameMain. A loader reports
 * progress into SceneFlow. It calls BeginLoad to release the current loader's services and mark
 * loading as not ready. It calls CompleteLoad to notify audio, flush deferred bundle unloads, mark
 * loading ready, and promote nextLoader to currentLoader. PreloadAssets and ProgressSteps collect
 * asset names, preload them, and spread a progress range evenly across them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using App;
using App.Clicks;
using Callbacks;
using ConfigTables;
using Game.Util;

namespace Game.Core
{
	/// <summary>
	/// Subclasses supply the loading sequence through GetEnumerator and use the protected helpers
	/// to signal start, progress and completion.
	/// </summary>
	public abstract class SceneLoader
	{
		/// <summary>
		/// Both handles are released and set to null at the end of CompleteLoad.
		/// </summary>
		internal LuaTableHandle preloadHandle;
		internal LuaTableHandle extraHandle;

		/// <summary>
		/// Shared by PreloadAssets and ProgressSteps; names accumulate across calls and are cleared
		/// only after a waiting pass completes.
		/// </summary>
		internal List<string> assetNames = new List<string>();

		internal event Action onProgressChanged;
		internal event Action<float> onLoaded;
		/// <summary>
		/// Gate polled by CanFinish; returning false holds ReportProgressOverTime open.
		/// </summary>
		internal event Func<bool> onFinished;
		internal event Action onFinishedWait;

		internal SceneLoader()
		{
		}

		internal abstract IEnumerator GetEnumerator();

		internal void ClearState()
		{
		}

		public virtual void ReleaseAll()
		{
			ReleaseCommonServices();
			LuaTableHandle.CollectGarbageAndLog();
		}

		protected void BeginLoad()
		{
			// Releases the current loader's shared services before anything for the new scene is
			// loaded.
			SceneFlow.Instance.ReleaseCurrentLoader();
			if (onProgressChanged != null)
			{
				onProgressChanged.Invoke();
			}

			if (AudioManager.Instance != null)
			{
				AudioManager.Instance.OnStartLoadScene();
			}
			// CheckLoadReady reports false from here until CompleteLoad sets it back.
			SceneFlow.Instance.SetLoadReady(false);
		}

		public void ReportProgress(float value)
		{
			if (this.onLoaded != null)
			{
				this.onLoaded(value);
			}
			// SetProgress stores a truncated percentage, so 0.456 becomes 45.
			SceneFlow.Instance.SetProgress(value);
		}

		public IEnumerator ReportProgressOverTime(float value)
		{
			ReportProgress(value);
			// Yields once after reporting, so listeners see the value for at least a frame before
			// the finish gate is checked.
			yield return null;
			while (!this.CanFinish())
			{
				yield return null;
			}
		}

		public bool CanFinish()
		{
			if (onFinished != null)
			{
				// With several subscribers, a multicast Func returns only the last subscriber's
				// result.
				return onFinished();
			}
			else
			{
				return true;
			}
		}

		protected void CompleteLoad()
		{
			if (SceneFlow.Instance != null)
			{
				// Unsubscribes itself from SceneFlow.Completed, so a handler added there runs for
				// one transition only.
				SceneFlow.Instance.Completed -= CompleteLoad;
			}

			if (onFinishedWait != null)
			{
				onFinishedWait.Invoke();
			}

			if (AudioManager.Instance != null)
			{
				AudioManager.Instance.OnFinishLoadScene();
			}
			// Deferred bundle unloads are flushed only once the new scene is finished.
			AssetBundleManager.GetInstance().FlushDeferredUnloads();

			SceneFlow.Instance.SetLoadReady(true);

			// Moves nextLoader into currentLoader; the next BeginLoad releases that loader's
			// services.
			this.ActivateNextLoader();

			if (preloadHandle != null)
			{
				LuaTableHandle.ReleaseHandle(preloadHandle);
				preloadHandle = null;
			}
			if (extraHandle != null)
			{
				LuaTableHandle.ReleaseHandle(extraHandle);
				extraHandle = null;
			}
		}

		protected void InvokeFinishListeners()
		{
			if (onFinishedWait != null)
			{
				onFinishedWait.Invoke();
			}
		}

		protected void ResetResources()
		{
			EffectManager.ResetPools();
		}

		/// <summary>
		/// 清除无用资源和没用的对象
		/// </summary>
		protected void ReleaseCommonServices()
		{
			ParticleManager.ClearAllEffects();
			VersionStrings.Instance.Cleanup();
			EffectManager.DestroyPools();
			PathUtility.ClearCache();
		}

		private void ActivateNextLoader()
		{
			SceneFlow.Instance.PromoteNextLoader();
		}

		internal IEnumerator PreloadAssets(string[] assetPaths, float startProgress = 0f, float progressRange = 0f, bool waitForLoad = false)
		{
			for (int i = 0; i < assetPaths.Length; i++)
			{
				if (Application.isEditor && !AssetBundleManager.simulateBundles)
				{
					// In the editor without bundle simulation, names come from scanning files on
					// disk instead of reading a list file from the bundle system.
					string folder = string.Concat(Localization.StringTable.lur(), EffectManager.GetGeneralEffects().PathPrefix, assetPaths[i]);
					if (!Directory.Exists(folder))
					{
						continue;
					}
					string[] files = Directory.GetFiles(folder, Localization.StringTable.lus(), SearchOption.AllDirectories);
					for (int k = 0; k < files.Length; k++)
					{
						// Strips the extension, then everything up to and including the last
						// occurrence of the path prefix, leaving a prefix-relative name.
						string assetName = files[k].Substring(0, files[k].LastIndexOf('.'));
						assetName = assetName.Substring(assetName.LastIndexOf(EffectManager.GetGeneralEffects().PathPrefix) + EffectManager.GetGeneralEffects().PathPrefix.Length);
						assetName = assetName.Replace(Localization.StringTable.GetString848(), Localization.StringTable.icu());
						assetNames.Add(assetName);
					}
					continue;
				}

				bool listLoaded = false;
				// The callback sets listLoaded even when text is null, so a missing list never
				// stalls the wait loop below.
				FileCallback onAssetListLoaded = delegate (string text, byte[] bytes, object param)
				{
					listLoaded = true;
					if (text != null)
					{
						string[] names = text.Split(new string[] { Localization.StringTable.GetText54() }, StringSplitOptions.RemoveEmptyEntries);
						assetNames.AddRange(names);
					}
				};
				string listPath = Path.Combine(string.Concat(EffectManager.GetGeneralEffects().PathPrefix, assetPaths[i]).ToLower(), Localization.StringTable.lut());
				AssetBundleManager.GetInstance().LoadFile(PathUtility.FormatPath(listPath, true), onAssetListLoaded, null);
				while (!listLoaded)
				{
					// Waits frame by frame until the list file arrives, so folders are read
					// strictly one after another.
					yield return YieldCache.EndOfFrameYield;
				}
			}

			int count = assetNames.Count;
			if (count == 0)
			{
				// With no names found, the whole range is reported at once, so progress still
				// reaches its end value.
				ReportProgress(startProgress + progressRange);
				yield break;
			}

			float progress = startProgress;
			// The range is split evenly across assets: start 0.2, range 0.5 and 5 names give a
			// step of 0.1, so progress reports 0.3 through 0.7.
			float step = progressRange / count;
			for (int i = 0; i < assetNames.Count; i++)
			{
				string assetName = assetNames[i];
				EffectManager.GetGeneralEffects().Preload(assetName, waitForLoad, true, null);
				if (!waitForLoad)
				{
					// Without waiting, preloads are only started and the names are kept, so
					// ProgressSteps can wait on them later.
					continue;
				}
				while (!EffectManager.GetGeneralEffects().IsLoaded(assetName))
				{
					yield return null;
				}
				progress += step;
				ReportProgress(progress);
				yield return null;
			}

			if (waitForLoad)
			{
				// Names are cleared only after a waiting pass; otherwise they stay for
				// ProgressSteps.
				assetNames.Clear();
			}
		}

		internal IEnumerator ProgressSteps(float startProgress, float progressRange)
		{
			// Same even split as PreloadAssets, but it only waits on assets that earlier preloads
			// already started.
			int stepCount = assetNames.Count;
			if (stepCount == 0)
			{
				ReportProgress(startProgress + progressRange);
				yield break;
			}

			float progress = startProgress;
			float step = progressRange / stepCount;
			for (int i = 0; i < assetNames.Count; i++)
			{
				string assetName = assetNames[i];
				while (!EffectManager.GetGeneralEffects().IsLoaded(assetName))
				{
					yield return null;
				}
				progress += step;
				ReportProgress(progress);
				yield return null;
			}

			assetNames.Clear();
		}
	}

	[SLua.CustomLuaClass]
	public sealed class SceneFlow
	{
		private SceneFlow()
		{
			// Five slots indexed by SceneType, of which three are filled here; both scene-type
			// methods bound-check against this length.
			loaders = new SceneLoader[5];
			loaders[(int)SceneType.InitScene] = new StoreChannel();
			loaders[(int)SceneType.GameScene] = new SceneTransition();
			loaders[(int)SceneType.WorldMap] = new HeatDistortionLoader();
		}

		public static readonly SceneFlow Instance = new SceneFlow();

		private SceneLoader currentLoader;
		private SceneType sceneType;
		private SceneLoader nextLoader;
		private readonly SceneLoader[] loaders;
		private int progressPercent;
		private bool loadReady;

		internal event Action Completed;

		internal SceneLoader GetCurrentLoader()
		{
			return currentLoader;
		}

		internal void SetCurrentLoader(SceneLoader value)
		{
			currentLoader = value;
		}

		internal SceneLoader GetNextLoader()
		{
			return nextLoader;
		}

		internal void SetNextLoader(SceneLoader value)
		{
			nextLoader = value;
		}

		internal SceneType SceneType
		{
			get
			{
				return sceneType;
			}
			set
			{
				sceneType = value;
			}
		}

		internal void FinishCurrentLoader()
		{
			if (currentLoader != null)
			{
				currentLoader.ClearState();
			}
		}

		internal void EnterSceneType(SceneType type)
		{
			// Rejects values outside the 0-4 range of the loader array.
			if ((int)type <= -1 || (int)type >= 5)
			{
				return;
			}

			this.SceneType = type;
			if (AndroidEventManager.avo != null)
			{
				AndroidEventManager.avo.avw(type);
			}
			if (Completed != null)
			{
				// Completed fires before the new loader starts, which triggers the previous
				// loader's CompleteLoad if it is still subscribed.
				Completed();
			}
			// The loader runs as a coroutine on GameMain, because SceneFlow is not a
			// MonoBehaviour.
			GameMain.Instance.StartCoroutine(loaders[(int)type].GetEnumerator());
		}

		internal void RequestSceneType(SceneType type)
		{
			if ((int)type <= -1 || (int)type >= 5)
			{
				return;
			}

			// A pending nextLoader is logged as an error, but the request still goes ahead.
			if (nextLoader != null)
			{
				if (sceneType == type)
				{
					UnityEngine.Debug.LogError("loader, is being loading.");
				}
				else
				{
					UnityEngine.Debug.LogError("other loader is being loading.");
				}
			}

			// Returns early when AndroidEventManager.avo.awf() yields the requested type.
			if (AndroidEventManager.avo.awf() == type)
			{
				return;
			}

			if (type == SceneType.GameScene)
			{
				// Writes 20041 into a pooled buffer, sends it, and returns the buffer to the pool.
				App.PooledByteBuffer buffer = App.PooledByteBuffer.Acquire(2);
				buffer.Write(20041);
				NetworkSession.Instance.SendMessage(buffer);
				App.PooledByteBuffer.Release(buffer);
			}

			if (type == SceneType.InitScene || type == 0)
			{
				NetworkMonitor.SetEnabled(false);
			}

			// WorldMap requests pass the checks above but are not entered here.
			if (type != SceneType.WorldMap)
			{
				EnterSceneType(type);
			}
		}

		internal void PromoteNextLoader()
		{
			// Clears nextLoader, so RequestSceneType no longer sees a load in progress.
			currentLoader = nextLoader;
			nextLoader = null;
			string sceneName = SceneManager.GetActiveScene().name;
			// Disconnects the session when the active scene is unnamed or matches either of two
			// string-table names.
			if (sceneName == null || sceneName == Localization.StringTable.GetString880() || sceneName == Localization.StringTable.GetString881())
			{
				NetworkSession.Instance.DisconnectChannel3();
			}
		}

		public void LoadScene(string sceneName)
		{
			GameMain.Instance.StartCoroutine(LoadSceneRoutine(sceneName));
		}

		internal IEnumerator LoadSceneRoutine(string sceneName)
		{
			bool sceneReady = false;
			ObjectCallback sceneCallback = delegate (string path, object param)
			{
				sceneReady = true;
			};
			string assetPath = Localization.StringTable.luu() + sceneName;
			// The scene's bundle must be ready before SceneManager can load the scene by name.
			AssetBundleManager.GetInstance().LoadScene(assetPath, sceneCallback, null, false);
			while (!sceneReady)
			{
				yield return YieldCache.EndOfFrameYield;
			}

			AsyncOperation loadOperation = SceneManager.LoadSceneAsync(sceneName);
			while (!loadOperation.isDone)
			{
				// nextLoader must already be set before LoadScene is called, since progress is
				// routed through it every frame.
				nextLoader.ReportProgress(loadOperation.progress);
				yield return YieldCache.EndOfFrameYield;
			}
			nextLoader.ReportProgress(1f);
			yield return null;

			// The scene bundle is released one frame after the load reports full progress.
			AssetBundleManager.GetInstance().ReleaseScene(assetPath);
		}

		public int GetProgressPercent()
		{
			return progressPercent;
		}

		public bool CheckLoadReady()
		{
			return loadReady;
		}

		internal void SetProgress(float value)
		{
			progressPercent = (int)(value * 100f);
		}

		internal void SetLoadReady(bool value)
		{
			loadReady = value;
		}

		internal void ReleaseCurrentLoader()
		{
			if (currentLoader != null)
			{
				currentLoader.ReleaseAll();
			}
		}
	}
}
