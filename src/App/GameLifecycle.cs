/*
 * Runs the app's startup, shutdown and per-frame work in three stages, StartupBase, StartBase and
 * StartGame, each calling many subsystems in a fixed order. The flags set at the end of StartBase
 * and StartGame record which stages finished. Shutdown tears down only those stages, and the
 * per-frame hooks skip game-level work until StartGame has completed. Asset bundle teardown and
 * log shutdown run in Shutdown whatever the flags say.
 */
namespace App
{
    using UnityEngine;

    internal static class GameLifecycle
    {
        private static bool baseStarted = false;
        private static bool gameStarted = false;

        public static void StartupBase()
        {
            NetworkMonitor.Initialize();
            ConfigTables.LogManager.Start();
            Game.Core.ResourceStartup.Instance.StartLoading();
            Game.Core.AssetBundleManager.GetInstance().Setup();
        }

        public static void StartBase()
        {
            LuaTableHandle.StartLuaServer();
            NetworkSession.Instance.Start();
            PoolRegistry.Instance.InitializeAll();
            Game.Core.EffectManager.InitializePools();
            // Set last, so if any earlier call throws, Shutdown will not try to undo this stage.
            baseStarted = true;
        }

        public static void StartGame()
        {
            LuaTableHandle.RunBootstrapScript();
            LuaTableHandle handle = LuaTableHandle.LoadExistingHandle(Localization.StringTable.hyd());
            handle.CallFunction(Localization.StringTable.hye(), new object[0]);
            LuaTableHandle.ReleaseHandle(handle);
            NetworkMonitor.EnsureScript();
            Game.Core.VersionStrings.Instance.LoadVersions();
            ConfigTables.ConfigLoader.LoadAll();
            ConfigTables.TouchInputRelay.Instance.RegisterTouchEvents();
            Game.Core.PoolManager.Instance.Startup();
            Game.Core.LanguageManager.dpt();
            // The event dispatcher's table is created only here, so subscribing or dispatching
            // before StartGame only logs errors.
            EventDispatcher.Instance.Initialize();
            ConfigTables.AndroidEventManager.avo.ResetPanels();
            ParticleManager.Initialize();
            Game.Core.LanguageManager2.Instance.LoadCurrentFont();
            Game.Core.ShareManager.Instance().Initialize();
            // Set last for the same reason as in StartBase; it also turns on the game-level work
            // in UpdateFrame and LateUpdateFrame.
            gameStarted = true;
        }

        public static void Shutdown()
        {
            // Game-level teardown runs before base teardown, the reverse of the startup order.
            if (gameStarted)
            {
                Game.Core.VersionStrings.Instance.Reset();
                ConfigTables.TouchInputRelay.Instance.ClearTouchEvents();
                Game.Core.PoolManager.Instance.Shutdown();
                EventDispatcher.Instance.Clear();
                NetworkSession.Instance.Stop();
                ConfigTables.AndroidEventManager.avo.CloseAllPanels();
                ParticleManager.ClearAll();
                Game.Core.EffectManager.ShutdownPools();
                Game.Core.ShaderRegistry.Instance().ClearShaders();
                Game.Core.ShareManager.Instance().ClearQrCache();
            }
            if (baseStarted)
            {
                NetworkSession.Instance.Stop();
                PoolRegistry.Instance.ClearAll();
            }
            Game.Core.AssetBundleManager.GetInstance().Teardown();
            ConfigTables.LogManager.Stop();
        }

        public static void UpdateFrame()
        {
            // The network session and asset bundle cleanup timer tick every frame, even before
            // StartGame.
            NetworkSession.Instance.Update();
            Game.Core.AssetBundleManager.GetInstance().UpdateCleanupTimer();
            if (gameStarted)
            {
                NetworkMonitor.CheckReachability();
                Game.Core.SceneFlow.Instance.FinishCurrentLoader();
                ConfigTables.AndroidEventManager.avo.HandleBackKey();
                Game.Core.GameTimer.Tick();
                LuaTableHandle.ThrottledGcStep();
                Game.Core.EffectManager.RefreshEffectBudgets();
            }
        }

        public static void LateUpdateFrame()
        {
            if (gameStarted)
            {
                // Particle removals are flushed in LateUpdate, after every Update of the frame.
                ParticleManager.FlushRemoved();
            }
        }

        public static void FixedUpdateFrame()
        {
        }

        public static void ReservedHookA()
        {
        }

        public static void ReservedHookB()
        {
        }
    }
}
