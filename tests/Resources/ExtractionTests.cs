/*
 * Tests the first-run copy of packaged files into Application.persistentDataPath. Each test lays
 * out packaged files through the ResourceTest base, and Extract starts ResourceUpdater and runs
 * frames until its NeedsExtraction flag is set. A listing file names the files to copy, joined by
 * Sep. The packaged version file's two lines, compared with the local one, decide whether anything
 * is copied. Afterwards the tests check HasFailed, the copied files and the panel's slider.
 */
using System.IO;
using Game.Core;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExtractionTests : ResourceTest
{
    /// <summary>
    /// Separator between the lines of the packaged version file and the listing.
    /// </summary>
    private static readonly string Sep = StringTable.GetText54();
    private static readonly string VersionFile = StringTable.GetString846();

    private static void Extract()
    {
        ResourceUpdater.Instance.StartUpdate();
        RunUntil(() => ResourceUpdater.Instance.NeedsExtraction);
    }

    [Fact]
    public void CopiesNewerPackagedFilesAndDrivesThePanel()
    {
        string versions = "1.2.0" + Sep + "1.0.5";
        Packaged(VersionFile, versions);
        // The listing includes the version file itself, so it is copied too. The copy also creates
        // the sub folder for sub/b.txt.
        Packaged(StringTable.GetString3147(), VersionFile + Sep + "a.txt" + Sep + "sub/b.txt");
        Packaged("a.txt", "A");
        Packaged("sub/b.txt", "B");
        Slider slider;
        Panel<ResourceExtractPanel>(out slider);

        Extract();

        Assert.False(ResourceUpdater.Instance.HasFailed);
        string local = Application.persistentDataPath;
        Assert.Equal("A", File.ReadAllText(Path.Combine(local, "a.txt")));
        Assert.Equal("B", File.ReadAllText(Path.Combine(local, "sub/b.txt")));
        Assert.Equal(versions, File.ReadAllText(Path.Combine(local, VersionFile)));
        // The panel's slider ends at 1 once every listed file is in place.
        Assert.Equal(1f, slider.value);
    }

    [Fact]
    public void ComparesBothLocalVersionLinesWithThePackagedOnes()
    {
        Packaged(VersionFile, "1.2.0" + Sep + "1.0.5");
        Packaged(StringTable.GetString3147(), "a.txt");
        Packaged("a.txt", "A");
        string local = Application.persistentDataPath;
        Directory.CreateDirectory(local);

        // The local file is read line by line: at least as new on both lines, nothing is copied.
        File.WriteAllText(Path.Combine(local, VersionFile), "1.2.0\n1.0.5");
        // The packaged lines are 1.2.0 and 1.0.5, the same as the local ones, so a.txt stays
        // absent.
        Extract();
        Assert.False(File.Exists(Path.Combine(local, "a.txt")));

        // 1.3.0 is newer than 1.2.0, but 1.0.4 is older than 1.0.5, and that one older line is
        // enough to copy.
        File.WriteAllText(Path.Combine(local, VersionFile), "1.3.0\n1.0.4");
        Extract();
        Assert.False(ResourceUpdater.Instance.HasFailed);
        Assert.True(File.Exists(Path.Combine(local, "a.txt")));
    }

    [Fact]
    public void FailsOnABrokenPackagedVersionOrAMissingListedFile()
    {
        // A version file with only one line is treated as broken, so the run fails.
        Packaged(VersionFile, "1.2.0");
        Packaged(StringTable.GetString3147(), VersionFile);
        Extract();
        Assert.True(ResourceUpdater.Instance.HasFailed);
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, VersionFile)));

        Packaged(VersionFile, "1.2.0" + Sep + "1.0.5");
        // missing.txt is listed but not packaged, so the run fails and the local version file is
        // still not written.
        Packaged(StringTable.GetString3147(), "missing.txt" + Sep + VersionFile);
        Extract();
        Assert.True(ResourceUpdater.Instance.HasFailed);
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, VersionFile)));
    }
}
