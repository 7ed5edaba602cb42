// Test helper: a fresh engine world for each test.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

internal static class World
{
    /// <summary>
    /// Forgets every object and the clock, points the application folders at a new temporary
    /// root, and returns that root.
    /// </summary>
    public static string Fresh()
    {
        PlayerLoop.Reset();
        string root = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(root);
        PlayerLoop.RootFolder = root;
        Application.targetFrameRate = 60;
        return root;
    }

    /// <summary>
    /// The entry component as coroutine host only: it wakes (and becomes GameMain.Instance) but is
    /// disabled before its Start, so the game's start chain does not run. Only the first GameMain
    /// of a process is valid, so its counter is put back first.
    /// </summary>
    public static GameMain CoroutineHost()
    {
        GameMain host = EntryComponent();
        host.enabled = false;
        return host;
    }

    /// <summary>The game's entry component as the first scene holds it; its Start runs the game.</summary>
    public static GameMain EntryComponent()
    {
        typeof(GameMain).GetField("_id", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
        return new GameObject("Game").AddComponent<GameMain>();
    }
}
