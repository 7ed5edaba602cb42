/*
 * Wraps one spawned effect GameObject so the wrapper can be reused through a pool. Setup copies a
 * ParticleSpawnRequest into placement, lifetime and target fields and gathers the particle
 * systems, and the owner then calls Tick each frame. Tick stops the effect when a required target
 * goes inactive, when a positive duration runs out, or when every gathered particle system is
 * dead. StopEffect either releases at once or, with fade-out, only disables emission and lets Tick
 * release once no particles remain. SetReleased(true) frees the limit slot, fires OnFinished,
 * gives the GameObject back to the explosion cache or unparents it, and returns this wrapper to
 * PoolRegistry.EffectPool.
 */
using System.Collections;
using System.Collections.Generic;
using App;
using Game.Core;
using Localization;
using UnityEngine;

namespace Effects
{
    public class PooledEffect : PooledObject
    {
        /// <summary>
        /// The entity transform.
        /// </summary>
        private Transform targetTransform;

        /// <summary>
        /// The rising VFX go.
        /// </summary>
        private GameObject effectObject;

        /// <summary>
        /// The rising VFX transform.
        /// </summary>
        private Transform effectTransform;

        /// <summary>
        /// The instance name with cloneSuffix removed. SetReleased passes it with limitSlot to
        /// ParticleManager.ReleaseLimit.
        /// </summary>
        private string effectName = string.Empty;

        /// <summary>The vfxid.</summary>
        private uint effectId;

        /// <summary>
        /// True once SetReleased(true) has run. Tick's particle-finished branch skips released
        /// effects.
        /// </summary>
        private bool isReleased;

        private float releaseDelay = -1;

        /// <summary>持续时间</summary>
        private float remainingLife = -1;

        /// <summary>The cur time.</summary>
        private float currentTime;

        /// <summary>The move.</summary>
        private Vector3 moveOffset;

        /// <summary>The rotation vextor.</summary>
        private Vector3 rotationVector;

        /// <summary>
        /// Set from request.isPaused in Setup, and cleared by CheckDirection when there is no
        /// target. While it is set, Tick stops the effect as soon as the target is lost.
        /// </summary>
        private bool followDirection;

        /// <summary>The binding bone name.</summary>
        private string boneName;

        /// <summary>Whether to bind to a bone.</summary>
        private bool bindToBone;

        /// <summary>Whether to rotate with the character.</summary>
        private bool rotateWithTarget;

        /// <summary>
        /// Set from request.isStarted. It makes StopEffect only disable emission, and Tick then
        /// releases the effect when CountParticles reaches zero.
        /// </summary>
        private bool fadeOutOnStop;

        /// <summary>Whether the effects stop.</summary>
        private bool emissionStopped;

        /// <summary>The entity parent.</summary>
        private Transform parentTransform;

        /// <summary>
        /// Copied from request.sortingOrder. The value -1 means there is no slot, so
        /// ParticleManager.ReleaseLimit is skipped on release.
        /// </summary>
        private int limitSlot = -1;

        /// <summary>
        /// Filled in Setup only when the prefab has no Animator or Animation among its children.
        /// The pause, play, stop, emission and count methods act on this list alone.
        /// </summary>
        private readonly List<ParticleSystem> particleSystems = new List<ParticleSystem>();

        /// <summary>
        /// Scratch list used by Setup only to test whether any Animator exists; it is cleared right
        /// after the test.
        /// </summary>
        private readonly List<Animator> animators = new List<Animator>();

        /// <summary>
        /// Scratch list used by Setup only to test whether any Animation exists; it is cleared
        /// right after the test.
        /// </summary>
        private readonly List<Animation> animations = new List<Animation>();

        private bool isPaused;

        /// <summary>
        /// Set from request.isAutoRelease. When it is set, ApplyMove, CheckDirection and CheckBone
        /// pin the effect to fixedPosition instead of applying the offset.
        /// </summary>
        private bool useFixedPosition;

        /// <summary>
        /// Copied from request.lookDirection in Setup.
        /// </summary>
        private Vector3 fixedPosition;

