/*
 * Drives AssetBundleManager over bundles set up on disk by the ResourceTest base. Manifest lists
 * each bundle key with a 32-digit hash and the keys it depends on; Bundle creates a bundle and
 * returns its folder; ReadyManager gives a manager that can load. Frames are stepped with
 * RunUntil, and with RunSeconds feeding UpdateCleanupTimer. The tests check that a bundle and its
 * dependencies stay while a load or hold remains, go at a cleanup after the last release, and that
 * scenes and ResourceLoader's script store load from bundles.
 */
using System.IO;
using System.Text;
using Game.Core;
using Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AssetBundleTests : ResourceTest
{
    [Fact]
    public void LoadsWithDependenciesCountsAndUnloadsAndLoadsScenes()
    {
        string hero = KeyOf("ui/main/hero"), shared = KeyOf("shared/mat"), town = KeyOf("scenes/town");
        // Hero depends on shared, shared depends on nothing, and town has no manifest entry.
        Manifest(hero + " 0123456789abcdef0123456789abcdef " + shared, shared + " 00000000000000000000000000000001");
        Bundle(hero, "hero.prefab");
        Bundle(shared, "stone.mat");
        Bundle(town);
        AssetBundleManager manager = ReadyManager();

        Object asset = null;
        manager.LoadAsset2("ui/main/hero", typeof(GameObject), (o, data) => asset = o);
        // LoadAsset2 answers only through its callback, so frames run until it fires.
        RunUntil(() => asset != null);
        Assert.Equal("hero", asset.name);
        AssetBundle bundle = manager.GetBundle(hero), dependency = manager.GetBundle(shared);
        Assert.NotNull(dependency);

        // The load's own reference goes a frame after the callback; the bundles stay for the unload
        // delay and go at the next cleanup of the frame update's 5 s timer.
        RunSeconds(0.5f, manager.UpdateCleanupTimer);
        Assert.NotNull(manager.GetBundle(hero));
        // Six seconds pass both the unload delay and a 5 s cleanup tick, so hero goes, and shared
        // with it. The kept AssetBundle references then compare equal to null under Unity's rule
        // for destroyed objects.
        RunSeconds(6f, manager.UpdateCleanupTimer);
        Assert.Null(manager.GetBundle(hero));
        Assert.True(bundle == null && dependency == null);

        // The asset was counted for its group: releasing it frees it, its bundle being gone.
        Assert.True(asset != null);
        manager.ReleaseAssets(asset.GetInstanceID());
        Assert.True(asset == null);

        string loaded = null;
        manager.LoadSceneAsset("scenes/town", "town", (name, token) => loaded = name);
        RunUntil(() => loaded != null);
        Assert.Equal("town", SceneManager.GetActiveScene().name);
        // The scene's bundle is not kept once the scene has loaded.
        Assert.Null(manager.GetBundle(town));
    }

    [Fact]
    public void ABundleGoesOnlyWhenItsLastHolderReleasesIt()
    {
        string a = KeyOf("a"), b = KeyOf("b"), shared = KeyOf("shared"), scene = KeyOf("scenes/s");
        Manifest(a + " 00000000000000000000000000000001 " + shared, b + " 00000000000000000000000000000002 " + shared,
            scene + " 00000000000000000000000000000003 " + shared + " " + a);
        Bundle(a);
        Bundle(b);
        Bundle(shared);
        Bundle(scene);
        AssetBundleManager manager = ReadyManager();

        // A is requested twice and b once, so a has two holders, and each load also holds shared.
        GameMain.Instance.StartCoroutine(manager.LoadWithDependencies(a));
        GameMain.Instance.StartCoroutine(manager.LoadWithDependencies(a));
        GameMain.Instance.StartCoroutine(manager.LoadWithDependencies(b));
        RunUntil(() => manager.GetBundle(a) != null && manager.GetBundle(b) != null);

        manager.ReleaseBundle("a");
        manager.ReleaseBundle("b");
        // After one release each, a still has a holder and stays, while b has none left and is
        // unloaded at the cleanup.
        RunSeconds(6f, manager.UpdateCleanupTimer);
        Assert.NotNull(manager.GetBundle(a));
        Assert.Null(manager.GetBundle(b));

        manager.ReleaseBundle("a");
        RunSeconds(6f, manager.UpdateCleanupTimer);
        Assert.Null(manager.GetBundle(a));
        Assert.Null(manager.GetBundle(shared));

        // The scene routine lets its bundles go at once, in the manifest's order (shared before
        // a, which needs it): a goes too, so a later hold on a is the only one.
        string loaded = null;
        manager.LoadSceneAsset("scenes/s", "s", (name, token) => loaded = name);
        RunUntil(() => loaded != null);
        GameMain.Instance.StartCoroutine(manager.LoadWithDependencies(a));
        RunUntil(() => manager.GetBundle(a) != null);
        AssetBundle held = manager.GetBundle(a);
        manager.ReleaseBundle("a");
        RunSeconds(6f, manager.UpdateCleanupTimer);
        // The single hold taken after the scene load was enough to keep a, and its release unloads
        // it.
        Assert.True(held == null);

        // Clearing the scene bundles after the routine has let them go takes nothing from b's share.
        GameMain.Instance.StartCoroutine(manager.LoadWithDependencies(b));
        loaded = null;
        manager.LoadSceneAsset("scenes/s", "s", (name, token) => loaded = name);
        RunUntil(() => loaded != null && manager.GetBundle(b) != null);
        manager.ClearSceneBundles();
        Assert.NotNull(manager.GetBundle(b));
    }

    [Fact]
    public void TheResourceLoadFillsTheScriptStoreFromScriptBundlesExtraOnesLast()
    {
        // Script bundle keys are built from StringTable parts. The extra bundle is listed first in
        // the manifest, yet its main wins.
        string scripts = StringTable.GetString833() + "base" + StringTable.GetString834();
        string extra = StringTable.GetString836() + "patch" + StringTable.GetString834();
        Manifest(extra, scripts);
        string folder = StringTable.GetString829() + "game";
        // Loose script files go into a folder inside each bundle's folder, named from a
        // StringTable part plus "game".
        Directory.CreateDirectory(Path.Combine(Bundle(scripts), folder));
        Directory.CreateDirectory(Path.Combine(Bundle(extra), folder));
        File.WriteAllText(Path.Combine(Bundle(scripts), folder, "main"), "return 1");
        File.WriteAllText(Path.Combine(Bundle(scripts), folder, "util"), "return 2");
        File.WriteAllText(Path.Combine(Bundle(extra), folder, "main"), "return 3");
        AssetBundleManager.GetInstance();
        PlayerLoop.Run(2);

        ResourceLoader.Instance.StartLoad();
        RunUntil(ResourceLoader.Instance.IsBusy);

        Assert.False(ResourceLoader.Instance.HasError());
        // Script keys join the folder suffix and the file name with a dot. Main comes from the
        // extra bundle, while util exists only in the base bundle.
        Assert.Equal("return 3", Encoding.UTF8.GetString(ResourceLoader.Instance.GetBundleBytes("game.main")));
        Assert.Equal("return 2", Encoding.UTF8.GetString(ResourceLoader.Instance.GetBundleBytes("game.util")));
    }
}
