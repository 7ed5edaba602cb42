/*
 * Drives three sound components from Lua. Each component is pushed into the Lua state as a global,
 * and one chunk calls all their play methods. The asserts check the clip each source ends up
 * playing. The Lua-side pause-sound property is then set and cleared, and the component's source
 * stops and resumes with it.
 */
using System;
using System.Reflection;
using App;
using Game.Core;
using LuaInterface;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class SoundLuaTests
{
    [Fact]
    public void LuaPlaysSoundsAndSetsThePauseFlagThroughTheBindings()
    {
        AvWorld.Start();
        AvWorld.Mixer();
        LuaTableHandle.StartLuaServer();
        // The server's state sits in a private static field, so it is read by reflection. Its raw
        // pointer is used below to push objects and set globals.
        SLua.LuaState lua = (SLua.LuaState)typeof(LuaTableHandle).GetField("state", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        IntPtr l = lua.L;

        EventSound es = new GameObject("Es").AddComponent<EventSound>();
        es.soundClassList.Add(new SoundClass { eventType = SoundEventType.Custom, clipPath = "sfx/ui/a.wav", clipName = "a" });
        // A 2-second clip named b is put in its bundle. The length check of 2 below shows that
        // this clip, not a.wav, is the one that played.
        AvWorld.Put(S.GetString709() + "b", EffectManager.GetFireEffects().PathPrefix + S.GetString847() + ".wav", AvWorld.Wav(2f));
        EventSoundMultiple esm = new GameObject("Esm").AddComponent<EventSoundMultiple>();
        SoundClassGroup group = new SoundClassGroup { eventType = SoundEventType.Custom, playType = PlayType.Sequence };
        group.SoundClassList.Add(AvWorld.Sound(SoundEventType.Custom, AvWorld.Clip("drum", 2f)));
        esm.soundClassGroupList.Add(group);
        string dataPath = string.Format(S.GetString900(), "voice");
        AvWorld.PutAsset(EffectManager.GetSparkEffects(), dataPath, ".asset", new byte[0]);
        AvWorld.Load<AudioData>(EffectManager.GetSparkEffects(), dataPath).soundClassList.Add(AvWorld.Sound(SoundEventType.Custom, AvWorld.Clip("chime", 2f)));
        GameObject speaker = new GameObject("Speaker");
        speaker.AddComponent<AudioSource>();
        PlayCustomAudio pca = speaker.AddComponent<PlayCustomAudio>();
        pca.audioClassList.Add(new AudioClass { eventType = SoundEventType.Custom, audioPrefabName = "voice" });
        foreach (var pair in new[] { Tuple.Create("es", (object)es), Tuple.Create("esm", (object)esm), Tuple.Create("pca", (object)pca) })
        {
            SLua.LuaObject.pushValue(l, pair.Item2);
            LuaDLL.lua_setglobal(l, pair.Item1);
        }

        lua.doString("es:PlayCustom('b.wav') esm:PlayCustom() pca:PlayCustomWithAudio('v')");
        PlayerLoop.Run(3);
        // PlayCustom keeps the folder of the old clip path and replaces only the file name, so
        // sfx/ui/a.wav becomes sfx/ui/b.wav.
        Assert.Equal("sfx/ui/b.wav", es.soundClassList[0].clipPath);
        Assert.Equal(2f, es.GetComponent<AudioSource>().clip.length, 3);
        Assert.True(es.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("drum", esm.GetComponent<AudioSource>().clip.name);
        Assert.Equal("chime", speaker.GetComponent<AudioSource>().clip.name);
        // The argument v is not a clip of the set: the chime comes from the voice AudioData, while
        // v itself is counted once.
        Assert.Equal(1, ClipCounter.GetCount("v"));

        // doString returns the chunk's result, so assigning and reading the property in one chunk
        // checks the setter and the getter together.
        Assert.Equal(true, lua.doString("GameSetting.Instance.PauseSound = true return GameSetting.Instance.PauseSound"));
        Assert.False(es.GetComponent<AudioSource>().isPlaying);
        lua.doString("GameSetting.Instance.PauseSound = false");
        Assert.True(es.GetComponent<AudioSource>().isPlaying);
    }
}
