using System.IO;
using Game.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using S = Localization.StringTable;

public class SoundEventTests
{
    [Fact]
    public void EventComponentsPlayTheirSoundsThroughTheMixer()
    {
        AvWorld.Start();
        AvWorld.Mixer();

        // EventSound: a click plays on the object's own source, a 2D pointer-enter on a pooled one.
        GameObject button = new GameObject("Button");
        button.AddComponent<Button>();
        EventSound sound = button.AddComponent<EventSound>();
        AudioClip click = AvWorld.Clip("click", 1f), hover = AvWorld.Clip("hover", 1f);
        sound.soundClassList.Add(AvWorld.Sound(SoundEventType.OnButtonClick, click));
        SoundClass hoverSound = AvWorld.Sound(SoundEventType.OnPointerEnter, hover);
        hoverSound.is2D = true;
        sound.soundClassList.Add(hoverSound);
        button.GetComponent<Button>().onClick.Invoke();
        AudioSource own = button.GetComponent<AudioSource>();
        Assert.Same(click, own.clip);
        Assert.True(own.isPlaying);
        sound.OnPointerEnter(new PointerEventData(null));
        AudioSource pooled = AudioSourceManager.Instance.transform.Find(button.GetInstanceID().ToString()).GetComponent<AudioSource>();
        Assert.Same(hover, pooled.clip);
        Assert.True(pooled.isPlaying);

        // EventSoundMultiple in sequence: each drag plays the next sound of the group.
        EventSoundMultiple multi = new GameObject("Card").AddComponent<EventSoundMultiple>();
        SoundClassGroup group = new SoundClassGroup { eventType = SoundEventType.OnBeginDrag, playType = PlayType.Sequence };
        group.SoundClassList.Add(AvWorld.Sound(SoundEventType.OnBeginDrag, AvWorld.Clip("a", 1f)));
        group.SoundClassList.Add(AvWorld.Sound(SoundEventType.OnBeginDrag, AvWorld.Clip("b", 1f)));
        multi.soundClassGroupList.Add(group);
        multi.OnBeginDrag(null);
        Assert.Equal("a", multi.GetComponent<AudioSource>().clip.name);
        multi.OnBeginDrag(null);
        Assert.Equal("b", multi.GetComponent<AudioSource>().clip.name);

        // PlayCustomAudio and PlaySoundEvent load their AudioData through the spark cache. Its
        // path is a format marker, so every audio name reads the same asset.
        string dataPath = string.Format(S.GetString900(), "ui");
        AvWorld.PutAsset(EffectManager.GetSparkEffects(), dataPath, ".asset", new byte[0]);
        AudioData data = AvWorld.Load<AudioData>(EffectManager.GetSparkEffects(), dataPath);
        data.soundClassList.Add(new SoundClass { eventType = SoundEventType.Custom });
        AudioClip chime = AvWorld.Clip("chime", 1f);
        data.soundClassList.Add(AvWorld.Sound(SoundEventType.Custom, chime));

        // The run-time clip name picks the clip's bundle.
        AvWorld.Put(S.GetString709() + "voice_7", EffectManager.GetFireEffects().PathPrefix + S.GetString847() + ".wav", AvWorld.Wav(0.5f));
        GameObject speaker = new GameObject("Speaker");
        speaker.AddComponent<AudioSource>();
        PlayCustomAudio custom = speaker.AddComponent<PlayCustomAudio>();
        custom.audioClassList.Add(new AudioClass { eventType = SoundEventType.Custom, audioPrefabName = "voice" });
        custom.PlayCustomWithAudio("voice_7");
        PlayerLoop.Run(3);
        AudioSource speakerSource = speaker.GetComponent<AudioSource>();
        Assert.Equal(0.5f, speakerSource.clip.length, 3);
        Assert.True(speakerSource.isPlaying);

        // PlaySoundEvent keeps the set it loaded: with the cache emptied and the bundle gone, the
        // next play still comes, the next sound in sequence.
        GameObject panel = new GameObject("Panel");
        panel.AddComponent<AudioSource>();
        PlaySoundEvent events = panel.AddComponent<PlaySoundEvent>();
        events.audioClassList.Add(new AudioClass { eventType = SoundEventType.Custom, audioPrefabName = "ui" });
        events.PlayCustom();
        Assert.Same(speakerSource.clip, panel.GetComponent<AudioSource>().clip);
        EffectManager.GetSparkEffects().Clear();
        EffectManager.GetSparkEffects().EndBypass();
        Directory.Delete(AvWorld.Folder(EffectManager.GetSparkEffects().PathPrefix + dataPath), true);
        events.PlayCustom();
        Assert.Same(chime, panel.GetComponent<AudioSource>().clip);
        Assert.True(panel.GetComponent<AudioSource>().isPlaying);
    }
}
