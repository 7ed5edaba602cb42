/*
 * Adds a Tag that PoolRouter.LoadAsset forwards to the loader together with the request's name.
 */
using Game.Core;
using UnityEngine;
using Localization;

namespace App.Clicks
{
    [SLua.CustomLuaClass]
    public class TaggedSpawnRequest : SpawnRequest
    {
        public string Tag = string.Empty;
    }
}
