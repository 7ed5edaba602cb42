/*
 * Runs the game's entry component through its startup on a fresh temporary root. The constructor
 * lays out a packaged version file, an extract list, an older local version, a manifest and a
 * script bundle. StartToHotUpdate then adds the update panel, creates the entry component and runs
 * frames until the bundle updater begins updating. The tests check what startup leaves behind,
 * that frames pump the network session, that a second entry component removes itself, and how
 * pause and quit behave. Every test ends by quitting the loop.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using App;
using Game.Core;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

// The start, through the entry component on the engine stand-in's frames.
public class StartTests
{
    private readonly string root;

    public StartTests()
    {
        // The data has to be written after Fresh, because Fresh points the application folders at
        // the new root.
        root = World.Fresh();
        LayOutData();
    }

    // The packaged version and extract list (read through the file-URL prefix marker), the
    // manifest bundle and the script bundle with the base chunk.
    private void LayOutData()
    {
        string packaged = S.GetString817() + Application.streamingAssetsPath + S.GetString686();
        // The packaged file holds two versions joined by a separator; the local copy below uses a
        // newline and older versions.
        Write(Path.Combine(packaged, S.GetString846()), "1.0.0" + S.GetText54() + "1.0.0");
        Write(Path.Combine(packaged, S.GetString3147()), S.GetString846());
        // An older local copy, so the first-run extraction replaces it.
        Write(Path.Combine(Application.persistentDataPath, S.GetString846()), "0.9.0\n0.9.0");
        string streaming = Application.streamingAssetsPath + S.GetString686();
        string scripts = S.GetString833() + "lua" + S.GetString834();
        // A manifest line is the bundle key, a space and a 32-digit hex hash.
        Write(Path.Combine(streaming + S.GetString802(), S.GetString877()), scripts + " 00000000000000000000000000000001");
        // The script bundle's folder holds the base chunk, which is read back after startup.
        Write(Path.Combine(streaming + S.GetString801() + S.GetString686() + scripts, S.GetString829() + S.hwp()), "-- base chunk");
    }

    private static void Write(string path, string text)
    {
        // Parent folders are created from the full path, so a relative path is resolved against
        // the working directory.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        File.WriteAllText(path, text);
    }

    private int LogEntries()
    {
        string file = Path.Combine(Application.persistentDataPath, S.GetText156());
        // ReadWrite sharing lets the file be read while the game's logger still holds it open.
        using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            string text = reader.ReadToEnd();
            // This counts the marker's occurrences: for example, three markers of length 4 shorten
            // the text by 12 when removed, and 12 / 4 gives 3.
            return (text.Length - text.Replace(S.GetText155(), "").Length) / S.GetText155().Length;
        }
    }

    // The update panel of the first scene, with its slider set as the scene file sets it: the
    // panel is what answers the updater's completed notice.
    private static void UpdatePanel()
    {
        GameObject panel = new GameObject("ResourceUpdatePanel", typeof(RectTransform));
        // The object stays inactive until the slider is in place, so the panel wakes with its
        // field already set.
        panel.SetActive(false);
        ResourceUpdatePanel component = panel.AddComponent<ResourceUpdatePanel>();
        GameObject slider = new GameObject("Slider", typeof(RectTransform));
        slider.transform.SetParent(panel.transform, false);
        typeof(ResourceUpdatePanel).GetField("_progressSlider", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(component, slider.AddComponent<UnityEngine.UI.Slider>());
        panel.SetActive(true);
    }

    // Runs until the start waits for the hot-update address that only the game's Lua would give.
    private GameMain StartToHotUpdate()
    {
        // The updater is a process-wide instance, so clearing the flag keeps a value from an
        // earlier test from ending the loop at once.
        BundleUpdater.Instance().IsUpdating = false;
        UpdatePanel();
        GameMain game = World.EntryComponent();
        // The loop gives up after 600 frames without failing; the callers check the flag
        // themselves.
        for (int i = 0; i < 600 && !BundleUpdater.Instance().IsUpdating; i++)
        {
            PlayerLoop.RunFrame();
        }
        return game;
    }

    [Fact]
    public void StartRunsUpToTheHotUpdate()
    {
        GameMain game = StartToHotUpdate();
        Assert.True(LogEntries() > 0);
        // Extraction is needed because the local version is older, and it has not failed.
        Assert.True(ResourceUpdater.Instance.NeedsExtraction && !ResourceUpdater.Instance.HasFailed);
        // Extraction replaced the older local version file with the packaged one.
        Assert.Equal("1.0.0" + S.GetText54() + "1.0.0", File.ReadAllText(Path.Combine(Application.persistentDataPath, S.GetString846())));
        Assert.Equal("-- base chunk", Encoding.UTF8.GetString(ResourceLoader.Instance.GetBundleBytes(S.hwp())));
        Assert.NotNull(App.PoolRegistry.Instance.EffectPool);
        Assert.True(BundleUpdater.Instance().IsUpdating);
        // After 30 more frames the updater is still not up to date, because no hot-update address
        // ever arrives.
        PlayerLoop.Run(30);
        Assert.False(BundleUpdater.Instance().IsUpToDate);
        PlayerLoop.Quit();
    }

    [Fact]
    public void EachFramePumpsTheNetworkSession()
    {
        StartToHotUpdate();
        // Port 0 lets the system choose a free port, which LocalEndpoint then reports.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        try
        {
            NetworkSession.Instance.ConnectChannel2("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            // The connection completes off the main thread. Each frame pumps the session, and the
            // short sleep gives the socket time, for up to 200 rounds.
            for (int i = 0; i < 200 && !NetworkSession.Instance.IsConnected2(); i++)
            {
                PlayerLoop.RunFrame();
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(NetworkSession.Instance.IsConnected2());
        }
        finally
        {
            NetworkSession.Instance.DisconnectChannel2();
            // Two frames let the session handle the disconnect before the server stops.
            PlayerLoop.Run(2);
            server.Stop();
            PlayerLoop.Quit();
        }
    }

    [Fact]
    public void ASecondEntryComponentDestroysItself()
    {
        GameMain first = World.EntryComponent();
        int errors = 0;
        // Only the error formatted with 2, the counter of the second component, is counted.
        Application.LogCallback onLog = (text, trace, type) => { if (type == LogType.Error && text == string.Format(S.hyc(), 2)) errors++; };
        Application.logMessageReceived += onLog;
        // AddComponent runs Awake within the call, so the error is logged before the handler is
        // removed.
        GameMain second = new GameObject("Game").AddComponent<GameMain>();
        Application.logMessageReceived -= onLog;
        // The self-destroy takes effect on the next frame, and only then does second compare equal
        // to null.
        PlayerLoop.RunFrame();
        Assert.Equal(1, errors);
        Assert.True(second == null);
        Assert.Same(first, GameMain.Instance);
        Assert.True(first.IsValid);
        PlayerLoop.Quit();
    }

    [Fact]
    public void QuittingShutsDownAndClosesTheLog()
    {
        StartToHotUpdate();
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        NetworkSession.Instance.ConnectChannel2("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
        for (int i = 0; i < 200 && !NetworkSession.Instance.IsConnected2(); i++)
        {
            PlayerLoop.RunFrame();
            System.Threading.Thread.Sleep(5);
        }
        // The InScene state is set before pausing, and pausing then toggles throttling.
        NetworkMonitor.SetState(ClientState.InScene);
        bool throttled = NetworkMonitor.GetIsThrottled();
        PlayerLoop.SendPause(true);
        Assert.NotEqual(throttled, NetworkMonitor.GetIsThrottled());
        PlayerLoop.SendPause(false);
        Assert.Equal(throttled, NetworkMonitor.GetIsThrottled());

        PlayerLoop.Quit();
        server.Stop();
        // After quitting, the log is closed, so a new Debug.Log adds no entry to the file.
        int entries = LogEntries();
        Debug.Log("after quit");
        Assert.Equal(entries, LogEntries());
        Assert.Null(GameMain.Instance);
    }
}
