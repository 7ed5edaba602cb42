/*
 * Plays sounds described by SoundClass objects and keeps every started source in tiers keyed by an
 * integer priority, where each tier present makes the tiers after it quieter. PlaySound checks the
 * mute flags, takes a pooled AudioSource from AudioSourceManager, loads the clip through
 * ClipCounter when needed, and passes on to SetAudioSourceParameter, which fills the source and
 * registers it through AddPriorityAboutAudioSource. ResetAllVolume recomputes each tier's target
 * volume and pauses or resumes sources to match the mute flags. DealStopAudioSource runs every
 * frame to step volumes toward those targets and to release finished sources. OnStartLoadScene and
 * OnFinishLoadScene bracket a scene load: the first clears the pools and clip counts, and the
 * second records the new scene name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Audio;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Callbacks;

using Game.Core;
using System;
using ConfigTables;
using Localization;
using Game.Util;


/// <summary>
/// Set as Instance in Awake and kept across scene loads in Start, so one object serves every scene.
/// </summary>
public class AudioManager : MonoBehaviour {

    public static AudioManager Instance;

    /// <summary>
    /// Maps each priority to the sources started at that tier, each paired with its SoundClass;
    /// ResetAllVolume indexes this dictionary with every priority in _audioPriorityList.
    /// </summary>
    public Dictionary<int, List<KeyValuePair<SoundClass, AudioSource>>> audioPriorityDic = new Dictionary<int, List<KeyValuePair<SoundClass, AudioSource>>>();
    // 建一个和上面的优先级一一对应的dic来控制每个优先级的音乐音量
    public Dictionary<int, int> audioPriorityParams = new Dictionary<int, int>();

    // 总音量
    public float volume = 1f;
    // 相同的Clip最多能同时播放几个
    public int maxSimultaneously = 10;


    /// <summary>
    /// Base of the per-tier attenuation: a source's volume is multiplied by priorityScale raised to
    /// its tier's exponent, so with 0.5 an exponent of 3 gives one eighth.
    /// </summary>
    public float priorityScale = 0.5f;
    /// <summary>
    /// Seconds over which volume changes are spread; zero or less makes ResetAllVolume and
    /// AddPriorityAboutAudioSource set volumes at once with no fade step.
    /// </summary>
    public float fadeOutTime = 1;

    /// <summary>
    /// Priorities currently in audioPriorityDic, kept sorted ascending so lower numbers are visited
    /// first and get the smaller attenuation exponents.
    /// </summary>
    private List<int> _audioPriorityList = new List<int>();
    /// <summary>
    /// Scratch list for DealStopAudioSource, collecting emptied priorities so they leave
    /// _audioPriorityList only after its loop over that list ends.
    /// </summary>
    private List<int> _audioPriorityDelList = new List<int>();

    /// <summary>
    /// Mute flags for music (isBG sounds) and for other sounds, read from GameSettings by GetCache
    /// and set by PauseMusic and PauseSound.
    /// </summary>
    bool pauseMusic;
    bool pauseSound;

    Transform tr;

    //录屏下添加全局音效
    private float distanceScale = 0.3f;
    private float heigh = 2f;

    // 主要是为了解决音乐播放时再玩家切scene间时会有声音停止播放的问题
    public string lastSceneName = string.Empty;


    /// <summary>
    /// Registers this object as Instance and loads the saved mute flags.
    /// </summary>
    void Awake () {
        Instance = this;


        tr = transform;

        GetCache();
	}

    void Start()
    {
        // Keeps the manager and its listed sources alive across scene loads, which lastSceneName
        // relies on to know the scene being left.
        DontDestroyOnLoad(gameObject);
    }


    // 切换场景之前关闭无用loop音效
    public void OnStartLoadScene()
    {
        // 释放音源池
        if (AudioSourceManager.Instance != null)
        {
            // Destroys every pooled source object; entries still listed here then hold destroyed
            // sources, which DealStopAudioSource skips and ResetAllVolume drops.
            AudioSourceManager.Instance.ReleasePool();
        }

        // 清空音效引用字典
        ClipCounter.ClearAll();

        if (BGMusicManager.Instance != null)
        {
            BGMusicManager.Instance.OnStartLoadScene();
            // Background music is released unless the scene being left has one of two names from
            // the string table, in which case it is kept into the next scene.
            if (lastSceneName.CompareTo(StringTable.GetString880()) != 0 && lastSceneName.CompareTo(StringTable.GetString881()) != 0)
            {
                BGMusicManager.Instance.Release();
            }
        }
    }

    public void OnFinishLoadScene()
    {
        Scene scene = SceneManager.GetActiveScene();
        // Recorded here so the next OnStartLoadScene knows which scene is being left.
        lastSceneName = scene.name;

        if (BGMusicManager.Instance != null)
        {
            BGMusicManager.Instance.OnFinishLoadScene();
        }
    }

    public void Update()
    {
        // Runs each frame to advance fades and release finished sources.
        DealStopAudioSource();
    }


    public void ChangeVolume(float value)
    {
        volume = value;
        // AudioListener.volume scales every source at once, so this master volume sits on top of
        // the per-tier volumes.
        AudioListener.volume = volume;
    }

    void GetCache()
    {
        // Reread at the start of every PlaySound, so a saved setting changed elsewhere applies to
        // the next sound even without PauseMusic or PauseSound.
        pauseMusic = GameSettings.Instance.GetCachePauseMusic();
        pauseSound = GameSettings.Instance.GetCachePauseSound();
    }

    public void PauseMusic(bool isPause)
    {
        pauseMusic = isPause;

        // Pauses or resumes the listed sources for the new flag, saving each paused source's time
        // so it resumes where it stopped.
        ResetAllVolume();


        BGMusicManager.Instance.OnChangeMusicPauseState(isPause);
    }
    
    public void PauseSound(bool isPause)
    {
        pauseSound = isPause;

        ResetAllVolume();
    }

    /// <summary>
    /// Returns without playing when soundClass is null, its category is muted or no
    /// AudioSourceManager exists. instanceID names the pooled source to use; with -1 nothing is
    /// taken from the pool and the passed audioSource is used as is. CallBack gets the clip length
    /// once the clip is ready, which for loaded clips may be after this method returns.
    /// </summary>
    public void PlaySound(SoundClass soundClass, AudioSource audioSource, ClipLengthCallback CallBack, int instanceID = -1)
    {
        GetCache();

        if (soundClass == null)
        {
            GameLog.Warning(StringTable.GetString882());
            return;
        }

        if (soundClass.isBG)
        {
            if (pauseMusic)
            {
                return;
            }
        }
        else
        {
            if (pauseSound)
            {
                return;
            }
        }

        if (AudioSourceManager.Instance == null)
        {
            return;
        }

        // A source already in use under this id goes back to the idle pool first, so AddChild
        // below reuses it through GetObj instead of destroying it.
        AudioSourceManager.Instance.ResetPool(instanceID);

        // Music never takes a pooled source, so a music sound needs its own source passed in.
        if (audioSource == null && !soundClass.isBG && instanceID != -1)
        {
            audioSource = AudioSourceManager.Instance.AddChild(instanceID);
        }

        // Only these two clip origins are handled; any other clipFrom value plays nothing.
        if (soundClass.clipFrom == ClipFrom.LoadClip)
        {
            PlayResourcesFillSound(soundClass, audioSource, CallBack);
        }
        else if (soundClass.clipFrom == ClipFrom.Clip)
        {
            // 通过AudioCilp引用加载
            PlayClipFillSound(soundClass, audioSource, CallBack);
        }
    }

    /// <summary>
    /// Loads the clip through ClipCounter, stores it on soundClass.audioClip, where
    /// PlayClipFillSound and SetAudioSourceParameter read it, and continues with PlayClipFillSound
    /// inside the load callback.
    /// </summary>
    void PlayResourcesFillSound(SoundClass soundClass, AudioSource audioSources, ClipLengthCallback CallBack)
    {
        AudioClip audioClip = null;

        if (audioSources == null)
        {
            Debug.LogWarning(StringTable.GetString883());
            return;
        }

        ClipCounter.LoadClip(soundClass, delegate (UnityEngine.Object res, object arg1)
        {
            if (res == null)
            {
                GameLog.Warning(string.Concat(StringTable.GetString3174(), soundClass.clipName, StringTable.GetString3175()));
            }

            audioClip = (AudioClip)res;
            soundClass.audioClip = audioClip;

            PlayClipFillSound(soundClass, audioSources, CallBack);
        });
    }

    /// <summary>
    /// Enforces the per-clip concurrency limit, reports the clip length, configures and starts the
    /// source, and counts one more live use of the clip.
    /// </summary>
    void PlayClipFillSound(SoundClass soundClass, AudioSource audioSources, ClipLengthCallback CallBack)
    {
        if (soundClass.audioClip == null)
        {
            GameLog.Warning(StringTable.GetString884());
            return;
        }

        if (audioSources == null)
        {
            GameLog.Warning(StringTable.GetString885());
            return;
        }

        // Counts go up at the end of this method and down in DealStopAudioSource; with
        // maxSimultaneously 3 and three copies counted, a fourth request releases its callback and
        // plays nothing.
        int clipNameRefCount = ClipCounter.GetCount(soundClass.clipName);
        if (clipNameRefCount >= soundClass.maxSimultaneously)
        {
            soundClass.ReleaseCallBack();
            return;
        } 

          if (CallBack != null)
          {
              CallBack(soundClass, soundClass.audioClip.length);
          }

        // 设置音源参数
        audioSources = SetAudioSourceParameter(audioSources, soundClass);

        // Counted only after the source is registered, matching the Decrement made when
        // DealStopAudioSource removes that entry.
        ClipCounter.Increment(soundClass.clipName);    
    }
   

    /// <summary>
    /// Walks the tiers in priority order, steps each source's volume toward its target during the
    /// fade window, and removes finished entries, returning their pooled source, decrementing the
    /// clip count and releasing the SoundClass callback.
    /// </summary>
    void DealStopAudioSource()
    {
        // fadeTime grows by the fixed step each frame after ResetAllVolume zeroes it, the same
        // unit FadeVolumeStep is sized in; with fadeOutTime 1 and a step of 0.02 about 50 steps
        // are applied.
        fadeTime += Time.fixedDeltaTime;

        bool hasRemove = false;
        _audioPriorityDelList.Clear();
        for (int i = 0; i < _audioPriorityList.Count; i++)
        {
            int priority = _audioPriorityList[i];

            if (!audioPriorityDic.ContainsKey(priority))
            {
                continue;
            }

            var objList = audioPriorityDic[priority];

            // Walked backwards so RemoveAt does not shift entries not yet visited.
            for (int j = objList.Count - 1; j >= 0; j--)
            {
                KeyValuePair<SoundClass, AudioSource> kVP = objList[j];

                // Sources destroyed elsewhere, such as by ReleasePool on scene load, are skipped
                // here and later dropped by ResetAllVolume.
                if (!kVP.Value)
                {
                    continue;
                }

                // FadeVolume
                if (fadeTime <= fadeOutTime)
                {
                    kVP.Value.volume += kVP.Key.FadeVolumeStep;
                }

                // A non-looping sound is done once its clip length has passed since
                // SetAudioSourceParameter; a sound that stopped playing is also done, unless the
                // mute check below keeps it.
                if ((kVP.Key.destoryTime <= Time.realtimeSinceStartup && !kVP.Key.isLoop) || !kVP.Value.isPlaying)
                {
                    if (!kVP.Value.isPlaying)
                    {
                        // Music or a looping effect paused by the mute setting stays listed so it
                        // can resume when unmuted.
                        if (kVP.Key.isBG ? pauseMusic : (pauseSound && kVP.Key.isLoop))
                        {
                            continue;
                        }
                    }

                    if (kVP.Value && kVP.Value.gameObject)
                    {
                        // The pool is told by the GameObject's instance id.
                        AudioSourceManager.Instance.ResetPool(kVP.Value.gameObject.GetInstanceID());
                    }

                    if (kVP.Key != null)
                    {
                        // 减去引用计数
                        ClipCounter.Decrement(kVP.Key.clipName);
                    }

                    kVP.Key.ReleaseCallBack();

                    audioPriorityDic[priority].RemoveAt(j);

                    // An emptied tier leaves the dictionary here and _audioPriorityList after the
                    // loop, keeping the two in step.
                    if (audioPriorityDic[priority].Count <= 0)
                    {
                        audioPriorityDic.Remove(priority);
                        _audioPriorityDelList.Add(priority);
                        hasRemove = true;
                    }
                }
            }
        }

        for (int k = 0; k < _audioPriorityDelList.Count; k++)
        {
            _audioPriorityList.Remove(_audioPriorityDelList[k]);
        }

        if (hasRemove)
        {
            // With a tier gone, later tiers get smaller exponents, so their volumes are recomputed
            // and faded up.
            ResetAllVolume();
        }
    }

    /// <summary>
    /// Copies the SoundClass settings onto the source and registers it; returns null without
    /// touching anything if either argument is null.
    /// </summary>
    AudioSource SetAudioSourceParameter(AudioSource audioSource, SoundClass soundClass)
    {
        if (audioSource == null || soundClass == null)
        {
            Debug.LogError(StringTable.GetString886());
            return null;
        }

        if (soundClass.audioClip != null)
        {
            audioSource.clip = soundClass.audioClip;
        }
        if (soundClass.audioMixerGroup != null)
        {
            audioSource.outputAudioMixerGroup = soundClass.audioMixerGroup;
        }

        // Pitch is soundClass.pitch plus a random offset within ±pitchOffsetRange, floored at
        // zero; pitch 1 with range 0.1 gives a value from 0.9 to 1.1.
        float pitchOffset = UnityEngine.Random.Range(-soundClass.pitchOffsetRange, soundClass.pitchOffsetRange);
        pitchOffset += soundClass.pitch;
        if (pitchOffset < 0.0)
        {
            pitchOffset = 0.0f;
        }


        audioSource.pitch = pitchOffset;
        // 2D sounds get a spatial blend of 0 and others 1, so the distance and rolloff settings
        // only shape 3D sounds.
        audioSource.spatialBlend = soundClass.is2D ? 0 : 1;
        audioSource.loop = soundClass.isLoop;
        audioSource.minDistance = soundClass.minDistance;
        audioSource.maxDistance = soundClass.maxDistance;
        audioSource.rolloffMode = soundClass.rolloffMode;

        // A starting value only: AddPriorityAboutAudioSource and ResetAllVolume replace it with
        // the tier-scaled target, directly or by a fade.
        audioSource.volume = soundClass.volume;
        audioSource.time = 0;

        float playTime = audioSource.clip.length;
                
        if (!soundClass.isLoop)
        {
            // Read by DealStopAudioSource against unscaled real time, so Time.timeScale does not
            // change when the entry is released.
            soundClass.destoryTime = Time.realtimeSinceStartup + playTime;
        }

        audioSource = AddPriorityAboutAudioSource(audioSource, soundClass);

        return audioSource;
    }
    
    // 处理音源优先级 或 直接播放
    public AudioSource AddPriorityAboutAudioSource(AudioSource audioSource, SoundClass soundClass)
    {
        if (soundClass == null || audioSource == null)
        {
            GameLog.Warning(StringTable.GetString887());
            return null;
        }

        // 处理渐变参数
        if (audioPriorityDic.ContainsKey(soundClass.priority))
        {
            KeyValuePair<SoundClass, AudioSource> kVP = new KeyValuePair<SoundClass, AudioSource>(soundClass, audioSource);

            // 是有优先级的
            // 设置渐变音量
            int nChangePriorityParam = audioPriorityParams.ContainsKey(kVP.Key.priority) ? audioPriorityParams[kVP.Key.priority] : 0;
            float fChangePriorityValue = GetAudioVolumeByPriority(kVP.Key, priorityScale, nChangePriorityParam);

            if (fadeOutTime > 0)
            {
                fChangePriorityValue -= kVP.Value.volume;
                kVP.Key.FadeVolumeStep = fChangePriorityValue * Time.fixedDeltaTime / fadeOutTime;
                // Catches up with the rest of the tier: fadeTime / fixedDeltaTime is the number of
                // steps already applied since the last ResetAllVolume.
                kVP.Value.volume += kVP.Key.FadeVolumeStep * (fadeTime / Time.fixedDeltaTime);
            }
            else
            {
                kVP.Value.volume = fChangePriorityValue;
                kVP.Key.FadeVolumeStep = 0;
            }

            audioPriorityDic[soundClass.priority].Add(kVP);

            audioSource.Play();
        }
        else
        {
            // 是有优先级的然而dic里面没有 直接加
            List<KeyValuePair<SoundClass, AudioSource>> objList = new List<KeyValuePair<SoundClass, AudioSource>>();
            KeyValuePair<SoundClass, AudioSource> node = new KeyValuePair<SoundClass, AudioSource>(soundClass, audioSource);
            objList.Add(node);
            audioPriorityDic.Add(soundClass.priority, objList);

            _audioPriorityList.Add(soundClass.priority);

            // Sorting keeps lower priority numbers first, which ResetAllVolume relies on when it
            // hands out exponents.
            _audioPriorityList.Sort();
        }

        ResetAllVolume();
        return audioSource;
    }

    /// <summary>
    /// Pauses and removes the first entry holding this exact SoundClass from its tier. The clip
    /// count, the pooled source and the tier list stay as they are, and an emptied tier stays
    /// listed for ResetAllVolume to skip.
    /// </summary>
    public void DeleteAudioData(SoundClass soundClass)
    {
        if (soundClass == null)
        {
            return;
        }

        if (!audioPriorityDic.ContainsKey(soundClass.priority))
        {
            return;
        }

        List<KeyValuePair<SoundClass, AudioSource>> objList = audioPriorityDic[soundClass.priority];

        if (objList.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < objList.Count; i++)
        {
            if (objList[i].Key == soundClass)
            {
                // pause
                objList[i].Value.Pause();
                objList.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Seconds since the last ResetAllVolume; while it is at most fadeOutTime, DealStopAudioSource
    /// keeps applying the fade steps.
    /// </summary>
    float fadeTime = 0f;
    /// <summary>
    /// Gives each tier an exponent in ascending priority order and, for every source, sets a fade
    /// step toward volume × priorityScale^exponent, or sets the volume directly when fadeOutTime is
    /// not positive. It also pauses playing sources whose category is muted and resumes stopped
    /// ones whose category is not. Entries missing a SoundClass, clip or source are dropped.
    /// </summary>
    void ResetAllVolume()
    {
        // Zeroing fadeTime opens a new fade window for the steps computed below.
        fadeTime = 0f;

        if (_audioPriorityList.Count <= 0)
        {
            return;
        }

        int i = 0;
        int nPriorityPow = 0;
        while (i < _audioPriorityList.Count)
        {
            int priority = _audioPriorityList[i];

            var objList = audioPriorityDic[priority];

            // 记录当前CD数
            audioPriorityParams[priority] = nPriorityPow;

            i++;

            if (objList.Count <= 0)
            {
                continue;
            }

            for (int j = objList.Count - 1; j >= 0; j--)
            {
                if (objList[j].Key == null || objList[j].Key.audioClip == null || objList[j].Value == null ||                     objList[j].Value.clip == null)
                {
                    objList.RemoveAt(j);
                    continue;
                }

                float fChangePriorityValue = GetAudioVolumeByPriority(objList[j].Key, this.priorityScale, nPriorityPow);


                if (fadeOutTime > 0)
                {
                    fChangePriorityValue -= objList[j].Value.volume;
                    objList[j].Key.FadeVolumeStep = fChangePriorityValue * Time.fixedDeltaTime / fadeOutTime;
                }
                else
                {
                    objList[j].Value.volume = fChangePriorityValue;
                    objList[j].Key.FadeVolumeStep = 0;
                }

                if (objList[j].Value.isPlaying)
                {
                    if ((objList[j].Key.isBG && pauseMusic) || (!objList[j].Key.isBG && pauseSound))
                    {
                        // record Time
                        objList[j].Key.currentPlayTime = objList[j].Value.time;

                        objList[j].Value.Pause();
                    }
                    continue;
                }
                else
                {
                    if (objList[j].Key.isBG && !pauseMusic || !objList[j].Key.isBG && !pauseSound)
                    {
                        // A saved time at or past the clip's end leaves nothing to play, so the
                        // clip restarts from 0.
                        if (objList[j].Key.currentPlayTime >= objList[j].Key.audioClip.length)
                        {
                            objList[j].Value.time = 0f;
                        }
                        else
                        {
                            objList[j].Value.time = objList[j].Key.currentPlayTime;
                        }

                        if (!objList[j].Value.isPlaying)
                        {
                            // Sources on inactive GameObjects are not started.
                            if (objList[j].Value && objList[j].Value.gameObject && objList[j].Value.gameObject.activeInHierarchy)
                            {
                                objList[j].Value.Play();
                            }
                        }
                    }
                }
            }

            // After tier 1 the exponent grows by 3 when tier 2 is present, otherwise by 7; after
            // tier 2 by 4; after any other tier by 1. For tiers [1, 2, 5] the exponents are 0, 3
            // and 7, so with priorityScale 0.5 the scales are 1, 1/8 and 1/128.
            if (priority == 1)
            {
                if (_audioPriorityList.Contains(2))
                {
                    nPriorityPow = nPriorityPow + 3;
                }
                else
                {
                    nPriorityPow = nPriorityPow + 7;
                }
            }
            else if (priority == 2)
            {
                nPriorityPow = nPriorityPow + 4;
            }
            else
            {
                nPriorityPow++;
            }
        }
    }

    void OnDestroy()
    {
        audioPriorityDic.Clear();
        audioPriorityParams.Clear();

        _audioPriorityList.Clear();

        _audioPriorityDelList.Clear();
    }

    /// <summary>
    /// Non-music sounds take volume plus a random offset within ±volumeOffsetRange, floored at
    /// zero, times fPriorityScale^nPriority. Music skips the offset and uses one less in the
    /// exponent, so music at exponent 0 gets volume / fPriorityScale, e.g. 0.8 / 0.5 = 1.6.
    /// </summary>
    private float GetAudioVolumeByPriority(SoundClass cSoundParam, float fPriorityScale, int nPriority)
    {
        float fRetValue = 0.0f;
        if (!cSoundParam.isBG)
        {
            float volumeOffset = UnityEngine.Random.Range(-cSoundParam.volumeOffsetRange, cSoundParam.volumeOffsetRange);
            volumeOffset += cSoundParam.volume;

            if (volumeOffset < 0.0f)
            {
                volumeOffset = 0.0f;
            }

            fRetValue = volumeOffset * Mathf.Pow(fPriorityScale, nPriority);
        }
        else
        {
            // bg音乐不用temp
            fRetValue = cSoundParam.volume * Mathf.Pow(fPriorityScale, (nPriority - 1));
        }
        return fRetValue;
    }

    /// <summary>
    /// x is fixed at 0, y is the given y times distanceScale plus heigh, and z is copied; y 10
    /// gives 0.3 × 10 + 2 = 5.
    /// </summary>
    public void SetPosition(Vector3 zPosition)
    {
        tr.localPosition = new Vector3(0, zPosition.y * distanceScale + heigh, zPosition.z);
    }
}
