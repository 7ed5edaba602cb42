/*
 * Tracks the live particle effects under a rising uint id, along with named spawn limits.
 * SpawnParticle asks the explosion effect pool for an asset. OnSpawned sets up a PooledEffect,
 * registers it under the next id, and plays it unless the request's filter rejects it. Removal is
 * deferred: MarkForRemoval queues ids, and FlushRemoved drops them before and after ticking every
 * live effect. Each RateLimiter counts uses per int key up to its MaxCount, and ResetLimiters
 * zeroes all counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Effects;
using ConfigTables;

/// <summary>
/// 全局的粒子特性
/// </summary>
namespace App
{
    /// <summary>
    /// Counts how often each int key is held, capped by a byte MaxCount, so the limit is at most
    /// 255.
    /// </summary>
    internal class RateLimiter
    {
        public byte MaxCount = 0;
        private Dictionary<int, byte> counts = new Dictionary<int, byte>();

        public bool TryAcquire(int key)
        {
            // MaxCount 0 refuses every key. With MaxCount 2, key 7 can be acquired twice, and a
            // third call returns false until Release lowers the count.
            if (MaxCount <= 0)
            {
                return false;
            }
            byte count = 0;
            if (counts.TryGetValue(key, out count))
            {
                if (count >= MaxCount)
                {
                    return false;
                }
                else
                {
                    counts[key] = (byte)(count + 1);
                }
            }
            else
            {
                counts.Add(key, 1);
            }
            return true;
        }

        /// <summary>
        /// Lowers the key's count and removes the entry at zero, so the next acquire starts over at
        /// 1. An unknown key is ignored.
        /// </summary>
        public void Release(int key)
        {
            byte count = 0;
            if (counts.TryGetValue(key, out count))
            {
                if (count == 0)
                {
                    counts.Remove(key);
                    return;
                }

                count--;
                if (count == 0)
                {
                    counts.Remove(key);
                    return;
                }
                counts[key] = count;
            }
        }

        public void Clear()
        {
            counts.Clear();
        }
    }
    public static class ParticleManager
    {
        public static bool isPaused = false;

        /// <summary>
        /// Last id handed out. It is raised before use, so the first effect after Initialize gets
        /// 1.
        /// </summary>
        private static uint nextEffectId;
        private static int spawnedCount;


        // key = id
        private static Dictionary<uint, PooledEffect> effects = new Dictionary<uint, PooledEffect>();

        // 等待在下一个update中移除的粒子
        private static List<uint> pendingRemovals = new List<uint>();
        /// <summary>
        /// GameObject holding ParticleManagerDebugger, created once and kept across scene loads.
        /// </summary>
        private static GameObject debuggerObject;
        // 保存粒子数量限制的表
        private static Dictionary<string, RateLimiter> limiters = new Dictionary<string, RateLimiter>();
        public static void Initialize()
        {
            // id不能从0开始，因为他被客户端等其他逻辑用作判断是否有效的条件
            nextEffectId = 0;
            // Checking for null keeps one debugger object across repeated Initialize calls.
            if (debuggerObject == null)
            {
                debuggerObject = new GameObject(Localization.StringTable.ict(), typeof(ParticleManagerDebugger));
                UnityEngine.Object.DontDestroyOnLoad(debuggerObject);
            }
        }
        /// <summary>
        /// ClearAll and ClearAllEffects both stop every effect and zero every limiter's counts.
        /// </summary>
        public static void ClearAll()
        {
            ResetAll();
        }
        public static void ClearAllEffects()
        {
            ResetAll();
        }
        public static void FlushRemoved()
        {
            // A queued id may be queued twice or already gone, and ContainsKey makes both
            // harmless.
            for (int index = 0; index < pendingRemovals.Count; ++index)
            {
                uint id = pendingRemovals[index];
                // 可能已经被OnParticleSystemNetRecycle回收掉
                if (effects.ContainsKey(id))
                {
                    effects[id] = null;
                    effects.Remove(id);
                }
            }
            pendingRemovals.Clear();

            // Tick may call MarkForRemoval, which only appends to pendingRemovals. The dictionary
            // is not changed during this foreach, and the second pass removes those ids in the
            // same flush.
            foreach (KeyValuePair<uint, PooledEffect> kvp in effects)
            {
                if (kvp.Value != null)
                {
                    kvp.Value.Tick();
                }
            }

            for (int index = 0; index < pendingRemovals.Count; ++index)
            {
                uint id = pendingRemovals[index];
                // 可能已经被OnParticleSystemNetRecycle回收掉
                if (effects.ContainsKey(id))
                {
                    effects[id] = null;
                    effects.Remove(id);
                }
            }

            pendingRemovals.Clear();
        }
        // Function: 帧同步特效的播放入口
        public static void SpawnParticle(ParticleSpawnRequest request)
        {
            // The request travels as the callback's user data and is released in OnSpawned.
            Game.Core.EffectManager.GetExplosionEffects().SpawnAt(request.effectName, OnSpawned, request, request.position, request.rotation);
        }
        // Function: 申请特效资源完成回调
        public static void OnSpawned(UnityEngine.Object asset, object userData)
        {
            if (asset == null || userData == null)
            {
                return;
            }
            // The id is reserved before Setup and handed back on failure. If the last id is 5 and
            // setup fails, it returns to 5 and the next success gets 6.
            nextEffectId++;
            ParticleSpawnRequest request = (ParticleSpawnRequest)userData;
            PooledEffect effect = PooledEffect.RentEffect();
            if (effect.Setup((UnityEngine.GameObject)(object)asset, request, nextEffectId))
            {
                ((UnityEngine.GameObject)asset).SetActive(true);
                // The effect is registered before the filter runs, so the filter receives a valid
                // id. A rejected effect stays in the table, marked released instead of played.
                effects[nextEffectId] = effect;
                if (request.spawnFilter == null || request.spawnFilter.Invoke(request.filterArgument, nextEffectId))
                {
                    effect.PlayParticles();
                }
                else
                {
                    effect.SetReleased(true);
                }
            }
            else
            {
                // On failed setup the asset goes back to the explosion pool and the PooledEffect
                // is returned.
                Game.Core.EffectManager.GetExplosionEffects().Despawn((UnityEngine.GameObject)asset, false);
                PooledEffect.ReturnEffect(effect);
                asset = null;
                effect = null;
                nextEffectId--;
            }
            // The request is released on both the success and failure paths.
            ParticleSpawnRequest.Release(request);
        }
        // Function: 销毁特效
        public static void StopEffect(uint id)
        {
            if (effects.ContainsKey(id))
            {
                // Only detaches the effect; its entry stays in the table until MarkForRemoval and
                // FlushRemoved remove it.
                effects[id].DetachFromTarget();
            }
        }

        // Function: 获取粒子的Transform
        public static UnityEngine.Transform GetEffectTransform(uint id)
        {
            if (effects.ContainsKey(id))
            {
                return effects[id].EffectTransform();
            }
            return null;
        }
        public static void PlayEffect(uint id)
        {
            if (!isPaused)
            {
                // Ids start at 1, so 0 is never played. Null entries are skipped.
                if (id > 0 && effects.ContainsKey(id) && effects[id] != null)
                {
                    effects[id].PlayParticles();
                }
            }
        }
        // Function: 获取粒子是否显示
        public static bool IsPlaying(uint id)
        {
            if (effects.ContainsKey(id))
            {
                // An effect counts as playing while it is registered and not marked released, and
                // unknown ids return false.
                return !effects[id].IsReleased();
            }
            return false;
        }
        // Function: 添加到待删除列表
        public static void MarkForRemoval(uint id)
        {
            // Only queues the id, and duplicates are allowed.
            pendingRemovals.Add(id);
        }
        private static void ResetAll()
        {
            StopAll();
            ResetLimiters();
        }
        public static void StopAll()
        {
            // Every effect's target is cleared, then the table and the removal queue are emptied.
            foreach (KeyValuePair<uint, PooledEffect> kvp in effects)
            {
                if (kvp.Value != null)
                {
                    kvp.Value.ClearTarget();
                }
            }
            effects.Clear();
            pendingRemovals.Clear();
        }
        // Function: 隐藏
        public static void DespawnEffect(uint id)
        {
            if (effects.ContainsKey(id) && !effects[id].IsReleased())
            {
                effects[id].SetReleased(true);
            }
        }
        public static void RestartEffect(uint id, float delay)
        {
            // Sets the release delay first, then marks the effect released through DespawnEffect.
            // Both act only on registered effects that are not yet released.
            if (effects.ContainsKey(id) && !effects[id].IsReleased())
            {
                effects[id].SetReleaseDelay(delay);
                DespawnEffect(id);
            }
        }

        // Property: 场景是否解除上锁 解锁为false
        public static bool GetIsPaused()
        {
            return isPaused;
        }
        public static void SetIsPaused(bool paused)
        {
            // Whether the value is true or false, every live effect is marked released. PlayEffect
            // refuses to play while the flag is true.
            isPaused = paused;

            // 上锁一定要解决ParticleManager的显示
            foreach (KeyValuePair<uint, PooledEffect> kvp in effects)
            {
                if (kvp.Value != null && !kvp.Value.IsReleased())
                {
                    kvp.Value.SetReleased(true);
                }
            }
        }
        // Function: 粒子数量统计
        public static bool TryConsumeLimit(string name, int key)
        {
            RateLimiter limiter;
            // A name with no limiter, or a null one, is unlimited and returns true.
            if (limiters.TryGetValue(name, out limiter))
            {
                if (limiter != null)
                {
                    return limiter.TryAcquire(key);
                }
            }
            return true;
        }
        // Function: 粒子销毁
        public static void ReleaseLimit(string name, int key)
        {
            RateLimiter limiter;
            if (limiters.TryGetValue(name, out limiter))
            {
                if (limiter != null)
                {
                    limiter.Release(key);
                }
            }
        }
        // Function: 每隔一段时间可以重新计数
        public static void ResetLimiters()
        {
            // Counts are cleared while each MaxCount is kept.
            foreach (KeyValuePair<string, RateLimiter> kvp in limiters)
            {
                kvp.Value.Clear();
            }
        }
        // Function: 初始化配置表
        public static void AddLimiter(string name, byte maxCount)
        {
            RateLimiter limiter = new RateLimiter();
            limiter.MaxCount = maxCount;
            // Dictionary.Add throws on a duplicate name, so each name can be added only once.
            limiters.Add(name, limiter);
        }
    }
}
