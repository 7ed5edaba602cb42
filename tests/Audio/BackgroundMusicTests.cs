/*
 * Checks scene background music from start to finish. A helper sets up a music list in the spark
 * cache that points a scene name at a track set. The mixer is then walked through a load of that
 * scene. The background source plays the set's clips in list order, and sounds marked as affecting
 * music either duck it or stop it.
 */
using Game.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BackgroundMusicTests
{
    /// <summary>The music list and the scene's track set, as the spark cache hands them out.</summary>
    static AudioData SceneTracks(string scene, PlayType playType, params AudioClip[] clips)
    {
        // Registers an empty asset under the music list name and loads it back. It then adds one
        // entry that points the scene at the track set named "tracks" with priority 1, and
        // registers and loads that set at the full path below.
        PrefabCache spark = EffectManager.GetSparkEffects();
        AvWorld.PutAsset(spark, "MusicBGAudioData", ".asset", new byte[0]);
        MusicBGAudioData music = AvWorld.Load<MusicBGAudioData>(spark, "MusicBGAudioData");
        music.sceneBGAudioDataList.Add(new SceneBGAudioData { sceneName = scene, audioDataName = "tracks", priority = 1 });
        string path = "Assets/ArtReference/GameWorkbench/AudioData/tracks.asset";
        AvWorld.PutAsset(spark, path, string.Empty, new byte[0]);
        AudioData tracks = AvWorld.Load<AudioData>(spark, path);
        tracks.playType = playType;
        foreach (AudioClip clip in clips)
        {
            tracks.soundClassList.Add(AvWorld.Sound(SoundEventType.None, clip));
        }
        return tracks;
    }

    [Fact]
    public void SceneTracksPlayInOrderChainAndAreDuckedOrStoppedBySounds()
    {
        AvWorld.Start();
        AudioClip first = AvWorld.Clip("first", 1f), second = AvWorld.Clip("second", 2f);
        SceneTracks("Town", PlayType.List, first, second);
        AudioManager mixer = AvWorld.Mixer();
        PlayerLoop.RunFrame();
        // The scene load is bracketed by the mixer's start and finish calls. Right after the
        // finish call, the background source already holds the first clip and is playing.
        mixer.OnStartLoadScene();
        SceneManager.LoadScene("Town");
        mixer.OnFinishLoadScene();
        AudioSource music = AudioSourceManager.Instance.GetBGMusicAudioSource();
        Assert.Same(first, music.clip);
        Assert.True(music.isPlaying);

        // When the first track's length has passed, the next one in the list follows.
        PlayerLoop.Run(65);
        Assert.Same(second, music.clip);
        Assert.True(music.isPlaying);
        // The first clip's count is back to 0 once the list has moved on to the second track.
        Assert.Equal(0, ClipCounter.GetCount("first"));

        // A sound that affects the music ducks it to its bgVolume, or stops it.
        float volume = music.volume;
        SoundClass duck = AvWorld.Sound(SoundEventType.Custom, AvWorld.Clip("horn", 1f));
        duck.is2D = true;
        duck.isEffectBG = true;
        duck.bgVolume = 0.5f;
        AudioPlayback.PlayClip(duck, null, null, 1, null);
        // With a music volume of 0.8 and a bgVolume of 0.5, the source should sit at 0.4, compared
        // to three decimals.
        Assert.Equal(volume * 0.5f, music.volume, 3);
        SoundClass halt = AvWorld.Sound(SoundEventType.Custom, AvWorld.Clip("alarm", 1f));
        halt.is2D = true;
        halt.isEffectBG = true;
        halt.stopType = SoundStopMode.Stop;
        AudioPlayback.PlayClip(halt, null, null, 2, null);
        Assert.False(music.isPlaying);
    }
}
