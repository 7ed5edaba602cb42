/*
 * Exercises the effect prefab cache from both C# and Lua. The first test lays out a manifest,
 * readies the bundle manager, starts the pools and writes a "boom" prefab bundle. It then spawns,
 * despawns and respawns one copy, and runs timed frames so that the cache culls the idle copy and
 * later the entry. The second test registers the Lua bindings and spawns through a request table
 * whose callback stores the object in Lua globals.
 */
using Game.Core;
using SLua;
using UnityEngine;
using Xunit;

public class PrefabCacheTests : ResourceTest
{
    [Fact]
    public void SpawnsPoolsReusesAndExpiresIdleCopies()
    {
        Manifest();
        ReadyManager();
        StartPools();
        PrefabCache cache = EffectManager.GetExplosionEffects();
        // The bundle key and entry come from the cache's PathPrefix plus the name, so
        // SpawnAt("boom") on this cache resolves to this folder.
        PrefabBundle(cache, "boom");

        GameObject first = null;
        cache.SpawnAt("boom", (o, p) => first = (GameObject)o, null, new Vector3(1f, 2f, 3f), Quaternion.identity);
        // The first spawn loads the bundle over later frames, so the callback only fires inside
        // this loop.
        RunUntil(() => first != null);
        Assert.True(first.activeSelf);
        Assert.Equal(new Vector3(1f, 2f, 3f), first.transform.position);

        cache.Despawn(first);
        Assert.False(first.activeSelf);
        Assert.Equal(1, cache.IdleInstanceCount());
        GameObject again = null;
        cache.SpawnAt("boom", (o, p) => again = (GameObject)o, null, Vector3.zero, Quaternion.identity);
        // No frame runs between SpawnAt and this check, so with an idle copy waiting the callback
        // fires within the call and hands back the same object.
        Assert.Same(first, again);
        Assert.Equal(1, cache.ActiveInstanceCount());
        cache.Despawn(again);

        // The frame update culls: the idle copy after IdleInstanceLifetime, then the entry once it
        // has had no copies for IdleEntryLifetime.
        RunSeconds(11f, EffectManager.RefreshEffectBudgets);
        // Unity's overloaded == reports a destroyed object as null even though the reference is
        // still held.
        Assert.True(first == null);
        Assert.True(cache.IsLoaded("boom"));
        RunSeconds(11f, EffectManager.RefreshEffectBudgets);
        Assert.False(cache.IsLoaded("boom"));
    }

    [Fact]
    public void LuaObjectCreatorSpawnsFromARequestAndCallsBack()
    {
        Manifest();
        StartPools();
        PrefabBundle(EffectManager.GetGeneralEffects(), "fx");
        LuaState lua = new LuaState();
        Lua_CreateObjectParam.reg(lua.L);
        Lua_ObjectCreator.reg(lua.L);

        lua.doString(@"
            local p = CreateObjectParam()
            p.PrefabName = 'fx'
            p.Callback = function(obj, request) spawned = obj; name = request.PrefabName end
            ab.ObjectCreator.Create(p, 0)");
        // doString returns a boxed object, so true.Equals keeps waiting on nil or false.
        RunUntil(() => true.Equals(lua.doString("return spawned ~= nil")));

        GameObject spawned = (GameObject)lua.doString("return spawned");
        // The spawned object's name begins with the cache's prefix plus the prefab name, so only
        // its start is checked.
        Assert.StartsWith(EffectManager.GetGeneralEffects().PathPrefix + "fx", spawned.name);
        Assert.Equal("fx", lua.doString("return name"));
    }
}
