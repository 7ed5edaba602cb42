/*
 * Checks effect rules around the particle manager: per-name limiters counted per key, how spawned
 * effects end (target turned off, fading, filter refusal, pause), scene singletons that destroy
 * later copies, and a pool registry that refuses duplicate and unknown names. The effect test uses
 * the particle manager test helpers for setup, spawning and frames, and process-wide state is put
 * back in finally blocks or by resetting the creator count.
 */
using System;
using System.Collections.Generic;
using Effects;
using Game.Core;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;
using ParticleManager = App.ParticleManager;

public class EffectRuleTests
{
    [Fact]
    public void LimitsCountPerNameAndKey()
    {
        // Limiters are process-wide and a name can be added once, so the names are new each run.
        string two = "two" + Guid.NewGuid(), none = "none" + Guid.NewGuid();
        ParticleManager.AddLimiter(two, 2);
        ParticleManager.AddLimiter(none, 0);
        // Name two allows two per key: key 1 takes both, while key 2 keeps a count of its own.
        Assert.True(ParticleManager.TryConsumeLimit(two, 1) && ParticleManager.TryConsumeLimit(two, 1));
        Assert.False(ParticleManager.TryConsumeLimit(two, 1));
        Assert.True(ParticleManager.TryConsumeLimit(two, 2));
        ParticleManager.ReleaseLimit(two, 1);
        Assert.True(ParticleManager.TryConsumeLimit(two, 1));
        // A cap of 0 refuses at once, and a name with no limiter is not refused.
        Assert.False(ParticleManager.TryConsumeLimit(none, 1));
        Assert.True(ParticleManager.TryConsumeLimit("unlimited" + Guid.NewGuid(), 1));
        ParticleManager.ResetLimiters();
        // Reset empties the counts but keeps the limiters, so adding two again still throws.
        Assert.True(ParticleManager.TryConsumeLimit(two, 1) && ParticleManager.TryConsumeLimit(two, 1));
        Assert.Throws<ArgumentException>(() => ParticleManager.AddLimiter(two, 3));
    }

    [Fact]
    public void EffectsEndWithTheirTargetAfterFadingWhenFilteredOutOrPaused()
    {
        ParticleManagerTests.Start("spark");

        // An effect that follows its target stops when the target is turned off.
        Transform unit = new GameObject("Unit").transform;
        // Being marked paused at spawn does not stop the effect: it still plays two frames later.
        uint follow = ParticleManagerTests.Spawn("spark", 0, r => { r.parent = unit; r.isPaused = true; });
        ParticleManagerTests.Frames(2);
        Assert.True(ParticleManager.IsPlaying(follow));
        unit.gameObject.SetActive(false);
        ParticleManagerTests.Frames(1);
        Assert.False(ParticleManager.IsPlaying(follow));

        // A fading effect stops emitting when its time is up and ends once its particles are gone.
        uint fading = ParticleManagerTests.Spawn("spark", 0.5f, r => r.isStarted = true);
        ParticleSystem ps = ParticleManager.GetEffectTransform(fading).GetComponent<ParticleSystem>();
        ParticleManagerTests.Frames(35);
        // 35 frames (about 0.58 s) pass the 0.5 s duration, so emission is off while the particles
        // live on.
        Assert.False(ps.emission.enabled);
        Assert.True(ParticleManager.IsPlaying(fading));
        ParticleManagerTests.Frames(60);
        Assert.False(ParticleManager.IsPlaying(fading));
        // After release the system's emission is on again.
        Assert.True(ps.emission.enabled);

        // A filter that says no registers the effect already released.
        ParticleSpawnRequest request = ParticleSpawnRequest.Acquire();
        request.effectName = "spark";
        uint filtered = 0;
        // The filter still receives an id before it refuses.
        request.spawnFilter = (arg, id) => { filtered = id; return false; };
        ParticleManager.SpawnParticle(request);
        Assert.NotEqual(0u, filtered);
        ParticleManagerTests.Frames(1);
        Assert.False(ParticleManager.IsPlaying(filtered));

        // Pausing releases every live effect; nothing plays while paused.
        uint live = ParticleManagerTests.Spawn("spark", 0);
        ParticleManager.SetIsPaused(true);
        try
        {
            ParticleManagerTests.Frames(1);
            Assert.False(ParticleManager.IsPlaying(live));
            uint later = ParticleManagerTests.Spawn("spark", 0);
            ps = ParticleManager.GetEffectTransform(later).GetComponent<ParticleSystem>();
            // Stopped by hand so PlayEffect would have to start it; while paused it does not.
            ps.Stop();
            ParticleManager.PlayEffect(later);
            Assert.False(ps.isPlaying);
        }
        finally
        {
            // Pause is manager-wide, so it is lifted even when an assertion fails.
            ParticleManager.SetIsPaused(false);
        }
    }

