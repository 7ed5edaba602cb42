using System.Collections.Generic;
using App.Clicks;
using ConfigTables;
using Game.Core;
using Localization;
using SLua;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneSwitchTests : ResourceTest
{
    private Slider bar;

    /// <summary>The loading scene's content: an overlay with its bar in a child panel.</summary>
    private void BuildLoadingScene(Scene scene, LoadSceneMode mode)
    {
        if (scene.name != StringTable.GetString3259())
        {
            return;
        }
        GameObject overlay = new GameObject("Loading");
        GameObject panel = new GameObject(StringTable.GetString958());
        panel.transform.SetParent(overlay.transform);
        bar = panel.AddComponent<Slider>();
        overlay.AddComponent<LoadingScene>();
    }

    [Fact]
    public void AGameSceneRequestLoadsThroughTheLoadingSceneIntoTheNewScene()
    {
        Manifest();
        ReadyManager();
        StartPools();
        Bundle(KeyOf(StringTable.GetString3258()));
        Bundle(KeyOf(StringTable.GetString3176() + StringTable.GetString880()));
        PrefabBundle(EffectManager.GetGeneralEffects(), StringTable.GetString3262());
        PrefabBundle(EffectManager.GetGeneralEffects(), StringTable.GetString3263());
        // As at the first request: no loader, no scene type, not in a scene.
        SceneFlow.Instance.SetCurrentLoader(null);
        SceneFlow.Instance.SetNextLoader(null);
        AndroidEventManager.avo.avw(SceneType.None);
        App.NetworkMonitor.SetState(App.ClientState.Idle);

        // Scripts ask for the scene type (ab.Utility.GotoScene) and follow the load through
        // ScriptMain.SceneManager.
        LuaState lua = new LuaState();
        Lua_Utility.reg(lua.L);
        Lua_SceneManager.reg(lua.L);
        List<float> shown = new List<float>();
        List<long> percent = new List<long>();
        UnityAction<Scene, LoadSceneMode> build = BuildLoadingScene;
        SceneManager.sceneLoaded += build;
        // Started as GameLifecycle.StartBase does: the loader sends a message and, on the new
        // scene, drops a channel.
        App.NetworkSession.Instance.Start();
        try
        {
            lua.doString("ab.Utility.GotoScene(" + (int)SceneType.GameScene + ")");
            RunUntil(() =>
            {
                if (bar != null && (shown.Count == 0 || shown[shown.Count - 1] != bar.value))
                {
                    shown.Add(bar.value);
                }
                percent.Add((long)lua.doString("return ScriptMain.SceneManager.Instance:GetLoadProgress()"));
                return App.NetworkMonitor.GetState() == App.ClientState.InScene;
            });
        }
        finally
        {
            SceneManager.sceneLoaded -= build;
            App.NetworkSession.Instance.Stop();
            AndroidEventManager.avo.avw(SceneType.None);
        }

        Assert.Equal(StringTable.GetString880(), SceneManager.GetActiveScene().name);
        Assert.True(SceneFlow.Instance.GetCurrentLoader() is SceneTransition);
        Assert.Null(SceneFlow.Instance.GetNextLoader());
        Assert.True(EffectManager.GetGeneralEffects().IsLoaded(StringTable.GetString3262()));
        Assert.True(EffectManager.GetGeneralEffects().IsLoaded(StringTable.GetString3263()));
        // The bar rose step by step to the end, and the overlay removed itself.
        Assert.True(shown.Count > 5);
        Assert.Equal(1f, shown[shown.Count - 1]);
        PlayerLoop.RunFrame();
        Assert.True(bar == null);
        Assert.Contains(70L, percent);
        Assert.Equal(100L, percent[percent.Count - 1]);
        Assert.Equal(true, lua.doString("return ScriptMain.SceneManager.Instance:GetLoadFinish()"));
    }
}
