using System.IO;
using System.Reflection;
using ConfigTables;
using Game.Core;
using SLua;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class BackKeyTests
{
    /// <summary>The shared back-key manager with an empty stack, no menu handle and the given state.</summary>
    internal static AndroidEventManager Manager(SceneType state)
    {
        AndroidEventManager avo = AndroidEventManager.avo;
        avo.ClearPanels();
        avo.avw(state);
        avo.isLocked = false;
        typeof(AndroidEventManager).GetField("mainMenuHandle", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(avo, null);
        return avo;
    }

    /// <summary>Presses back once the shared fast-click gate is open.</summary>
    internal static void Back(AndroidEventManager avo)
    {
        UIEventTrigger.SetClickTime();
        PlayerLoop.Run(20);
        avo.GoBack();
    }

    internal static UIScript Scripted(string name, string file)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        UIScript script = panel.AddComponent<UIScript>();
        UiKit.Set(script, "_scriptFile", file);
        panel.SetActive(true);
        return script;
    }

    [Fact]
    public void BackHidesTheTopPanelClosesPopupsAndOpensTheMenuOnAnEmptyStack()
    {
        World.Fresh();
        World.CoroutineHost();
        LuaState lua = UiKit.StartLua();
        UiKit.LoadedModule(lua, S.GetString1033() + "shop", UiKit.Recorder("log", S.GetText153()));
        UiKit.LoadedModule(lua, S.GetText151(), UiKit.Recorder("log", S.GetText152()));
        AndroidEventManager avo = Manager(SceneType.Main);
        try
        {
            // Panels are pushed by their scripts as they open.
            GameObject bag = new GameObject("Bag");
            GameObject mail = new GameObject("Mail");
            UiKit.Global(lua, "bag", bag);
            UiKit.Global(lua, "mail", mail);
            UiKit.Lua(lua, "AndroidEvent.avo:PushPanel(bag) AndroidEvent.avo:PushPanel(mail)");
            Back(avo);
            Assert.False(mail.activeSelf);
            Assert.True(bag.activeSelf);
            // Pressed again at once: the fast-click gate drops it.
            avo.GoBack();
            Assert.True(bag.activeSelf);
            Back(avo);
            Assert.False(bag.activeSelf);

            // A popup is closed by its own script, which keeps it on the stack until it leaves.
            avo.avw(SceneType.Popup);
            UIScript shop = Scripted("Shop", "shop");
            avo.PushPanel(shop.gameObject);
            Back(avo);
            Assert.Equal(S.GetText153(), UiKit.Log(lua, "log"));
            Assert.True(shop.gameObject.activeSelf);

            // With nothing on the stack, back opens the main menu through its script.
            avo.RemovePanel(shop.gameObject);
            Back(avo);
            Assert.Equal(S.GetText153() + "," + S.GetText152(), UiKit.Log(lua, "log"));

            // Locked: nothing happens.
            avo.isLocked = true;
            avo.PushPanel(bag);
            bag.SetActive(true);
            Back(avo);
            Assert.True(bag.activeSelf);
        }
        finally
        {
            Manager(SceneType.None);
        }
    }

    [Fact]
    public void ThePanelLoadsFromItsBundleUnderTheCanvasAndThenToggles()
    {
        World.Fresh();
        World.CoroutineHost();
        UiKit.ForgetBundles();
        App.PoolRegistry.Instance.InitializeAll();
        EffectManager.InitializePools();
        // The panel's bundle and the manifest naming it, as packaged in the streaming assets.
        string asset = S.icx() + S.GetText154() + S.GetString726();
        string key = (asset + S.GetString803()).ToLower();
        string local = Application.streamingAssetsPath + S.GetString686();
        Directory.CreateDirectory(local + S.GetString802());
        File.WriteAllText(Path.Combine(local + S.GetString802(), S.GetString877()), key + " 0123456789abcdef0123456789abcdef\n");
        Directory.CreateDirectory(local + S.GetString801() + S.GetString686() + key);
        File.WriteAllText(Path.Combine(local + S.GetString801() + S.GetString686() + key, asset + ".prefab"), "");
        AndroidEventManager avo = Manager(SceneType.Main);
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        try
        {
            avo.TogglePanel();
            PlayerLoop.Run(5);
            Transform panel = canvas.transform.Find(S.GetText154());
            Assert.NotNull(panel);
            Assert.Equal(new Vector3(0f, 0f, -2000f), panel.localPosition);
            avo.TogglePanel();
            Assert.False(panel.gameObject.activeSelf);
        }
        finally
        {
            Manager(SceneType.None);
            UiKit.ForgetBundles();
        }
    }

    [Fact]
    public void StateChangesDropTheStackGoneEntriesAreSkippedAndPopupsFindTheirScriptAbove()
    {
        World.Fresh();
        World.CoroutineHost();
        LuaState lua = UiKit.StartLua();
        UiKit.LoadedModule(lua, S.GetString1033() + "mail", UiKit.Recorder("log", S.GetText153()));
        UiKit.LoadedModule(lua, S.GetText151(), UiKit.Recorder("menu", S.GetText152()));
        AndroidEventManager avo = Manager(SceneType.Main);
        try
        {
            // A new navigation state drops the panels pushed under the old one: back then opens
            // the menu.
            GameObject bag = new GameObject("Bag");
            avo.PushPanel(bag);
            avo.HandleBackKey();
            avo.avw(SceneType.World);
            avo.HandleBackKey();
            Back(avo);
            Assert.True(bag.activeSelf);
            Assert.Equal(S.GetText152(), UiKit.Log(lua, "menu"));

            // A destroyed panel is passed over.
            GameObject shop = new GameObject("Shop");
            GameObject gone = new GameObject("Gone");
            avo.PushPanel(shop);
            avo.PushPanel(gone);
            Object.Destroy(gone);
            PlayerLoop.RunFrame();
            Back(avo);
            Assert.False(shop.activeSelf);

            // A popup's close button sits below the object holding its script.
            avo.avw(SceneType.Popup);
            UIScript mail = Scripted("Mail", "mail");
            GameObject close = new GameObject("Close");
            close.transform.SetParent(new GameObject("Frame").transform);
            close.transform.parent.SetParent(mail.transform);
            avo.ClearPanels();
            avo.PushPanel(close);
            Back(avo);
            Assert.Equal(S.GetText153(), UiKit.Log(lua, "log"));
        }
        finally
        {
            Manager(SceneType.None);
        }
    }
}
