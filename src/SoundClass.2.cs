/*
 * Serializable data model for one sound, holding clip source, mixing, 3D falloff, playback state
 * and release options. SoundClassGroup bundles several of these under one event type and play
 * mode. Clone produces a field-by-field copy that other code can modify, and ReleaseCallBack lets
 * an owner be notified when the sound is released.
 */
using Callbacks;
using Game.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>声音数据模型</summary>
[Serializable]
public class SoundClass
{
	/// <summary>声音资源的名称</summary>
	public string clipName = "MyAudioSource";
	/// <summary>声音资源</summary>
	public AudioClip audioClip;
	/// <summary>声音来源</summary>
	public ClipFrom clipFrom = ClipFrom.LoadClip;
	/// <summary>声音资源的相对路径</summary>
    public string clipPath;
    /// <summary>播放声音的类型</summary>
    public SoundEventType eventType;
    /// <summary>声音大小</summary>
    public float volume = 1f;
    /// <summary>声音随机变化值</summary>
    public float volumeOffsetRange = 0f;
	/// <summary>声音播放音阶</summary>
	public float pitch = 1f;
	/// <summary>音阶的浮动值</summary>
	public float pitchOffsetRange = 0f;
	/// <summary>声音分组</summary>
	public AudioMixerGroup audioMixerGroup;
	/// <summary>声音是否是背景声</summary>
	public bool isBG;
	/// <summary>是否是2D声音</summary>
	public bool is2D;
	/// <summary>是否是循环声音</summary>
	public bool isLoop;
    /// <summary>重复出现的声音数量</summary>
    public int maxSimultaneously = 5;
    /// <summary>优先级</summary>
    public int priority = 1;
    /// <summary>有效范围</summary>
    public int minDistance = 1;
    /// <summary>衰减范围</summary>
    public int maxDistance = 50;
    /// <summary>声音随着距离的衰减</summary>
    public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;

	/// <summary>
	/// Copied by Clone, but nothing in this class reads it.
	/// </summary>
	public float bgVolume = 1;
	public float bgPitch = 1;
	/// <summary>声道播放到当前位置</summary>
	public float currentPlayTime = 0f;
    /// <summary>是否是作用于其它声音的背景声音</summary>
    public bool isEffectBG = false;
    /// <summary>停止方式</summary>
    public SoundStopMode stopType;
    /// <summary>声音长度</summary>
    public float audioLength = 0f;
    /// <summary>指定时间后销毁声道</summary>
    public float destoryTime = 0f;
	/// <summary>淡入淡出的速率</summary>
	private float fadeVolumeStep = 0f;
	/// <summary>
	/// Copied by Clone, but nothing in this class reads it.
	/// </summary>
	public bool autoRelease = false;
	public bool releaseWithTargetDestroy = false;

	/// <summary>
	/// Wraps the private fade step so it can be set from outside; Clone copies the backing field
	/// directly.
	/// </summary>
	public float FadeVolumeStep
	{
		get
		{
			return fadeVolumeStep;
		}
		set
		{
			fadeVolumeStep = value;
		}
	}

	/// <summary>
	/// Not copied by Clone, so a cloned sound starts with no release subscriber.
	/// </summary>
	public ReleaseCallback ReleaseSoundClassEvent;
	public void ReleaseCallBack()
	{
		if (ReleaseSoundClassEvent != null)
		{
			// Passes this instance to the handler; with no subscriber, the call does nothing.
			ReleaseSoundClassEvent(this);
		}
	}



	public static SoundClass Clone(SoundClass _soundClass)
	{
		// A shallow copy: audioClip and audioMixerGroup still refer to the same objects, and
		// passing null throws a NullReferenceException.
		return new SoundClass()
		{
			eventType = _soundClass.eventType,
			clipFrom = _soundClass.clipFrom,
			audioClip = _soundClass.audioClip,
			clipName = _soundClass.clipName,
			clipPath = _soundClass.clipPath,
			volume = _soundClass.volume,
			volumeOffsetRange = _soundClass.volumeOffsetRange,
			pitch = _soundClass.pitch,
			pitchOffsetRange = _soundClass.pitchOffsetRange,
			audioMixerGroup = _soundClass.audioMixerGroup,
			isBG = _soundClass.isBG,
			is2D = _soundClass.is2D,
			isLoop = _soundClass.isLoop,
			maxSimultaneously = _soundClass.maxSimultaneously,
			priority = _soundClass.priority,
			minDistance = _soundClass.minDistance,
			maxDistance = _soundClass.maxDistance,
			rolloffMode = _soundClass.rolloffMode,
			currentPlayTime = _soundClass.currentPlayTime,
			isEffectBG = _soundClass.isEffectBG,
			stopType = _soundClass.stopType,
			bgVolume = _soundClass.bgVolume,
			bgPitch = _soundClass.bgPitch,
			audioLength = _soundClass.audioLength,
			destoryTime = _soundClass.destoryTime,
			fadeVolumeStep = _soundClass.fadeVolumeStep,
			autoRelease = _soundClass.autoRelease,
			releaseWithTargetDestroy=_soundClass.releaseWithTargetDestroy
		};
	}
}


/// <summary>声音事件组</summary>
[Serializable]
public class SoundClassGroup
{
    /// <summary>事件类型</summary>
    public SoundEventType eventType = SoundEventType.None;
    /// <summary>声纹播放方式</summary>
    public PlayType playType = PlayType.List;

    /// <summary>播放声音的索引</summary>
    public int playIndex = 0;
    /// <summary>
    /// Starts empty rather than null, so callers can add sounds without creating the list first.
    /// </summary>
    public List<SoundClass> SoundClassList = new List<SoundClass>();
}
