using Game.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using S = Localization.StringTable;

public class SpawnPoolTests
{
    /// <summary>A fresh world and an empty registry (pools of earlier worlds never unregistered).</summary>
    internal static PoolRegistry Registry()
    {
        World.Fresh();
        PoolRegistry pools = PoolManager.Instance.Pools;
        pools.DestroyAllPools();
        return pools;
    }

    [Fact]
    public void ManagerCreatesNamedPoolsAndRegistryAdoptsFindsAndDestroysThem()
    {
        PoolRegistry pools = Registry();
        SpawnPool announced = null;
        PoolRegistry.PoolRegisteredHandler handler = p => announced = p;
        pools.AddHandler(S.GetString708(), handler);

        // The manager's pools are made on first use, named by their markers, kept across loads.
        SpawnPool secondary = PoolManager.Instance.SecondaryPool;
        Assert.Same(secondary, announced);
        Assert.Equal(S.GetString708(), secondary.poolName);
        Assert.Same(secondary, pools[S.GetString708()]);
        SceneManager.LoadScene("Next");
        PlayerLoop.RunFrame();
        Assert.Same(secondary, PoolManager.Instance.SecondaryPool);
        Assert.True(secondary != null);

        // An adopted pool takes the given name, leaving its owner's name as it was.
        GameObject owner = new GameObject("Owner");
        SpawnPool adopted = pools.AdoptPool("extra", owner);
        Assert.Equal("extra", adopted.poolName);
        Assert.Equal("Owner", owner.name);
        SpawnPool found;
        Assert.True(pools.TryGetValue("extra", out found));
        Assert.Same(adopted, found);
        Assert.Equal(2, pools.Count);

        // Destroying a pool takes effect at the end of the frame, when it unregisters.
        Assert.True(pools.DestroyPool("extra"));
        Assert.True(pools.ContainsKey("extra"));
        PlayerLoop.RunFrame();
        Assert.False(pools.ContainsKey("extra"));
        pools.RemoveHandler(S.GetString708(), handler);
        pools.DestroyAllPools();
        Assert.Empty(pools);
    }
}
