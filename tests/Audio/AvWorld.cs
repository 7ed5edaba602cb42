// Test helper for the audio and effects tests: a fresh world whose bundles are folders under the
// new root (an empty manifest, a new bundle manager, new effect caches), bundle entries written as
// files, small WAVE files, and the mixer object the audio components need.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Game.Core;
using UnityEngine;
using S = Localization.StringTable;

internal static class AvWorld
{
    public static void Start()
    {
        World.Fresh();
        World.CoroutineHost();
        string manifest = Application.streamingAssetsPath + S.GetString686() + AssetBundleManager.GetBundleVersion();
        Directory.CreateDirectory(manifest);
        File.WriteAllText(Path.Combine(manifest, S.GetString877()), string.Empty);
        typeof(AssetBundleManager).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        AssetBundleManager.GetInstance();
        App.PoolRegistry.Instance.InitializeAll();
        EffectManager.InitializePools();
    }

    /// <summary>The folder of the bundle named bundleName (suffix added here).</summary>
    public static string Folder(string bundleName)
    {
        string key = (bundleName + AssetBundleManager.bundleSuffix).ToLower().Replace('\\', '/');
        return AssetBundleManager.GetBundlePath(AssetBundleManager.GetBundleUrl(key), false);
    }

    /// <summary>Writes an entry file into the bundle named bundleName.</summary>
    public static void Put(string bundleName, string file, byte[] bytes)
    {
        string folder = Folder(bundleName);
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, file), bytes);
    }

    /// <summary>The entry that cache.LoadAsset(path) reads: bundle prefix + path, entry its last part.</summary>
    public static void PutAsset(PrefabCache cache, string path, string extension, byte[] bytes)
    {
        string name = cache.PathPrefix + path;
        Put(name, name.Substring(name.LastIndexOf('/') + 1) + extension, bytes);
    }

    /// <summary>Loads an asset through a cache, running frames until it arrives.</summary>
    public static T Load<T>(PrefabCache cache, string path) where T : UnityEngine.Object
    {
        T asset = null;
        cache.LoadAsset<T>(path, (a, p) => asset = (T)a);
        for (int i = 0; i < 10 && asset == null; i++)
        {
            PlayerLoop.RunFrame();
        }
        return asset;
    }

    /// <summary>A mono 8-bit WAVE file of the given length at 1000 Hz.</summary>
    public static byte[] Wav(float seconds)
    {
        int size = (int)(seconds * 1000);
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + size); w.Write(Encoding.ASCII.GetBytes("WAVE"));
        w.Write(Encoding.ASCII.GetBytes("fmt ")); w.Write(16); w.Write((short)1); w.Write((short)1);
        w.Write(1000); w.Write(1000); w.Write((short)1); w.Write((short)8);
        w.Write(Encoding.ASCII.GetBytes("data")); w.Write(size); w.Write(new byte[size]);
        return stream.ToArray();
    }

    public static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    }

    /// <summary>
    /// The audio object: template and music children with sources, then the source pool, the
    /// mixer and the music manager. The pause flags are cleared first (no account).
    /// </summary>
    public static AudioManager Mixer()
    {
        GameSettings.Instance.SetPauseMusic(false);
        GameSettings.Instance.SetPauseSound(false);
        GameObject go = new GameObject("Audio");
        new GameObject(S.GetString888()).AddComponent<AudioSource>().transform.SetParent(go.transform);
        new GameObject(S.GetString889()).AddComponent<AudioSource>().transform.SetParent(go.transform);
        go.AddComponent<AudioSourceManager>();
        AudioManager mixer = go.AddComponent<AudioManager>();
        go.AddComponent<BGMusicManager>();
        return mixer;
    }

    public static SoundClass Sound(SoundEventType type, AudioClip clip)
    {
        return new SoundClass { eventType = type, clipFrom = ClipFrom.Clip, audioClip = clip, clipName = clip.name };
    }
}
