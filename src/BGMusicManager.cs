/*
 * Plays scene background music that is chosen from a loaded configuration asset and advances on a
 * timer. Awake starts an asynchronous load of the music configuration, and OnFinishLoadScene
 * triggers ChangePlay whenever a scene finishes loading. ChangePlay finds the active scene's
 * entry, loads that entry's AudioData asset, and Play picks one SoundClass from it and hands it to
 * AudioManager. The clip-length callback then schedules DelayPlay, which calls ChangePlay again
 * unless a scene load is in progress. Only one delay coroutine is pending at a time.
 */
using Game.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 背景音乐播放器
/// 使用的是AudioSourceManager管理器的组
/// </summary>
public class BGMusicManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake with no duplicate check, so the most recently awakened instance is the one
	/// reachable here.
	/// </summary>
	public static BGMusicManager Instance;
	/// <summary>背景音乐数据资源的名称</summary>
	private static readonly string musicBGAudioDataName = "MusicBGAudioData";
	/// <summary>
	/// Rewritten on every GetSceneBGAudioData call and used only there to match configuration
	/// entries.
	/// </summary>
	private string currentSceneName = string.Empty;

	/// <summary>
	/// Assigned only by the configuration load callback; ChangePlay returns early until
	/// bgDataIsLoad is true, so GetSceneBGAudioData never reads this while it is unset.
	/// </summary>
	private MusicBGAudioData musicBGAudioData;
	/// <summary>
	/// Replaced on each ChangePlay; Play copies its priority onto the chosen sound, and may find it
	/// null if no entry matched.
	/// </summary>
	private SceneBGAudioData sceneBGAudioData;
	/// <summary>背景声音数据资源是否已经加载</summary>
	private bool bgDataIsLoad = false;
	/// <summary>当前播放的声音数据</summary>
	private SoundClass currentSoundClass;
	/// <summary>
	/// Read through the AudioSource property, which fills this field lazily, rather than directly.
	/// </summary>
	private UnityEngine.AudioSource audioSource;
	/// <summary>加载场景中 ，用于判断在场景加载过程中禁止播放背景音乐</summary>
	private bool isLoadingScene = false;
	/// <summary>播放声音的索引</summary>
	private int index = 0;
	/// <summary>列表播放的索引</summary>
	private int playIndex = 0;

	/// <summary>
	/// The configuration load may complete in a later frame; its callback calls ChangePlay itself,
	/// so music can start even if OnFinishLoadScene ran first.
	/// </summary>
	void Awake()
	{
		Instance = this;
		LoadMusicBGAudioData();
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
	}

	private void OnDestroy()
	{
		// Cancels any pending DelayPlay so it cannot fire ChangePlay on a destroyed object.
		StopAllCoroutines();
	}

	/// <summary>加载场景前调用</summary>
	public void OnStartLoadScene()
	{
		// DelayPlay checks this flag, so a track that ends during loading does not start the next
		// one.
		this.isLoadingScene = true;
	}

	/// <summary>加载场景完成后调用</summary>
	public void OnFinishLoadScene()
	{
		this.isLoadingScene = false;
		// Restarts list-mode playback at the first sound of each newly loaded scene.
		playIndex = 0;
		GetSceneName();
		ChangePlay();
	}


	/// <summary>切换场景更换背景音乐</summary>
	private void ChangePlay()
	{

		// Either guard can fail while the asset or AudioManager is still loading; the call is
		// simply dropped, and the load callback or the next scene finish retries it.
		if (!bgDataIsLoad)
		{
			UnityEngine.Debug.LogWarning("背景音乐管理器没有加载数据:" + bgDataIsLoad);
			return;
		}
		if (AudioManager.Instance == null)
		{
			UnityEngine.Debug.LogWarning("声音管理器没有加载");
			return;
		}
		this.sceneBGAudioData = GetSceneBGAudioData();
		CreateAudioData(this.sceneBGAudioData);
	}

	/// <summary>加载背景音乐数据</summary>
	private void LoadMusicBGAudioData()
	{
		// The asset name travels as the callback parameter array, though the callback does not
		// read it.
		EffectManager.GetSparkEffects().LoadAsset<MusicBGAudioData>(musicBGAudioDataName, OnCreateMusicBGAudioDataCallBack, null, new object[] { musicBGAudioDataName });
	}

	/// <summary>加载背景音乐数据回调</summary>
	public void OnCreateMusicBGAudioDataCallBack(Object assetData, object paramObjs)
	{
		if (assetData == null)
		{
			UnityEngine.Debug.LogWarning("没有找到背景音乐管理数据");
			return;
		}

		// The flag is set before ChangePlay so that ChangePlay's first guard passes.
		bgDataIsLoad = true;
		musicBGAudioData = (MusicBGAudioData)assetData;
		ChangePlay();
	}

	/// <summary>创建声音数据</summary>
	private void CreateAudioData(SceneBGAudioData sceneBGAudioData)
	{
		if (sceneBGAudioData == null)
		{
			UnityEngine.Debug.LogWarning("场景声音数据为空");
			return;
		}
		if (string.IsNullOrEmpty(sceneBGAudioData.audioDataName))
		{
			UnityEngine.Debug.LogWarning("场景 [ " + sceneBGAudioData.sceneName + " ] 配置的情景声音资源名称为空");
			return;
		}
        // The asset path is built from the configured name, so an entry named Forest resolves to
        // AudioData/Forest.asset under that folder.
        string newSceneBGAudioPath = string.Format("Assets/ArtReference/GameWorkbench/AudioData/{0}.asset", sceneBGAudioData.audioDataName); // 在游戏中加载背景音乐
        EffectManager.GetSparkEffects().LoadAsset<AudioData>(newSceneBGAudioPath, OnCreateAudioDataCallBack, null, new object[] { sceneBGAudioData.audioDataName });
	}

	/// <summary>创建数据回调</summary>
	public void OnCreateAudioDataCallBack(Object assetData, object paramObjs)
	{
		if (assetData == null)
		{
			UnityEngine.Debug.LogError("没有找到背景音乐的声音数据");
			return;
		}

		AudioData audioData = (AudioData)assetData;
		Play(audioData);
	}

	/// <summary>播放背景声音</summary>
	protected virtual void Play(AudioData audioData)
	{
		if (AudioManager.Instance == null)
		{
			UnityEngine.Debug.LogWarning("声音管理器为空");
			return;
		}

		List<SoundClass> soundSourceArray = audioData.GetSoundList();
		if (soundSourceArray.Count <= 0)
		{
			UnityEngine.Debug.LogWarning("没有可用的声音资源");
			return;
		}
		SoundClass sc = null;
		if (audioData.playType == PlayType.List)
		{
			// List mode cycles with a modulo: with 3 sounds, playIndex 0,1,2,3 gives index
			// 0,1,2,0, and playIndex keeps counting across tracks until the next scene finishes
			// loading.
			this.index = this.playIndex % soundSourceArray.Count;
			this.playIndex++;
		}
		else
		{
			// The integer overload of Random.Range excludes the upper bound, so this picks 0 to
			// Count-1; the same sound can repeat back to back.
			this.index = UnityEngine.Random.Range(0, soundSourceArray.Count);
		}
		sc = soundSourceArray[this.index];
		sc.isBG = true;
		if (sceneBGAudioData != null)
		{
			// The scene entry's priority overrides the sound's own value; when no scene entry
			// matched, the sound keeps its configured priority.
			sc.priority = sceneBGAudioData.priority;
		}

		// Releases the previous track's clip count and audio data before the new sound becomes
		// current, so each track is released once.
		ReleaseCurrent();

		this.currentSoundClass = sc;
		// GetAudioClipLength is the callback that later receives the clip length and schedules the
		// next track.
		AudioManager.Instance.PlaySound(sc, AudioSource, GetAudioClipLength, -1);
	}

	/// <summary>暂停声音</summary>
	public void Stop()
	{
		if (AudioSource != null)
		{
			if (audioSource.isPlaying)
			{
				audioSource.Pause();
			}
		}
	}

	/// <summary>更改音量</summary>
	public void ChangeVolume(float value)
	{
		if (AudioSource != null)
		{
			// The factor compounds on the current volume rather than setting it: at 0.8, calling
			// with 0.5 gives 0.4, and calling again gives 0.2.
			AudioSource.volume = AudioSource.volume * value;
		}
	}

	/// <summary>更改音阶</summary>
	public void ChangePitch(float value)
	{
		if (AudioSource != null)
		{
			AudioSource.pitch = value;
		}
	}

	/// <summary>获取当前声音长度 ，开启延迟调用</summary>
	private void GetAudioClipLength(SoundClass soundClass, float length)
	{
		// Uses the reported length as the delay before ChangePlay picks the next track.
		StartCallDelay(length);
	}

	private void StartCallDelay(float time)
	{
		// StopAllCoroutines cancels every coroutine on this component, so at most one DelayPlay is
		// ever pending.
		StopCallDelay();
		StartCoroutine(DelayPlay(time));
	}

	/// <summary>停止协程</summary>
	private void StopCallDelay()
	{
		StopAllCoroutines();
	}

	private IEnumerator DelayPlay(float time)
	{
		yield return new WaitForSeconds(time);
		// When a load is in progress, the chain stops here, and OnFinishLoadScene restarts
		// playback.
		if (!this.isLoadingScene)
		{
			ChangePlay();
		}
	}

	private UnityEngine.AudioSource AudioSource
	{
		get
		{
			// Stays null while AudioSourceManager is absent, and the fetch is retried on the next
			// access.
			if (audioSource == null && AudioSourceManager.Instance != null)
			{
				audioSource = AudioSourceManager.Instance.GetBGMusicAudioSource();
			}
			return audioSource;
		}
	}

	public void Release()
	{
		Stop();
	}

	private void ReleaseCurrent()
	{
		if (currentSoundClass != null)
		{
			// currentSoundClass is not cleared here; Play replaces it right after this call.
			ClipCounter.Decrement(currentSoundClass.clipName);
			AudioManager.Instance.DeleteAudioData(currentSoundClass);
		}
	}

	/// <summary>改变暂停播放音 频共享</summary>
	/// <param name="pauseMusic"></param>
	public void OnChangeMusicPauseState(bool pauseMusic)
	{
		if (pauseMusic)
		{
			StopCallDelay();
		}
		else
		{
			if (currentSoundClass != null && currentSoundClass.audioClip != null)
			{
				// A play time at or past the clip end is reset to 0, so the remaining delay
				// becomes the whole clip; with a 120 s clip at 30 s, the next track is scheduled
				// after 90 s.
				currentSoundClass.currentPlayTime = (currentSoundClass.currentPlayTime >= currentSoundClass.audioClip.length) ? 0 : currentSoundClass.currentPlayTime;
				StartCallDelay(currentSoundClass.audioClip.length - currentSoundClass.currentPlayTime);
			}
			else
			{
				// With no current clip to resume, a fresh track is chosen instead.
				ChangePlay();
			}
		}
	}

	/// <summary>获取当前场景名</summary>
	private string GetSceneName()
	{
		Scene currentScene = SceneManager.GetActiveScene();
		return currentScene.name;
	}

	/// <summary>获取场景背景音乐数据</summary>
	private SceneBGAudioData GetSceneBGAudioData()
	{
		//通过当前场景名获取音乐数据
		currentSceneName = GetSceneName();
		List<SceneBGAudioData> newSceneBGAudioDataList = musicBGAudioData.GetScenBGAudioDataList();

		SceneBGAudioData newSceneBGAudioData = null;

		for (int i = 0; i < newSceneBGAudioDataList.Count; i++)
		{
			newSceneBGAudioData = newSceneBGAudioDataList[i];
			// Takes the first entry whose name compares equal to the active scene name.
			if (newSceneBGAudioData.sceneName.CompareTo(currentSceneName) == 0)
			{
				break;
			}
			// Cleared each time there is no match, so finishing the loop without a break leaves
			// null.
			newSceneBGAudioData = null;
		}

		if (newSceneBGAudioData == null)
		{
			return null;
		}

		// The match goes through SceneBGAudioData.Clone before Play writes values from it.
		return SceneBGAudioData.Clone(newSceneBGAudioData);
	}
}