    [Fact]
    public void SingletonsKeepTheirFirstInstance()
    {
        World.Fresh();
        AgentTintColorInScene tint = SceneComponentTests.Tint("Tank", "_red");
        GameObject second = SceneComponentTests.Tint("Tank", "_blue").gameObject;
        MaterialModifier modifier = new GameObject("Materials").AddComponent<MaterialModifier>();
        GameObject secondModifier = new GameObject("Materials2");
        secondModifier.AddComponent<MaterialModifier>();
        GlobalObjectCreator creator = SceneComponentTests.Creator();
        GameObject secondCreator = new GameObject("Globals2");
        secondCreator.AddComponent<GlobalObjectCreator>();
        PlayerLoop.RunFrame();
        // Destroyed Unity objects compare equal to null only through ==, hence the plain checks
        // instead of Assert.Null.
        Assert.True(second == null && secondModifier == null && secondCreator == null);
        Assert.Same(tint, AgentTintColorInScene.Instance);
        Assert.Equal("_red", AgentTintColorInScene.Instance.GetAgentTextureAffixByName("Tank" + S.GetText131()));
        Assert.Same(modifier, MaterialModifier.Instance);
        Assert.Same(creator, GlobalObjectCreator.Instance);

        // The creator's count never goes back: once the first is gone, no later one is valid.
        UnityEngine.Object.Destroy(creator.gameObject);
        PlayerLoop.RunFrame();
        new GameObject("Globals3").AddComponent<GlobalObjectCreator>();
        PlayerLoop.RunFrame();
        Assert.True(GlobalObjectCreator.Instance == null);
        // The counter is put back so later creators are valid again.
        SceneComponentTests.ResetCreatorCount();
    }

    [Fact]
    public void PoolRegistryRefusesDuplicatesAndUnknownNames()
    {
        PoolRegistry pools = SpawnPoolTests.Registry();
        List<string> errors = new List<string>();
        Application.LogCallback log = (text, stack, type) => { if (type == LogType.Error) { errors.Add(text); } };
        Application.logMessageReceived += log;
        try
        {
            SpawnPool first = pools.CreatePool("dup");
            pools.CreatePool("dup");
            // The second create logs one error and leaves the first pool in place.
            Assert.Same(first, pools["dup"]);
            Assert.Single(errors);
            // Adopting under a name in use gives null.
            Assert.Null(pools.AdoptPool("dup", new GameObject("Owner")));
            // Missing names differ: DestroyPool answers false, while RemoveHandler and the indexer
            // throw.
            Assert.False(pools.DestroyPool("missing"));
            Assert.Throws<KeyNotFoundException>(() => pools.RemoveHandler("missing", p => { }));
            Assert.Throws<KeyNotFoundException>(() => pools["missing"]);

            // Destroying all empties the registry at once; each pool then finds itself gone.
            pools.CreatePool("other");
            errors.Clear();
            pools.DestroyAllPools();
            Assert.Empty(pools);
            PlayerLoop.RunFrame();
            // One error per destroyed pool, dup and other.
            Assert.Equal(2, errors.Count);
        }
        finally
        {
            Application.logMessageReceived -= log;
        }
    }
}