        public static int InstanceCount = 0;

        private F3DBeamExList beamList;

        /// <summary>
        /// Text stripped from GameObject names to form effectName. It is read from StringTable
        /// once, when the class is first used.
        /// </summary>
        private static readonly string cloneSuffix = StringTable.GetText131();

        /// <summary>效果结束通知</summary>
        public FinishedCallback OnFinished = null;

        public delegate void FinishedCallback();

        /// <summary>
        /// Renting runs the same reset as returning, so every rented wrapper starts from the
        /// cleared state.
        /// </summary>
        public override void OnTakenFromPool()
        {
            ResetForPool();
        }

        /// <summary>
        /// Clears per-use state and drops OnFinished without invoking it. The beam list is told to
        /// clear its agent target before the reference is dropped. useFixedPosition, fixedPosition,
        /// rotationVector and effectName are not touched here, and keep their values until the next
        /// Setup overwrites them.
        /// </summary>
        public override void ResetForPool()
        {
            targetTransform = null;
            limitSlot = -1;
            effectObject = null;
            effectTransform = null;
            releaseDelay = -1;
            effectId = 0;
            isReleased = false;
            remainingLife = -1;
            currentTime = 0;
            moveOffset = Vector3.zero;
            followDirection = false;
            OnFinished = null;

            boneName = null;
            bindToBone = false;
            rotateWithTarget = false;
            fadeOutOnStop = false;
            emissionStopped = false;

            particleSystems.Clear();

            isPaused = false;

            if (null != beamList)
            {
                beamList.ClearAgentTarget();
                beamList = null;
            }
        }

        public static PooledEffect RentEffect()
        {
            // Goes through the shared PoolRegistry singleton, whose EffectPool holds at most 200
            // idle wrappers.
            return App.PoolRegistry.Instance.EffectPool.Rent();
        }

        public static void ReturnEffect(PooledEffect effect)
        {
            // When 200 wrappers are already idle, the pool drops this one without resetting it.
            App.PoolRegistry.Instance.EffectPool.Return(effect);

        }

        /// <summary>
        /// Setting emissionStopped makes Tick skip its target and lifetime checks. Existing
        /// particles keep simulating, because only the emission module is switched off.
        /// </summary>
        public virtual void DisableEmission()
        {
            emissionStopped = true;
            for (int i = 0; i < particleSystems.Count; i++)
            {
                var ps = particleSystems[i];
                if (null != ps)
                {
                    // ps.emission returns a module handle, and setting enabled on this local copy
                    // still writes through to the particle system.
                    var emissionModule = ps.emission;
                    emissionModule.enabled = false;
                }
            }
        }

        /// <summary>
        /// Does nothing unless DisableEmission ran. Otherwise it stops each system from emitting,
        /// keeping live particles, and turns emission back on, so a reused GameObject emits again.
        /// </summary>
        public virtual void EnableEmission()
        {
            if (!emissionStopped)
            {
                return;
            }

            emissionStopped = false;
            for (int i = 0; i < particleSystems.Count; i++)
            {
                var ps = particleSystems[i];
                if (null != ps)
                {
                    ps.Stop(false);
                    var emissionModule = ps.emission;
                    emissionModule.enabled = true;
                }
            }
        }

        /// <summary>
        /// Despawns the GameObject into the explosion PrefabCache when that cache exists. After
        /// EffectManager.ShutdownPools the cache is null, so the object is only unparented.
        /// </summary>
        public virtual void DetachEffectObject()
        {
            if (null != effectObject)
            {
                if (EffectManager.GetExplosionEffects() != null)
                {
                    EffectManager.GetExplosionEffects().Despawn(effectObject, false);
                }
                else
                {
                    effectTransform.parent = null;
                }
            }
        }

        private IEnumerator ReleaseAfterDelay(float delay)
        {
            // Waits the given number of seconds of scaled time, then does the same
            // despawn-or-unparent as DetachEffectObject on whatever effectObject holds at that
            // moment.
            yield return new WaitForSeconds(delay);
            if (null != effectObject)
            {
                if (EffectManager.GetExplosionEffects() != null)
                {
                    EffectManager.GetExplosionEffects().Despawn(effectObject, false);
                }
                else
                {
                    effectTransform.parent = null;
                }
            }
        }

