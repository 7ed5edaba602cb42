// Test helper for the resource tests: a fresh world with fresh resource singletons, bundles and
// the manifest on disk where the game looks for them, panels with their serialized fields, and
// frames run until a condition holds.
using System;
using System.IO;
using System.Reflection;
using Game.Core;
using UnityEngine;
using UnityEngine.UI;
using Localization;
using Xunit;

public abstract class ResourceTest : IDisposable
{
    protected readonly string Root;

    protected ResourceTest()
    {
        Root = World.Fresh();
        World.CoroutineHost();
        SetStatic(typeof(AssetBundleManager), "instance", null);
        SetStatic(typeof(BundleUpdater), "instance", null);
    }

    /// <summary>The next user of the managers gets fresh ones, bound to its own world.</summary>
    public virtual void Dispose()
    {
        SetStatic(typeof(AssetBundleManager), "instance", null);
        SetStatic(typeof(BundleUpdater), "instance", null);
    }

    protected static void SetStatic(Type type, string field, object value)
    {
        type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
    }

    /// <summary>What the engine's serializer does before Awake: fills a serialized field.</summary>
    protected static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    /// <summary>A panel whose _progressSlider is set before it wakes.</summary>
    protected static T Panel<T>(out Slider slider) where T : MonoBehaviour
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        slider = go.AddComponent<Slider>();
        T panel = go.AddComponent<T>();
        Serialize(panel, "_progressSlider", slider);
        go.SetActive(true);
        return panel;
    }

    /// <summary>
    /// A file of the packaged data, where the game reads it: GetStreamingRoot(true) is a URL whose
    /// scheme is a marker, so it is read as a path relative to the working directory (the root).
    /// </summary>
    protected static string Packaged(string name, string text)
    {
        string path = Path.GetFullPath(Path.Combine(AssetBundleManager.GetStreamingRoot(true), name));
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    /// <summary>A bundle (a folder) under its key, where the manager loads it, with empty entries.</summary>
    protected static string Bundle(string key, params string[] entries)
    {
        string folder = AssetBundleManager.GetBundlePath(AssetBundleManager.GetBundleUrl(key), false);
        Directory.CreateDirectory(folder);
        foreach (string entry in entries)
        {
            File.WriteAllText(Path.Combine(folder, entry), string.Empty);
        }
        return folder;
    }

    /// <summary>The manifest bundle with its manifest entry: one line per bundle.</summary>
    protected static void Manifest(params string[] lines)
    {
        string folder = AssetBundleManager.GetBundlePath(AssetBundleManager.GetBundleVersion(), false);
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, StringTable.GetString877()), string.Join("\n", lines));
    }

    /// <summary>The bundle key the manager gives an asset path.</summary>
    protected static string KeyOf(string assetPath)
    {
        return (assetPath + AssetBundleManager.bundleSuffix).ToLower();
    }

    /// <summary>The prefab bundle a cache loads for a name: the key and the entry inside.</summary>
    protected static void PrefabBundle(PrefabCache cache, string name)
    {
        string full = cache.PathPrefix + name + StringTable.GetString726();
        Bundle(KeyOf(full), full.Substring(full.LastIndexOf('/') + 1) + ".prefab");
    }

    /// <summary>
    /// The manager as the startup leaves it: created early (its manifest loads over the next
    /// frames), then initialized with the shader bundles it warms up (both permanent); from then on
    /// it counts asset references.
    /// </summary>
    protected static AssetBundleManager ReadyManager()
    {
        Bundle(UIHelper.ComputeMd5(StringTable.GetString806()), StringTable.GetString3118() + ".prefab");
        Bundle(UIHelper.ComputeMd5(StringTable.GetString807()));
        AssetBundleManager manager = AssetBundleManager.GetInstance();
        PlayerLoop.Run(2);
        GameMain.Instance.StartCoroutine(manager.InitializeAsync());
        RunUntil(manager.IsReady);
        return manager;
    }

    /// <summary>The pools and caches, as GameLifecycle.StartBase brings them up.</summary>
    protected static void StartPools()
    {
        App.PoolRegistry.Instance.InitializeAll();
        EffectManager.InitializePools();
    }

    /// <summary>
    /// Gives up after maxFrames frames, or later while within 10 s of real time, for what waits on
    /// another thread (a download, a server).
    /// </summary>
    protected static void RunUntil(Func<bool> done, int maxFrames = 3000)
    {
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        for (int i = 0; !done() && (i < maxFrames || clock.ElapsedMilliseconds < 10000); i++)
        {
            PlayerLoop.RunFrame();
        }
        Assert.True(done(), "not reached within " + maxFrames + " frames");
    }

    /// <summary>Runs frames for the given seconds, calling each (as the game's frame update does).</summary>
    protected static void RunSeconds(float seconds, Action each = null)
    {
        float end = Time.time + seconds;
        while (Time.time < end)
        {
            PlayerLoop.RunFrame();
            if (each != null)
            {
                each();
            }
        }
    }
}
