// Test helper: config tables in the text and bundle layout the game reads, loaded through
// ResourceLoader's bundle half (which hands them to DataManager.LoadTable), and the game's Lua server
// with the module tables that settings and SDK code look up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Game.Core;
using UnityEngine;
using S = Localization.StringTable;

internal static class ConfigData
{
    /// <summary>One name of each column type (the first of its two names).</summary>
    public static string Int { get { return S.GetText32(); } }
    public static string Str { get { return S.GetText36(); } }
    public static string Byte { get { return S.GetText42(); } }

    /// <summary>A column name marked as the key column.</summary>
    public static string Key(string name)
    {
        return S.GetText56() + name;
    }

    /// <summary>
    /// The name the key column is stored under: only the first character of the key marker is
    /// stripped, so the rest of the (hidden) marker stays in front.
    /// </summary>
    public static string KeyName(string name)
    {
        return Key(name).Substring(1);
    }

    /// <summary>
    /// A table's text: the names line, the types line, a skipped line, then the data lines (cells
    /// separated by tabs); lines are separated by the line marker.
    /// </summary>
    public static string Table(string[] names, string[] types, params string[][] rows)
    {
        List<string> lines = new List<string>();
        lines.Add(string.Join("\t", names));
        lines.Add(string.Join("\t", types));
        lines.Add("-");
        foreach (string[] row in rows)
        {
            lines.Add(string.Join("\t", row));
        }
        return string.Join(S.GetText54(), lines.ToArray());
    }

    /// <summary>
    /// The stage table (SStageData's 21 columns: StageId, StageType, three file names, fifteen
    /// numbers, a background image) with one row per (id, type): the numbers are id * 10 + their
    /// column, the files " scene\<id> " (spaces and backslash on purpose), "data", "script", the
    /// image "bg".
    /// </summary>
    public static string Stages(params int[] idAndType)
    {
        string[] names = new string[21];
        string[] types = new string[21];
        for (int c = 0; c < 21; c++)
        {
            names[c] = c == 0 ? Key("StageId") : "c" + c;
            types[c] = (c >= 2 && c <= 4) || c == 20 ? Str : Int;
        }
        List<string[]> rows = new List<string[]>();
        for (int i = 0; i < idAndType.Length; i += 2)
        {
            int id = idAndType[i];
            string[] cells = new string[21];
            cells[0] = id.ToString();
            cells[1] = idAndType[i + 1].ToString();
            cells[2] = " scene\\" + id + " ";
            cells[3] = "data";
            cells[4] = "script";
            for (int c = 5; c < 20; c++)
            {
                cells[c] = (id * 10 + c).ToString();
            }
            cells[20] = "bg";
            rows.Add(cells);
        }
        return Table(names, types, rows.ToArray());
    }

    /// <summary>A fresh world with the entry component as coroutine host.</summary>
    public static void Fresh()
    {
        World.Fresh();
        World.CoroutineHost();
    }

    /// <summary>
    /// Writes a bundle (its files: entry path, text) where the bundle loaders look for it, and
    /// lists it in the manifest.
    /// </summary>
    public static void Bundle(string bundle, params string[] entryAndText)
    {
        string manifest = AssetBundleManager.GetBundlePath(AssetBundleManager.GetBundleVersion(), false);
        Directory.CreateDirectory(manifest);
        File.AppendAllText(Path.Combine(manifest, S.GetString877()), bundle + " 00000000000000000000000000000001\n");

        string folder = AssetBundleManager.GetBundlePath(AssetBundleManager.GetBundleUrl(bundle), false);
        Directory.CreateDirectory(folder);
        for (int i = 0; i < entryAndText.Length; i += 2)
        {
            File.WriteAllText(Path.Combine(folder, entryAndText[i]), entryAndText[i + 1], new UTF8Encoding(false));
        }
    }

    /// <summary>
    /// Writes the tables (name, text) as assets of a script bundle, then runs the resource
    /// loader's bundle and table routines until they end. Call Fresh first.
    /// </summary>
    public static void Load(params string[] nameAndText)
    {
        string[] entries = (string[])nameAndText.Clone();
        for (int i = 0; i < entries.Length; i += 2)
        {
            entries[i] = S.GetString837() + entries[i] + S.GetString832();
        }
        Bundle(S.GetString833() + "tables" + S.GetString834(), entries);
        Run(LoadRoutine());
    }

    private static IEnumerator LoadRoutine()
    {
        yield return ResourceLoader.Instance.LoadBundlesRoutine();
        yield return ResourceLoader.Instance.LoadManifestRoutine();
    }

    /// <summary>
    /// A new bundle manager (the game keeps one for the process), which reads the manifest now on
    /// disk. Call after the bundles are written.
    /// </summary>
    public static AssetBundleManager BundleManager()
    {
        typeof(AssetBundleManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        AssetBundleManager manager = AssetBundleManager.GetInstance();
        PlayerLoop.RunFrame();
        return manager;
    }

    /// <summary>The pools and prefab caches, as GameLifecycle.StartBase sets them up.</summary>
    public static void Pools()
    {
        App.PoolRegistry.Instance.InitializeAll();
        EffectManager.InitializePools();
    }

    /// <summary>
    /// Forgets the channel manager (the game initializes it once per process), so the next
    /// GetInstance makes one that takes Initialize again.
    /// </summary>
    public static void FreshChannel()
    {
        typeof(ConfigTables.ClientChannelManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>Runs a routine on the coroutine host until it ends.</summary>
    public static void Run(IEnumerator routine)
    {
        bool done = false;
        GameMain.Instance.StartCoroutine(Then(routine, () => done = true));
        for (int frame = 0; frame < 100 && !done; frame++)
        {
            PlayerLoop.RunFrame();
        }
        if (!done)
        {
            throw new InvalidOperationException("the routine did not end");
        }
    }

    private static IEnumerator Then(IEnumerator routine, Action done)
    {
        yield return routine;
        done();
    }

    /// <summary>Starts the game's Lua server and returns its state.</summary>
    public static SLua.LuaState StartLua()
    {
        App.LuaTableHandle.StartLuaServer();
        return (SLua.LuaState)typeof(App.LuaTableHandle).GetField("state", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    /// <summary>
    /// Puts a module's table (Lua constructor text) where the game's Require leaves a loaded
    /// module, so LuaTableHandle.LoadExistingHandle finds it. (Require itself cannot build the
    /// module's derived table: the bootstrap chunks it needs are hidden strings.)
    /// </summary>
    public static void Module(SLua.LuaState lua, string name, string table)
    {
        lua.doString("debug.getregistry()['" + S.hwk() + "']['" + name + "'] = { ['" + S.hws() + "'] = " + table + " }");
    }

    /// <summary>The error and exception messages logged while action runs.</summary>
    public static List<string> Errors(Action action)
    {
        return Logs(action, LogType.Error, LogType.Exception);
    }

    /// <summary>The messages of the given types logged while action runs.</summary>
    public static List<string> Logs(Action action, params LogType[] types)
    {
        List<string> logs = new List<string>();
        Application.LogCallback handler = (text, trace, type) =>
        {
            if (Array.IndexOf(types, type) >= 0)
            {
                logs.Add(text);
            }
        };
        Application.logMessageReceived += handler;
        try
        {
            action();
        }
        finally
        {
            Application.logMessageReceived -= handler;
        }
        return logs;
    }
}