        #region api

        #region 特效控制相关
        /// <summary>Reset this instance.</summary>
        public void ClearTarget()
        {
            // Drops the target and the callback without invoking OnFinished, then despawns or
            // unparents the object. isReleased and the pool are left untouched.
            targetTransform = null;
            OnFinished = null;

            if (null != effectObject)
            {
                if (EffectManager.GetExplosionEffects() != null)
                {
                    EffectManager.GetExplosionEffects().Despawn(effectObject, false);
                }
                else
                {
                    effectTransform.parent = null;
                }
            }
        }

        /// <summary>Checks the move.</summary>
        private void ApplyMove()
        {
            // A fixed position overrides the offset entirely.
            if (useFixedPosition)
            {
                ApplyFixedPosition();
                return;
            }

            // The offset is given in the target's local axes and is added to the current position.
            // For example, an offset of (0,0,1) on a target yawed 90 degrees moves the effect one
            // unit along world +X.
            if (moveOffset != Vector3.zero && null != targetTransform)
            {
                effectTransform.position += targetTransform.rotation * moveOffset;
            }
        }

        /// <summary>Checks the rotate.</summary>
        private void ApplyRotation()
        {
            // rotationVector, copied from request.scale, is applied as Euler degrees around the
            // world axes, on top of the prefab's own rotation.
            if (rotationVector == Vector3.zero)
            {
                return;
            }

            effectTransform.Rotate(rotationVector, Space.World);
        }

        /// <summary>Checks the character direction.</summary>
        private void CheckDirection()
        {
            // Without a target the follow flag is cleared, so Tick's target-lost stop then depends
            // on bindToBone alone.
            if (null == targetTransform)
            {
                followDirection = false;
                return;
            }

            if (useFixedPosition)
            {
                ApplyFixedPosition();
                return;
            }
        }

        /// <summary>Checks the binding bone.</summary>
        private void CheckBone()
        {
            if (null == targetTransform)
            {
                return;
            }

            if (useFixedPosition)
            {
                ApplyFixedPosition();
                return;
            }
        }

        /// <summary>Checks the position.</summary>
        private void ApplyFixedPosition()
        {
            effectTransform.position = fixedPosition;
        }

        /// <summary>Initializes the instance.</summary>
        /// <returns>Returns <c>true</c> if the initialization was successful; otherwise <c>false</c>.</returns>
        public bool Setup(GameObject effect, ParticleSpawnRequest request, uint id)
        {
            // Returns before touching any field, so a failed Setup leaves the wrapper as it was.
            if (null == effect)
            {
                return false;
            }

            // Durations up to 0.0001 count as endless. remainingLife -1 means only the particles
            // ending or an explicit StopEffect finishes the effect. A duration of 0.00005 gives
            // -1, and a duration of 2 gives 2.
            if (request.duration <= 0.0001f)
            {
                //永久动作场景物体
                remainingLife = -1;
            }
            else
            {
                remainingLife = request.duration;
            }

            // Request fields are copied as assigned here: sortingOrder goes to limitSlot, isPaused
            // to followDirection and config to OnFinished.
            limitSlot = request.sortingOrder;
            followDirection = request.isPaused;
            effectId = id;

            OnFinished = request.config;
            isPaused = false;
            effectObject = effect;
            effectName = effect.name.Replace(cloneSuffix, string.Empty);
            // With false, SetReleased only sets the flag, and none of the release steps run.
            SetReleased(false);
            effectTransform = effectObject.transform;
            fadeOutOnStop = request.isStarted;
            // Children are searched including inactive ones. An effect with any Animator or
            // Animation gets no particle list, so AreParticlesFinished stays false. It then ends
            // only by duration, target loss or an explicit stop.
            effectObject.GetComponentsInChildren<Animator>(true, animators);
            effectObject.GetComponentsInChildren<Animation>(true, animations);
            if (animators.Count > 0 || animations.Count > 0)
            {
                animators.Clear();
                animations.Clear();
            }
            else
            {
                particleSystems.Clear();
                effectObject.GetComponentsInChildren<ParticleSystem>(true, particleSystems);
            }

            useFixedPosition = request.isAutoRelease;
            fixedPosition = request.lookDirection;

            bindToBone = request.isVisible;
            if (bindToBone)
            {
                // filterArgument is cast to string only when bone binding is on. A value that is
                // not a string throws InvalidCastException here.
                boneName = (string)request.filterArgument;
            }

            rotateWithTarget = request.isDetached;

            moveOffset = request.offset;
            rotationVector = request.scale;

            // The position is set before the target. ApplyMove later adds the offset to it, or
            // replaces it with fixedPosition in fixed-position mode.
            effectTransform.position = request.position;
            targetTransform = request.parent;

            // Only objects carrying the GameTags.TagName19 tag get a beam list. ResetForPool
            // clears that list's agent target.
            if (effectObject.CompareTag(GameTags.TagName19))
            {
                beamList = effectObject.GetComponent<F3DBeamExList>();
            }

            // The order matters. CheckDirection needs targetTransform from just above, and
            // ApplyMove runs last so the offset lands on request.position.
            CheckDirection();
            ApplyRotation();
            ApplyMove();

            return true;
        }

