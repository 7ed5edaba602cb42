/*
 * Sends a chosen SoundClass to AudioManager and, for sounds flagged isEffectBG, adjusts the
 * background music through BGMusicManager.
 */
using System . Collections ;
using UnityEngine ;
using Callbacks ;

namespace Game.Core
{
	public static class AudioPlayback
	{
		public static void PlayClip(SoundClass self, ReleaseCallback ReleaseSoundClassEvent, ClipLengthCallback LengthCallBack, int instanceID, AudioSource audioSource)
		{
			if ( AudioManager . Instance == null )
			{
				Debug . LogWarning (( "场景中不存在AudioManager,无法播放背景音乐" ));
				return;
			}
			if ( self == null )
			{
				Debug . LogWarning (( "没有SoundClass" ));
				return;
			}
			self . ReleaseSoundClassEvent = ReleaseSoundClassEvent;
			// 2D sounds pass no AudioSource and use the caller's instance ID; other sounds play on
			// the caller's AudioSource with -1 as the ID.
			if ( self . is2D )
			{
				AudioManager.Instance.PlaySound(self, null, LengthCallBack, instanceID);
			}
			else
			{
				AudioManager.Instance.PlaySound(self, audioSource, LengthCallBack, -1);
			}
			if(self.isEffectBG && BGMusicManager.Instance != null)
			{
				// Any stopType other than the enum's default value stops the music; the default
				// instead applies bgVolume and bgPitch.
				if (self.stopType != default(SoundStopMode))
				{
					BGMusicManager.Instance.Stop();
				}
				else
				{
					BGMusicManager.Instance.ChangeVolume(self.bgVolume);
					BGMusicManager.Instance.ChangePitch(self.bgPitch);
				}
			}
		}
	}
}
