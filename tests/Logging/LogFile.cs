// Test helper: the game's log file and the number of entries in it.
using System.IO;
using System.Text.RegularExpressions;
using Localization;
using UnityEngine;

internal static class LogFile
{
    public static string Path()
    {
        return System.IO.Path.Combine(Application.persistentDataPath, StringTable.GetText156());
    }

    /// <summary>
    /// The file's pattern is a hidden string, so every entry is written as that marker.
    /// </summary>
    public static int Entries()
    {
        using (var stream = new FileStream(Path(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (var reader = new StreamReader(stream))
        {
            return Regex.Matches(reader.ReadToEnd(), Regex.Escape(StringTable.GetText155())).Count;
        }
    }
}