        /// <summary>
        /// An empty list reports "not finished", so effects without particle systems never end
        /// through this check. Systems are tested without children because each child system is its
        /// own list entry.
        /// </summary>
        private bool AreParticlesFinished()
        {
            if (particleSystems.Count == 0)
            {
                return false;
            }

            for (int i = 0; i < particleSystems.Count; i++)
            {
                var ps = particleSystems[i];
                if (null != ps && ps.IsAlive(false))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>Update this instance.</summary>
        public void Tick()
        {
            // There is nothing to drive until Setup succeeds. ResetForPool clears effectObject, so
            // a released wrapper also stops here.
            if (null == effectObject)
            {
                return;
            }

            // While fading out, only the particle count is watched. For example, 12 live particles
            // keep the effect alive until they all die, and then SetReleased(true) runs.
            if (emissionStopped)
            {
                if (fadeOutOnStop && CountParticles() <= 0)
                {
                    SetReleased(true);
                }

                return;
            }

            // A target whose GameObject is inactive is dropped, and the effect is unparented so it
            // no longer follows that hierarchy.
            if (null != targetTransform)
            {
                if (null == targetTransform.gameObject || !targetTransform.gameObject.activeSelf || !targetTransform.gameObject.activeSelf)
                {
                    targetTransform = null;
                    effectTransform.parent = null;
                }
            }

            // Effects that follow the target or are bound to a bone cannot outlive the target.
            if (followDirection || bindToBone)
            {
                if (null == targetTransform)
                {
                    StopEffect();
                    return;
                }
            }

            //持续时间特效
            if (GetRemainingLife() > 0)
            {
                // Counts down by GameTimer's delta. For example, a life of 2 with 0.5 per tick
                // reaches 0 on the fourth tick, and the effect stops then.
                SetRemainingLife(GetRemainingLife() - GameTimer.GetDeltaTime());
                if (GetRemainingLife() <= 0)
                {
                    StopEffect();
                }
            }
            else if (!IsReleased() && AreParticlesFinished()) //非持续时间特效
            {
                // Endless effects end once every gathered system is dead.
                StopEffect();
            }
        }
        #endregion

        #region 特效生命周期相关
        /// <summary>Cleanup this instance.</summary>
        public void DetachFromTarget()
        {
            // The effect keeps running but no longer follows the target. If followDirection or
            // bindToBone is set, Tick stops it on its next call.
            targetTransform = null;
            effectTransform.parent = null;
        }

        private void ClearFinishedCallback()
        {
            OnFinished = null;
        }

        /// <summary>
        /// Pauses each system on its own and records isPaused.
        /// </summary>
        public virtual void PauseParticles()
        {
            for (int i = 0; i < particleSystems.Count; i++)
            {
                var ps = particleSystems[i];
                if (null != ps)
                {
                    ps.Pause(false);
                }
            }

            isPaused = true;
        }

        /// <summary>
        /// Play resumes paused systems and restarts stopped ones, then clears isPaused.
        /// </summary>
        public virtual void PlayParticles()
        {
            for (int i = 0; i < particleSystems.Count; i++)
            {
                var ps = particleSystems[i];
                if (null != ps)
                {
                    ps.Play(false);
                }
            }

            isPaused = false;
        }

        /// <summary>
        /// Rewinds each system to time 0 before playing, so it replays from the start. isPaused
        /// keeps its value.
        /// </summary>
        public virtual void RestartParticles()
        {
            for (int i = 0; i < particleSystems.Count; i++)
            {
                var ps = particleSystems[i];
                if (null != ps)
                {
                    ps.time = 0;
                    ps.Play(false);
                }
            }
        }

        /// <summary>
        /// Makes the same calls as PlayParticles, but isPaused keeps its value.
        /// </summary>
        public virtual void ResumeParticles()
        {
            for (int i = 0; i < particleSystems.Count; i++)
            {
                var ps = particleSystems[i];
                if (null != ps)
                {
                    ps.Play(false);
                }
            }
        }

        /// <summary>
        /// With fade-out, only emission is cut and the release waits for Tick. Otherwise the
        /// systems stop emitting, and the wrapper is released and returned to the pool in the same
        /// call, so callers must not use it afterwards.
        /// </summary>
        public virtual void StopEffect()
        {
            if (fadeOutOnStop)
            {
                DisableEmission();
                return;
            }

            for (int i = 0; i < particleSystems.Count; i++)
            {
                var ps = particleSystems[i];
                if (null != ps)
                {
                    ps.Stop(false);
                }
            }

            SetReleased(true);
        }

        #endregion

        #region 特效属性相关
        public float GetReleaseDelay()
        {
            return releaseDelay;
        }

        public void SetReleaseDelay(float delay)
        {
            releaseDelay = delay;
        }

        /// <summary>Gets the rising VFX transform.</summary>
        public Transform EffectTransform()
        {
            return effectTransform;
        }

        /// <summary>Gets the is end.</summary>
        public bool IsReleased()
        {
            return isReleased;
        }

        /// <summary>Sets the end state.</summary>
        public void SetReleased(bool released)
        {
            // The order matters. Emission is re-enabled, the limit slot is freed and the callback
            // is fired while the fields are still set. ReturnEffect comes last because
            // ResetForPool clears those fields.
            isReleased = released;
            if (isReleased)
            {
                EnableEmission();
                if (limitSlot != -1 && null != effectObject)
                {
                    ParticleManager.ReleaseLimit(effectName, limitSlot);
                }

                ResetBoundBone();
                targetTransform = null;
                if (null != OnFinished)
                {
                    // The callback is nulled after it runs, so it fires at most once per use.
                    OnFinished();
                    OnFinished = null;
                }

                DetachEffectObject();
                // ParticleManager is handed the id after the GameObject has been despawned or
                // unparented.
                ParticleManager.MarkForRemoval(effectId);
                ReturnEffect(this);
            }
        }

        /// <summary>数据的持续秒数，如果数据为0，则认为，事件需要逻辑触发结束</summary>
        public float GetRemainingLife()
        {
            return remainingLife;
        }

        public void SetRemainingLife(float life)
        {
            remainingLife = life;
        }

        private void ResetBoundBone()
        {
        }
        #endregion

        /// <summary>统计特效粒子数量</summary>
        public int CountParticles()
        {
            // Sums the live particles across the gathered systems. The sum is 0 when the list is
            // empty, which lets a fading effect without particle systems release on its next tick.
            int ret = 0;
            for (int i = 0; i < particleSystems.Count; i++)
            {
                var ps = particleSystems[i];
                if (null != ps)
                {
                    ret += ps.particleCount;
                }
            }

            return ret;
        }

        #endregion
    }
}
