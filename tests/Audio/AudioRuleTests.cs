/*
 * Exercises audio rules through the game's own playback path: how ClipCounter keys and bounds its
 * counts, what a scene load clears, what happens to sounds whose clip is missing, and how
 * priorities set volumes. The first test starts with ClearAll because ClipCounter is read through
 * static calls. Each test builds the world with AvWorld.Start and AvWorld.Mixer before calling
 * AudioPlayback.PlayClip. It then runs frames through PlayerLoop and checks the AudioSource
 * children of AudioSourceManager.Instance, which it finds by the id passed to PlayClip as their
 * name.
 */
using Callbacks;
using Game.Core;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class AudioRuleTests
{
    [Fact]
    public void ClipCountsArePerNormalisedNameAndStopAtZero()
    {
        ClipCounter.ClearAll();
        ClipCounter.Increment("Sfx\\Boom");
        // A backslash against a slash and a change of case only respell one name, so both
        // increments land on a single count, read back here under a third spelling.
        ClipCounter.Increment("sfx/boom");
        Assert.Equal(2, ClipCounter.GetCount("SFX/BOOM"));
        ClipCounter.Decrement("sfx/boom");
        Assert.Equal(1, ClipCounter.GetCount("sfx/boom"));
        // Two decrements from 1: the second would go below zero and is held at 0, so the increment
        // after it gives 1 rather than 0.
        ClipCounter.Decrement("sfx/boom");
        ClipCounter.Decrement("sfx/boom");
        ClipCounter.Increment("sfx/boom");
        Assert.Equal(1, ClipCounter.GetCount("sfx/boom"));

        // A scene load clears the counts and drops the pooled sources.
        AvWorld.Start();
        AudioManager mixer = AvWorld.Mixer();
        AudioPlayback.PlayClip(new SoundClass { clipFrom = ClipFrom.Clip, audioClip = AvWorld.Clip("boom", 5f), clipName = "sfx/boom", is2D = true }, null, null, 7, null);
        // The 1 left from the steps above, plus this play, gives 2.
        Assert.Equal(2, ClipCounter.GetCount("sfx/boom"));
        mixer.OnStartLoadScene();
        PlayerLoop.RunFrame();
        Assert.Equal(0, ClipCounter.GetCount("sfx/boom"));
        // The pooled source was a child named after id 7, and the frame after OnStartLoadScene
        // removes it.
        Assert.Null(AudioSourceManager.Instance.transform.Find("7"));
    }

    [Fact]
    public void SoundWithoutItsClipPlaysNothing()
    {
        AvWorld.Start();
        AvWorld.Mixer();
        int calls = 0;
        ReleaseCallback release = s => calls++;
        ClipLengthCallback length = (s, l) => calls++;

        // No bundle holds the clip: the load never answers.
        AudioPlayback.PlayClip(new SoundClass { clipName = "ghost", clipPath = "sfx/ghost.wav", is2D = true }, release, length, 1, null);
        // A sound meant to carry its own clip, without one.
        AudioPlayback.PlayClip(new SoundClass { clipFrom = ClipFrom.Clip, clipName = "void", is2D = true }, release, length, 2, null);
        PlayerLoop.Run(5);
        foreach (int id in new[] { 1, 2 })
        {
            // Each id still gets its named child source; only the clip and playback stay empty.
            AudioSource source = AudioSourceManager.Instance.transform.Find(id.ToString()).GetComponent<AudioSource>();
            Assert.Null(source.clip);
            Assert.False(source.isPlaying);
        }
        Assert.Equal(0, ClipCounter.GetCount("ghost") + ClipCounter.GetCount("void"));
        // Neither the release callback nor the length callback may fire for a sound that never got
        // a clip.
        Assert.Equal(0, calls);
    }

    [Fact]
    public void FadeStopsAtItsTargetAndZeroFadeTimeAppliesAtOnce()
    {
        AvWorld.Start();
        AudioManager mixer = AvWorld.Mixer();
        // The priority doubles as the play id, so each layer's source is found under that number.
        AudioSource Play(int priority)
        {
            SoundClass sound = AvWorld.Sound(SoundEventType.Custom, AvWorld.Clip("layer" + priority, 30f));
            sound.is2D = true;
            sound.priority = priority;
            AudioPlayback.PlayClip(sound, null, null, priority, null);
            return AudioSourceManager.Instance.transform.Find(priority.ToString()).GetComponent<AudioSource>();
        }
        AudioSource lead = Play(1), pad = Play(2);
        // Priority 2 beside 1 fades to 0.5^3 over fadeOutTime (1 s) and stays there.
        PlayerLoop.Run(70);
        Assert.Equal(0.125f, pad.volume, 0.01f);
        // Two hundred more frames must leave the volume at its target, not push it lower.
        PlayerLoop.Run(200);
        Assert.Equal(0.125f, pad.volume, 0.01f);

        // Without a fade time, priority 3 gets 0.5^(3 + 4) at once.
        mixer.fadeOutTime = 0;
        AudioSource hit = Play(3);
        // 0.5^7 = 0.0078125, expected with no frame run in between; the lead at priority 1 keeps
        // full volume.
        Assert.Equal(Mathf.Pow(0.5f, 7), hit.volume, 0.0001f);
        Assert.Equal(1f, lead.volume, 0.0001f);
    }
}
