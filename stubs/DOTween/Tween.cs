// DOTween stand-in (the tween library is an Asset Store package that no registry serves): tweens
// that move a value from its start to its end over the duration with the ease, with delay, loops
// (restart, yoyo, incremental) and callbacks, and sequences that play tweens one after another.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float m_Duration;
        internal float m_Delay;
        internal int m_Loops = 1;
        internal LoopType m_LoopType = LoopType.Restart;
        internal Ease m_Ease = Ease.OutQuad;
        internal bool m_AutoKill = true;
        internal bool m_IsIndependentUpdate;
        internal bool m_IsPlaying = true;
        internal bool m_IsActive = true;
        internal bool m_IsComplete;
        internal bool m_HasStarted;
        // Time since the (re)start, delay included, and the loops done so far.
        internal float m_Elapsed;
        internal int m_CompletedLoops;
        internal int m_CreatedFrame;
        // Bumped by every jump (Restart, Kill, a new Goto), so a callback that moves the tween
        // stops the Goto that called it.
        internal int m_Version;
        internal Sequence m_Sequence;
        internal TweenCallback m_OnStart;
        internal TweenCallback m_OnStepComplete;
        internal TweenCallback m_OnComplete;

        public object target { get; set; }

        public Tween Play()
        {
            if (m_IsActive)
            {
                m_IsPlaying = true;
            }
            return this;
        }

        public Tween Pause()
        {
            if (m_IsActive)
            {
                m_IsPlaying = false;
            }
            return this;
        }

        /// <summary>Rewinds (delay included) to the start values and plays again.</summary>
        public void Restart()
        {
            if (!m_IsActive)
            {
                return;
            }
            m_Version++;
            Rewind();
            if (m_HasStarted)
            {
                ApplyAt(0, 0f, false);
            }
            m_IsPlaying = true;
        }

        public void Kill(bool complete = false)
        {
            if (!m_IsActive)
            {
                return;
            }
            if (complete && !m_IsComplete)
            {
                Goto(TotalLength(), true);
            }
            m_Version++;
            m_IsActive = false;
            m_IsPlaying = false;
            DOTween.Remove(this);
        }

        public bool IsActive()
        {
            return m_IsActive;
        }

        public bool IsPlaying()
        {
            return m_IsActive && m_IsPlaying && !m_IsComplete;
        }

        public Tween SetAutoKill(bool autoKillOnCompletion)
        {
            m_AutoKill = autoKillOnCompletion;
            return this;
        }

        public Tween SetDelay(float delay)
        {
            m_Delay = delay;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            m_Ease = ease;
            return this;
        }

        /// <summary>loops -1 loops forever.</summary>
        public Tween SetLoops(int loops)
        {
            m_Loops = loops == 0 ? 1 : loops;
            return this;
        }

        public Tween SetLoops(int loops, LoopType loopType)
        {
            m_LoopType = loopType;
            return SetLoops(loops);
        }

        /// <summary>true: the tween runs on real time, so Time.timeScale does not slow it.</summary>
        public Tween SetUpdate(bool isIndependentUpdate)
        {
            m_IsIndependentUpdate = isIndependentUpdate;
            return this;
        }

        public Tween OnStart(TweenCallback action)
        {
            m_OnStart = action;
            return this;
        }

        public Tween OnStepComplete(TweenCallback action)
        {
            m_OnStepComplete = action;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            m_OnComplete = action;
            return this;
        }

        internal void Update(float deltaTime)
        {
            if (m_IsActive && m_IsPlaying && !m_IsComplete)
            {
                Goto(m_Elapsed + deltaTime, true);
            }
        }

        // Delay plus every loop; a tween that loops forever counts one loop.
        internal float TotalLength()
        {
            return m_Delay + m_Duration * (m_Loops > 0 ? m_Loops : 1);
        }

        internal virtual void Rewind()
        {
            m_Elapsed = 0f;
            m_CompletedLoops = 0;
            m_IsComplete = false;
        }

        // Puts the tween at the given time since its start: waits out the delay, starts (reading
        // the start values), passes loop ends and the end, with their callbacks when fire is set.
        internal void Goto(float time, bool fire)
        {
            int version = ++m_Version;
            m_Elapsed = time;
            if (time < m_Delay)
            {
                return;
            }
            if (!m_HasStarted)
            {
                m_HasStarted = true;
                Startup();
                if (fire && m_OnStart != null)
                {
                    m_OnStart();
                    if (version != m_Version)
                    {
                        return;
                    }
                }
            }
            float local = time - m_Delay;
            int cycle = m_Duration > 0f ? (int)(local / m_Duration) : int.MaxValue;
            int lastLoop = m_Loops > 0 ? m_Loops : (m_Duration > 0f ? int.MaxValue : 1);
            while (m_CompletedLoops < cycle && m_CompletedLoops < lastLoop)
            {
                ApplyAt(m_CompletedLoops, m_Duration, fire);
                m_CompletedLoops++;
                if (fire && m_OnStepComplete != null)
                {
                    m_OnStepComplete();
                    if (version != m_Version)
                    {
                        return;
                    }
                }
            }
            if (m_CompletedLoops >= lastLoop)
            {
                ApplyAt(lastLoop - 1, m_Duration, fire);
                m_IsComplete = true;
                if (fire && m_OnComplete != null)
                {
                    m_OnComplete();
                    if (version != m_Version)
                    {
                        return;
                    }
                }
                if (m_AutoKill && m_Sequence == null)
                {
                    Kill(false);
                }
                return;
            }
            ApplyAt(cycle, local - cycle * m_Duration, fire);
        }

        // Sets the value for the given time since the start, with no callbacks and no loop count.
        internal void Seek(float time)
        {
            if (!m_HasStarted)
            {
                m_HasStarted = true;
                Startup();
            }
            int lastLoop = m_Loops > 0 ? m_Loops : 1;
            float local = Mathf.Max(0f, time - m_Delay);
            int cycle = m_Duration > 0f ? (int)(local / m_Duration) : lastLoop;
            if (cycle >= lastLoop)
            {
                ApplyAt(lastLoop - 1, m_Duration, false);
            }
            else
            {
                ApplyAt(cycle, local - cycle * m_Duration, false);
            }
        }

        // Progress of the value within the given loop at the given position: yoyo loops run
        // backwards every other time, incremental loops go on from where the last one ended.
        internal virtual void ApplyAt(int cycle, float position, bool fire)
        {
            float t = m_Duration > 0f ? Mathf.Clamp01(position / m_Duration) : 1f;
            float k;
            if (m_LoopType == LoopType.Yoyo && cycle % 2 == 1)
            {
                k = EaseCurves.Evaluate(m_Ease, 1f - t);
            }
            else if (m_LoopType == LoopType.Incremental)
            {
                k = cycle + EaseCurves.Evaluate(m_Ease, t);
            }
            else
            {
                k = EaseCurves.Evaluate(m_Ease, t);
            }
            SetValue(k);
        }

        internal virtual void Startup()
        {
        }

        internal virtual void SetValue(float k)
        {
        }
    }

    public abstract class Tweener : Tween
    {
    }

    // A tween between a start read from the getter when it starts and a fixed end.
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> m_Getter;
        private readonly DOSetter<T> m_Setter;
        private readonly T m_End;
        private readonly Func<T, T, float, T> m_Lerp;
        private T m_Start;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            m_Getter = getter;
            m_Setter = setter;
            m_End = endValue;
            m_Duration = duration;
            m_Lerp = lerp;
            DOTween.Add(this);
        }

        internal override void Startup()
        {
            m_Start = m_Getter();
        }

        internal override void SetValue(float k)
        {
            m_Setter(m_Lerp(m_Start, m_End, k));
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<Tween> m_Children = new List<Tween>();
        private readonly List<float> m_Starts = new List<float>();
        private int m_LastCycle;

        internal Sequence()
        {
            m_Ease = Ease.Linear;
            DOTween.Add(this);
        }

        /// <summary>Adds the tween at the end; from then on the sequence moves it.</summary>
        public Sequence Append(Tween t)
        {
            if (t == null || !t.m_IsActive)
            {
                return this;
            }
            DOTween.Remove(t);
            t.m_Sequence = this;
            t.m_IsPlaying = true;
            if (t.m_Loops < 0)
            {
                t.m_Loops = 1;
            }
            m_Children.Add(t);
            m_Starts.Add(m_Duration);
            m_Duration += t.TotalLength();
            return this;
        }

        internal override void Rewind()
        {
            base.Rewind();
            RewindChildren();
            m_LastCycle = 0;
        }

        private void RewindChildren()
        {
            foreach (Tween child in m_Children)
            {
                child.Rewind();
            }
        }

        // Each child is put at its own time; going backwards (yoyo) only sets values.
        internal override void ApplyAt(int cycle, float position, bool fire)
        {
            if (cycle != m_LastCycle)
            {
                m_LastCycle = cycle;
                RewindChildren();
            }
            bool backwards = m_LoopType == LoopType.Yoyo && cycle % 2 == 1;
            float t = m_Duration > 0f ? Mathf.Clamp01(position / m_Duration) : 1f;
            float p = EaseCurves.Evaluate(m_Ease, backwards ? 1f - t : t) * m_Duration;
            for (int i = 0; i < m_Children.Count; i++)
            {
                Tween child = m_Children[i];
                float local = Mathf.Clamp(p - m_Starts[i], 0f, child.TotalLength());
                if (!child.m_IsActive)
                {
                    continue;
                }
                if (backwards)
                {
                    if (child.m_HasStarted)
                    {
                        child.Seek(local);
                    }
                }
                else if (p >= m_Starts[i] && !child.m_IsComplete)
                {
                    child.Goto(local, fire);
                }
            }
        }
    }
}
