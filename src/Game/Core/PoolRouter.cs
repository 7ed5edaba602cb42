/*
 * Static entry points, exposed to Lua, that route spawn, load and preload requests to objects from
 * EffectManager chosen by a small integer index. It also has two one-line pass-throughs: one pins
 * an asset bundle and one sets a sprite's keep-alive flag.
 */
using UnityEngine;
using Localization;

namespace Game.Core
{
    [SLua.CustomLuaClass]
    public class PoolRouter
    {
        private const int FirstPoolType = 0;
        private const int SecondPoolType = 1;
        private const int ThirdPoolType = 2;
        public PoolRouter() { }
        /// <summary>
        /// Uses the poolType argument, not request.PoolIndex: 0 routes to general, 1 to weapon and
        /// 2 to impact effects. An empty name or any other index returns without doing anything.
        /// </summary>
        public static void Spawn(SpawnRequest request, int poolType)
        {
            if (string.IsNullOrEmpty(request.Name)) { return; }
            if (poolType == FirstPoolType) { EffectManager.GetGeneralEffects().SpawnFromRequest(request); }
            else if (poolType == SecondPoolType) { EffectManager.GetWeaponEffects().SpawnFromRequest(request); }
            else if (poolType == ThirdPoolType) { EffectManager.GetImpactEffects().SpawnFromRequest(request); }
        }
        /// <summary>
        /// Chooses both the target and the asset type from request.PoolIndex: 0 loads a MapLib from
        /// beam effects, 1 an AudioClip from fire effects, and 2 an AudioData from spark effects.
        /// The Tag is passed through, and the payload is a one-element array holding the name.
        /// Other indexes are logged.
        /// </summary>
        public static void LoadAsset(App.Clicks.TaggedSpawnRequest request)
        {
            switch (request.PoolIndex)
            {
                case FirstPoolType:
                    {
                        EffectManager.GetBeamEffects().LoadAsset<MapLib>(request.Name, request.Callback, request.Tag, new object[] { request.Name });
                    }
                    break;
                case SecondPoolType:
                    {
                        EffectManager.GetFireEffects().LoadAsset<AudioClip>(request.Name, request.Callback, request.Tag, new object[] { request.Name });
                    }
                    break;
                case ThirdPoolType:
                    {
                        EffectManager.GetSparkEffects().LoadAsset<AudioData>(request.Name, request.Callback, request.Tag, new object[] { request.Name });
                    }
                    break;
                default:
                    {
                        Debug.LogError(StringTable.GetString741());
                    }
                    break;
            }
        }
        /// <summary>
        /// Only indexes 0 and 1 are handled, both asynchronous with bundle tracking; any other
        /// PoolIndex, including the default -1, does nothing.
        /// </summary>
        public static void PreLoad(SpawnRequest request)
        {
            if (request.PoolIndex == FirstPoolType)
            {
                EffectManager.GetGeneralEffects().Preload(request.Name, true, true, request.Callback);
            }
            else if (request.PoolIndex == SecondPoolType)
            {
                EffectManager.GetWeaponEffects().Preload(request.Name, true, true, request.Callback);
            }
        }
        public static void AddExtraLoadingSceneAssetBundleNames(string bundleName)
        {
            AssetBundleManager.GetInstance().PinBundle(bundleName);
        }
        public static void SetUiSpritePersistent(string name, bool keepAlive)
        {
            SpriteCache.SetKeepAlive(name, keepAlive);
        }
    }
}
