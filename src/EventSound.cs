/*
 * Plays a sound by finding the first SoundClass in soundClassList whose eventType matches the
 * fired event and passing it to AudioBase's playback path. PlayCustom reuses the Custom entry with
 * a different clip file.
 */
using System ;
using System . Collections . Generic ;
using System . IO ;
using UnityEngine ;
using UnityEngine . Events ;
using UnityEngine . EventSystems ;
using SLua ;
using Callbacks ;



	[CustomLuaClass]
	[RequireComponent(typeof(AudioSource))]
	public class EventSound : AudioBase
	{
		/// <summary>
		/// Rewrites the Custom entry in place and keeps its directory: clipPath
		/// "Audio/UI/click.wav" with clipName "beep.ogg" gives "Audio/UI/beep.ogg" and clipName
		/// "beep", and later Custom plays keep that clip.
		/// </summary>
		public void PlayCustom(string clipName)
		{
			if (AudioManager.Instance == null)
			{
				return;
			}
			SoundClass soundClass = this.IsSelectEventType(SoundEventType.Custom);
			if (soundClass == null)
			{
				return;
			}
			string directoryName = Path.GetDirectoryName(soundClass.clipPath);
			soundClass.clipPath = string.Format("{0}/{1}", directoryName, clipName);
			soundClass.clipName = Path.GetFileNameWithoutExtension(clipName);
			base.PlaySound(soundClass, new ReleaseCallback(this.ReleaseAudioSource), new ClipLengthCallback(base.GetAudioClipLength));
		}

		protected override void PlaySound(SoundEventType eventType)
		{
			if (AudioManager.Instance == null)
			{
				return;
			}
			SoundClass soundClass = this.IsSelectEventType(eventType);
			if (soundClass == null)
			{
				return;
			}
			base.PlaySound(soundClass, new ReleaseCallback(this.ReleaseAudioSource), new ClipLengthCallback(base.GetAudioClipLength));
		}

		/// <summary>
		/// An empty list or no match returns null, so nothing plays.
		/// </summary>
		public override SoundClass IsSelectEventType(SoundEventType _eventType)
		{
			SoundClass result = null;
			if (this.soundClassList.Count <= 0)
			{
				return result;
			}
			for (int i = 0; i < this.soundClassList.Count; i++)
			{
				if (this.soundClassList[i].eventType == _eventType)
				{
					result = this.soundClassList[i];
					break;
				}
			}
			return result;
		}

		public List<SoundClass> soundClassList = new List<SoundClass>();
	}
