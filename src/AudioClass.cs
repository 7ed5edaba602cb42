/*
 * Serializable entry linking a sound event type to an audio prefab name and path.
 */
using System ;
using System . Collections . Generic ;
using System . IO ;
using UnityEngine ;



	[Serializable]
	public class AudioClass
	{
		public SoundEventType eventType = SoundEventType.None;

		public string audioPrefabName = string.Empty;

		public string audioPath = string.Empty;
	}
