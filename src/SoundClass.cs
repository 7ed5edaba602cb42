/*
 * Serializable containers for audio settings: AudioData assets hold a play order and a SoundClass
 * list, and MusicBGAudioData assets hold background entries per scene.
 */
using System ;
using System . Collections ;
using System . Collections . Generic ;
using System . IO ;
using UnityEngine ;
using UnityEngine . Events ;
using UnityEngine . Serialization ;
using Game . Core ;

[Serializable]
	public class AudioData : ScriptableObject
	{
		public PlayType playType = PlayType.Sequence;
		public List<SoundClass> soundClassList = new List<SoundClass>();
		/// <summary>
		/// Returns the stored list itself, so edits made by callers change the asset's entries.
		/// </summary>
		public List<SoundClass> GetSoundList()
		{
			return this.soundClassList;
		}
	}
    
    [Serializable]
	public class SceneBGAudioData
	{
		public int priority = 1;
		public string sceneName = string.Empty;
		public string audioDataName = string.Empty;
		public string audioDataPath = string.Empty;

		/// <summary>
		/// Copies the four fields into a new object; a null argument throws NullReferenceException.
		/// </summary>
		public static SceneBGAudioData Clone(SceneBGAudioData temp)
		{
			return new SceneBGAudioData
			{
				priority = temp.priority,
				sceneName = temp.sceneName,
				audioDataName = temp.audioDataName,
				audioDataPath = temp.audioDataPath
			};
		}
	}

	[Serializable]
	public class MusicBGAudioData : ScriptableObject
	{
		public List<SceneBGAudioData> sceneBGAudioDataList = new List<SceneBGAudioData>();

		public List<SceneBGAudioData> GetScenBGAudioDataList()
		{
			return this.sceneBGAudioDataList;
		}
	}
