using System.Collections.Generic;
using App;
using Effects;
using Game.Core;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class ParticleManagerTests
{
    /// <summary>
    /// A fresh world with the manager started and the explosion prefab name in its bundle. The
    /// prefab as the cache holds it gets a particle system that emits for one second.
    /// </summary>
    internal static GameObject Start(string name)
    {
        AvWorld.Start();
        GameTimer.Reset();
        ParticleManager.Initialize();
        ParticleManager.ClearAll();
        PrefabCache cache = EffectManager.GetExplosionEffects();
        AvWorld.PutAsset(cache, name + S.GetString726(), ".prefab", new byte[0]);
        GameObject prefab = null;
        cache.Preload(name, true, true, (asset, key) => prefab = (GameObject)asset);
        for (int i = 0; i < 10 && prefab == null; i++)
        {
            PlayerLoop.RunFrame();
        }
        ParticleSystem ps = prefab.AddComponent<ParticleSystem>();
        ps.loop = false;
        ps.duration = 1f;
        return prefab;
    }

    /// <summary>One frame as the game runs it: engine frame, game clock, budgets, late flush.</summary>
    internal static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame();
            GameTimer.Tick();
            EffectManager.RefreshEffectBudgets();
            ParticleManager.FlushRemoved();
        }
    }

    /// <summary>Spawns at (1, 0, 0) with offset (0, 0, 2); returns the id the manager gave.</summary>
    internal static uint Spawn(string name, float duration, System.Action<ParticleSpawnRequest> more = null)
    {
        uint spawned = 0;
        ParticleSpawnRequest request = ParticleSpawnRequest.Acquire();
        request.effectName = name;
        request.duration = duration;
        request.position = new Vector3(1, 0, 0);
        request.offset = new Vector3(0, 0, 2);
        request.spawnFilter = (arg, id) => { spawned = id; return true; };
        if (more != null)
        {
            more(request);
        }
        ParticleManager.SpawnParticle(request);
        return spawned;
    }

    [Fact]
    public void ManagerSpawnsLimitsPlaysAndReleasesEffects()
    {
        Start("boom");
        // Under markers the clone suffix is not cut from the object's name, so the name the
        // effect releases its slot under keeps "(Clone)".
        string limitName = EffectManager.GetExplosionEffects().PathPrefix + "boom" + S.GetString726() + "(Clone)";
        ParticleManager.AddLimiter(limitName, 1);
        Assert.True(ParticleManager.TryConsumeLimit(limitName, 5));
        Assert.False(ParticleManager.TryConsumeLimit(limitName, 5));

        // Spawned at the request's place, moved by the offset turned with the target.
        Transform target = new GameObject("Unit").transform;
        target.rotation = Quaternion.Euler(0, 90, 0);
        int finished = 0;
        uint first = Spawn("boom", 0, r => { r.parent = target; r.sortingOrder = 5; r.config = () => finished++; });
        Transform effect = ParticleManager.GetEffectTransform(first);
        Assert.True(ParticleManager.IsPlaying(first));
        Assert.True(Vector3.Distance(new Vector3(3, 0, 0), effect.position) < 0.001f);
        Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);

        // Its particles die out after emitting 1 s and living 1 s more: released, slot freed,
        // callback run, object back in the pool, entry flushed.
        Frames(130);
        Assert.Equal(1, finished);
        Assert.False(ParticleManager.IsPlaying(first));
        Assert.Null(ParticleManager.GetEffectTransform(first));
        Assert.False(effect.gameObject.activeSelf);
        Assert.True(ParticleManager.TryConsumeLimit(limitName, 5));

        // A set duration ends the effect when it has run out, on the pooled object.
        uint timed = Spawn("boom", 0.5f);
        Assert.Same(effect, ParticleManager.GetEffectTransform(timed));
        Frames(25);
        Assert.True(ParticleManager.IsPlaying(timed));
        Frames(10);
        Assert.False(ParticleManager.IsPlaying(timed));

        // Despawn releases at once; ClearAll forgets the rest.
        uint despawned = Spawn("boom", 0);
        uint kept = Spawn("boom", 0);
        ParticleManager.DespawnEffect(despawned);
        Frames(1);
        Assert.Null(ParticleManager.GetEffectTransform(despawned));
        Assert.True(ParticleManager.IsPlaying(kept));
        ParticleManager.ClearAll();
        Assert.Null(ParticleManager.GetEffectTransform(kept));

        // The budget refresh culls idle copies past their 10 s idle life.
        Assert.Equal(2, EffectManager.GetExplosionEffects().IdleInstanceCount());
        Frames(660);
        Assert.Equal(0, EffectManager.GetExplosionEffects().IdleInstanceCount());
    }
}
