// The start: plays the engine's part. It builds the first scene's objects that the game's start
// chain looks up, runs frames until Application.Quit (or the frame count given), then quits so
// the entry component's OnDestroy shuts the game down.
//
//   mono Player.exe [frames] [root folder]
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

internal static class Program
{
    private static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
        PlayerLoop.RootFolder = args.Length > 1 ? args[1] : AppDomain.CurrentDomain.BaseDirectory;

        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        Panel(canvas, "ResourceExtractPanel", "_versionText");
        Panel(canvas, "ResourceUpdatePanel", null);
        Panel(canvas, "ResourceLoadPanel", null);
        new GameObject("GlobalObjectCreator").AddComponent(GameType("GlobalObjectCreator"));
        new GameObject("Game").AddComponent<GameMain>();

        int ran = PlayerLoop.RunUntilQuit(frames);
        Console.WriteLine("ran " + ran + " frames");
        return 0;
    }

    // The scene names its components by type, as the engine's scene file does.
    private static Type GameType(string name)
    {
        return typeof(GameMain).Assembly.GetType(name, true);
    }

    // A loading panel as the scene holds it: the component with its slider and text children.
    private static void Panel(GameObject canvas, string type, string extraText)
    {
        GameObject panel = new GameObject(type, typeof(RectTransform));
        panel.SetActive(false);
        panel.transform.SetParent(canvas.transform, false);
        Component component = panel.AddComponent(GameType(type));
        Assign(component, "_progressSlider", Child<Slider>(panel, "Slider"));
        Assign(component, "_progressText", Child<Text>(panel, "Text"));
        if (extraText != null)
        {
            Assign(component, extraText, Child<Text>(panel, "Version"));
        }
        panel.SetActive(true);
    }

    private static TChild Child<TChild>(GameObject parent, string name) where TChild : Component
    {
        GameObject child = new GameObject(name, typeof(RectTransform));
        child.transform.SetParent(parent.transform, false);
        return child.AddComponent<TChild>();
    }

    // The scene's serialized reference, as the engine sets it when it loads the scene.
    private static void Assign(object target, string field, object value)
    {
        FieldInfo info = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        if (info != null)
        {
            info.SetValue(target, value);
        }
    }
}
