using System.Collections.Generic;
using System.IO;
using Game.Core;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = Game.Core.BundleUpdater.UpdateState;
using Error = Game.Core.BundleUpdater.UpdateError;

public class HotUpdateTests : ResourceTest
{
    private readonly FileServer server = new FileServer();
    // PlatformUrl on this platform: the base URL, then the default platform folder.
    private readonly string table = "cdn/" + StringTable.GetString849() + "/" + StringTable.GetString828();

    public override void Dispose()
    {
        server.Dispose();
        base.Dispose();
    }

    /// <summary>The version file the updater reads, in StreamingAssets.</summary>
    private static void Recorded(string lines)
    {
        Directory.CreateDirectory(Application.streamingAssetsPath);
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, StringTable.GetString846()), lines);
    }

    /// <summary>What the startup does, with the URL and versions set as Lua sets them.</summary>
    private BundleUpdater Update(string local, string latest)
    {
        BundleUpdater updater = BundleUpdater.Instance();
        updater.ResetState();
        updater.StartUpdate();
        UIHelper.PushText(server.Url + "cdn");
        UIHelper.SetTextPair(local, latest);
        RunUntil(() => updater.IsUpToDate || updater.HasFailed || updater.CurrentState == State.Outdated);
        return updater;
    }

    [Fact]
    public void FetchesTheEntryTableAndRecordsTheLatestVersion()
    {
        Manifest();
        Recorded("1.0.0\n1.0.0");
        string rows = StringTable.GetString801() + "/a,0123456789abcdef0123456789abcdef,3,1,1\n";
        server.Put(table, rows);
        Slider slider;
        Panel<ResourceUpdatePanel>(out slider);

        // The panel answers the updater's completed notice, which lets the startup go on.
        BundleUpdater.Instance().RaiseCompleted();
        Assert.True(BundleUpdater.Instance().IsUpdating);
        BundleUpdater updater = Update("1.0.0", "1.0.3");

        Assert.True(updater.IsUpToDate);
        Assert.True(server.WasAsked(table));
        string local = Application.persistentDataPath;
        Assert.Equal(new[] { StringTable.GetString854() + new Version("1.0.0"), StringTable.GetString855() + new Version("1.0.3") },
            File.ReadAllLines(Path.Combine(local, StringTable.GetString846())));
        Assert.Equal(rows, File.ReadAllText(Path.Combine(local, StringTable.GetString828())));
        RunUntil(() => slider.value == 1f);

        // A table of entries is written out whole (its row format is a hidden string).
        string written = Path.Combine(local, "entries");
        Assert.True(updater.SaveEntryList(written, new List<BundleUpdater.BundleEntry> { new BundleUpdater.BundleEntry("a", "0", 3, 1, 1) }));
        Assert.Equal(StringTable.GetString851() + System.Environment.NewLine, File.ReadAllText(written));
    }

    [Fact]
    public void TheRecordedVersionsDecideWhetherToFetch()
    {
        Manifest();
        Recorded("1.0.0\n1.0.3");
        server.Put(table, string.Empty);

        // The recorded first line must be the app's version, else the app itself is outdated.
        Assert.Equal(State.Outdated, Update("1.0.1", "1.0.3").CurrentState);
        // Recorded at the latest version, or newer: nothing to fetch.
        Assert.True(Update("1.0.0", "1.0.3").IsUpToDate);
        Assert.True(Update("1.0.0", "1.0.2").IsUpToDate);
        Assert.False(server.WasAsked(table));
    }

    [Fact]
    public void EndsInFailedWithTheCause()
    {
        Recorded("1.0.0\n1.0.0");
        Assert.Equal(Error.VersionDownloadFailed, Update("1.0.0", "1.0.3").LastError);

        server.Put(table, string.Empty);
        Assert.Equal(Error.ManifestLoadFailed, Update("1.0.0", "1.0.3").LastError);

        Recorded("1.0.0");
        Assert.Equal(Error.VersionLoadFailed, Update("1.0.0", "1.0.3").LastError);
    }

    /// <summary>
    /// The steps after the comparison, which the entry table's path format (a hidden string) keeps
    /// StartUpdate from reaching: the download of the changed files, the LZMA unpacking on a
    /// thread and the MD5 check.
    /// </summary>
    [Fact]
    public void DownloadsUnpacksAndChecksChangedFilesAsTheUpdateWould()
    {
        string plain = Path.Combine(Root, "a.bin"), packed = Path.Combine(Root, "a.lzma");
        File.WriteAllBytes(plain, System.Text.Encoding.UTF8.GetBytes(new string('x', 5000) + "end"));
        LzmaFileCodec.CompressFile(plain, packed);
        server.Put("cdn/a", File.ReadAllBytes(packed));
        string cache = Application.temporaryCachePath, unpacked = Path.Combine(Application.persistentDataPath, "a");

        List<string> errors = new List<string>();
        bool? batch = null;
        RemoteAssetDownloader.GetInstance().DownloadFiles(
            new List<string> { server.Url + "cdn/a", server.Url + "cdn/gone" },
            new List<string> { Path.Combine(cache, "a"), Path.Combine(cache, "gone") },
            null, (url, file, error, ok) => errors.Add(ok ? null : error), ok => batch = ok);
        RunUntil(() => batch.HasValue);
        Assert.Null(errors[0]);
        Assert.StartsWith("404", errors[1]);
        Assert.False(File.Exists(Path.Combine(cache, "gone")));

        Directory.CreateDirectory(Application.persistentDataPath);
        LzmaFileCodec.CodingTask task = new LzmaFileCodec.CodingTask();
        task.Mode = LzmaFileCodec.CodingTask.CodingMode.Decompress;
        bool finished = false;
        task.Callback = (src, dst, index, count, result, last) => finished = last && result == LzmaFileCodec.CodingResult.Success;
        task.AddPair(Path.Combine(cache, "a"), unpacked);
        System.Threading.Thread thread = new System.Threading.Thread(LzmaFileCodec.RunTasks);
        thread.Start(task);
        thread.Join();
        Assert.True(finished);
        Assert.Equal(new Md5Hasher().HashFile(plain), new Md5Hasher().HashFile(unpacked));
    }
}
