/*
 * Plays sounds from SoundClass lists held in AudioData assets that load on demand. PlaySound maps
 * the event type to an AudioClass, loads that AudioData by prefab name the first time and caches
 * it per event type. Play then picks an entry by the asset's playType and hands it to AudioBase's
 * playback path. PlayCustomAudio overrides Play to change the picked clip.
 */
using System ;
using System . Collections . Generic ;
using UnityEngine ;
using SLua ;
using Game . Core ;
using Callbacks ;
using Localization ;



[CustomLuaClass]
public class PlaySoundEvent : AudioBase
	{
		protected override void Start()
		{
			base.Start();
		}

		protected override void OnDestroy()
		{
			// The OnDestroy sound is requested before the cache is cleared.
			base.OnDestroy();
			this.audioDataDic.Clear();
		}

		public void PlayCustom()
		{
			this.PlaySound(SoundEventType.Custom);
		}

		protected override void PlaySound(SoundEventType eventType)
		{
			if (AudioManager.Instance == null)
			{
				return;
			}
			AudioClass audioClass = this.IsSelectEventTypeAudio(eventType);
			if (audioClass == null)
			{
				return;
			}
			
			// Events with a cached AudioData play at once; other events start an asset load whose
			// callback plays and caches the data, so a repeat before the load finishes starts
			// another load.
			if(this.audioDataDic.TryGetValue(eventType,out var val))
            {
				this.Play(val);
			}
			else
            {
				string assetBundlePath = string.Format(StringTable.GetString900(), audioClass.audioPrefabName);
				// The parameter array carries the prefab name and the event type to
				// OnCreateAudioData, which reads the event type at index 1.
				EffectManager.GetSparkEffects().LoadAsset<AudioData>(assetBundlePath, new AssetLoadCallback(this.OnCreateAudioData), null, new object[] { audioClass.audioPrefabName, eventType });
            }
		}

		public void OnCreateAudioData(UnityEngine.Object assetData, object paramObjs)
		{
			if (assetData == null)
			{
				Debug.LogError("资源获得失败无法生成" + base.gameObject.name);
				return;
			}
			object[] array = (object[])paramObjs;
			SoundEventType eventType = (SoundEventType)((int)array[1]);
			AudioData audioData = (AudioData)assetData;
			this.Play(audioData);
			this.audioDataDic[eventType] = audioData;
		}

		protected virtual void Play(AudioData audioData)
		{
			if (AudioManager.Instance == null)
			{
				Debug.LogWarning("场景中不存在AudioManager,无法播放背景音乐");
				return;
			}
			
			if(audioData == null)
            {
				Debug.LogError("没有SoundClassData" + base.gameObject.name);
                return ;
			}

			var soundList = audioData.GetSoundList();
			if (soundList.Count <= 0)
            {
				Debug.LogWarning("soundClassList里没有audio" + base.gameObject.name);
				return;
			}
			SoundClass soundClass = null;
					
			// playIndex is one counter for the whole component, so Sequence plays of different
			// events move the same position forward; with 2 entries the picks are 0, 1, 0.
			if (audioData.playType == PlayType.Sequence)
			{
				this.index = this.playIndex % soundList.Count;
				this.playIndex++;
			}
			else
			{
				this.index = UnityEngine.Random.Range(0, soundList.Count);
			}
			soundClass = soundList[this.index];
			
			if (soundClass == null)
			{
				Debug.LogError("没有SoundClass" + base.gameObject.name);
				return;
			}
			base.PlaySound(soundClass, new ReleaseCallback(this.ReleaseAudioSource), new ClipLengthCallback(base.GetAudioClipLength));
		}

		private AudioClass IsSelectEventTypeAudio(SoundEventType _eventType)
		{
			AudioClass result = null;
			for (int i = 0; i < this.audioClassList.Count; i++)
			{
				if (this.audioClassList[i].eventType == _eventType)
				{
					result = this.audioClassList[i];
					break;
				}
			}
			return result;
		}

		private int index;

		private int playIndex;

		public List<AudioClass> audioClassList = new List<AudioClass>();

		private Dictionary<SoundEventType, AudioData> audioDataDic = new Dictionary<SoundEventType, AudioData>();

	}
