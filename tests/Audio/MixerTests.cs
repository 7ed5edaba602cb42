using System.Collections.Generic;
using Game.Core;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class MixerTests
{
    static AudioSource Pooled(int id)
    {
        return AudioSourceManager.Instance.transform.Find(id.ToString()).GetComponent<AudioSource>();
    }

    [Fact]
    public void MixerLoadsCapsWeighsPausesAndRecyclesSources()
    {
        AvWorld.Start();
        AvWorld.Mixer();
        AvWorld.Put(S.GetString709() + "shot", EffectManager.GetFireEffects().PathPrefix + S.GetString847() + ".wav", AvWorld.Wav(1f));
        int released = 0;
        SoundClass shot = new SoundClass { clipName = "shot", clipPath = "sfx/shot.wav", is2D = true, maxSimultaneously = 2 };

        // The clip comes from its bundle; the third copy is over the cap and is released unplayed.
        AudioPlayback.PlayClip(shot, s => released++, null, 1, null);
        PlayerLoop.Run(3);
        AudioPlayback.PlayClip(shot, s => released++, null, 2, null);
        AudioPlayback.PlayClip(shot, s => released++, null, 3, null);
        Assert.True(Pooled(1).isPlaying && Pooled(2).isPlaying);
        Assert.Equal(1f, Pooled(1).clip.length, 3);
        Assert.False(Pooled(3).isPlaying);
        Assert.Equal(2, ClipCounter.GetCount("shot"));
        Assert.Equal(1, released);

        // A priority-2 sound fades to volume * 0.5^3 beside priority 1, and back up once it is alone.
        SoundClass hum = AvWorld.Sound(SoundEventType.Custom, AvWorld.Clip("hum", 10f));
        hum.is2D = true;
        hum.priority = 2;
        AudioPlayback.PlayClip(hum, null, null, 4, null);
        PlayerLoop.Run(55);
        Assert.Equal(0.125f, Pooled(4).volume, 1);
        PlayerLoop.Run(70);
        Assert.Equal(0, ClipCounter.GetCount("shot"));
        Assert.Equal(3, released);
        Assert.Equal(1f, Pooled(4).volume, 1);

        // The music pause flag is kept for the account; the paused track stays listed and goes
        // on from where it stopped.
        PlayerPrefs.SetString(S.GetAccountKey(), "ann");
        AudioSource radio = new GameObject("Radio").AddComponent<AudioSource>();
        SoundClass theme = AvWorld.Sound(SoundEventType.Custom, AvWorld.Clip("theme", 30f));
        theme.isBG = true;
        AudioPlayback.PlayClip(theme, null, null, -1, radio);
        PlayerLoop.Run(10);
        GameSettings.Instance.SetPauseMusic(true);
        Assert.Equal(1, PlayerPrefs.GetInt(GameSettings.Instance.GetMusicKey()));
        float at = radio.time;
        PlayerLoop.Run(30);
        Assert.False(radio.isPlaying);
        GameSettings.Instance.SetPauseMusic(false);
        Assert.True(radio.isPlaying);
        Assert.Equal(at, radio.time, 3);

        // The sound pause flag drops the playing sounds but a looping one, which goes on once the
        // flag is lifted, and lets none start until then.
        SoundClass engine = AvWorld.Sound(SoundEventType.Custom, AvWorld.Clip("engine", 10f));
        engine.is2D = true;
        engine.isLoop = true;
        AudioPlayback.PlayClip(engine, null, null, 6, null);
        GameSettings.Instance.SetPauseSound(true);
        PlayerLoop.Run(1);
        Assert.False(Pooled(4).isPlaying);
        Assert.False(Pooled(6).isPlaying);
        AudioPlayback.PlayClip(hum, null, null, 5, null);
        Assert.Null(AudioSourceManager.Instance.transform.Find("5"));
        GameSettings.Instance.SetPauseSound(false);
        Assert.True(Pooled(6).isPlaying);
        AudioPlayback.PlayClip(hum, null, null, 5, null);
        Assert.True(Pooled(5).isPlaying);

        // Every 5 s the stopped sources go back to the pool, and a new caller gets one of them.
        int children = AudioSourceManager.Instance.transform.childCount;
        PlayerLoop.Run(200);
        List<AudioSource> idle = new List<AudioSource>();
        foreach (Transform child in AudioSourceManager.Instance.transform)
        {
            if (child.name == S.GetString892()) { idle.Add(child.GetComponent<AudioSource>()); }
        }
        Assert.Equal(4, idle.Count);
        AudioPlayback.PlayClip(shot, null, null, 9, null);
        Assert.Contains(Pooled(9), idle);
        Assert.True(Pooled(9).isPlaying);
        Assert.Equal(children, AudioSourceManager.Instance.transform.childCount);
    }
}
