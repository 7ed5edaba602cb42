/*
 * Plays the Custom event through PlaySoundEvent but replaces the clip name of the first loaded
 * sound with a name given at call time.
 */
using System ;
using SLua ;
using Callbacks ;

	[CustomLuaClass]
	public class PlayCustomAudio : PlaySoundEvent
	{
		protected override void Start()
		{
			base.Start();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		public void PlayCustomWithAudio(string audioName)
		{
			// The name is stored before PlaySound because, when the AudioData must load first,
			// Play reads it later from the load callback.
			this.customAudioName = audioName;
			base.PlaySound(SoundEventType.Custom);
		}

		protected override void Play(AudioData audioData)
		{
			if (AudioManager.Instance == null)
			{
				return;
			}

			var soundList = audioData.GetSoundList();
			if (soundList.Count <= 0)
			{
				return;
			}
			SoundClass soundClass = soundList[0];
			soundClass.clipName = this.customAudioName;
			base.PlaySound(soundClass, new ReleaseCallback(this.ReleaseAudioSource), new ClipLengthCallback(base.GetAudioClipLength));
		}

		private string customAudioName = string.Empty;
	}
