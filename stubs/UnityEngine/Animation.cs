// Engine stand-in (Unity is not rebuilt): animators and particle systems; nothing is drawn, they
// keep and report the state the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
    }

    public sealed class Animation : Behaviour
    {
        private bool m_Playing;

        /// <summary>The default clip.</summary>
        public AnimationClip clip;

        public bool isPlaying { get { return m_Playing; } }

        /// <summary>Plays the default clip; false when there is none.</summary>
        public bool Play()
        {
            if (clip == null)
            {
                return false;
            }
            m_Playing = true;
            return true;
        }
    }

    /// <summary>
    /// A particle system without particles. It emits while playing (a looping system until it is
    /// stopped, any other for its duration) and its particles live for one duration after the
    /// emission ends, so it is alive while playing and for its duration after. It runs on the game
    /// clock and stands still while paused.
    /// </summary>
    public sealed class ParticleSystem : Component
    {
        private enum State
        {
            Stopped,
            Playing,
            Paused,
        }

        private State m_State;
        [SerializeField] private bool m_EmissionEnabled = true;
        // Playback time and the life left to the particles, both as of m_Stamp (Time.time).
        private float m_Playhead;
        private float m_Life;
        private float m_Stamp;

        /// <summary>Seconds of one cycle; also the stand-in's particle lifetime.</summary>
        public float duration = 5f;
        public bool loop = true;
        public float startSize = 1f;

        public struct EmissionModule
        {
            private readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system)
            {
                m_System = system;
            }

            public bool enabled
            {
                get { return m_System.m_EmissionEnabled; }
                set
                {
                    m_System.Sync();
                    m_System.m_EmissionEnabled = value;
                    m_System.Sync();
                }
            }
        }

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public bool isPlaying
        {
            get
            {
                Sync();
                return m_State == State.Playing;
            }
        }

        /// <summary>Playback time within the cycle.</summary>
        public float time
        {
            get
            {
                Sync();
                return loop && duration > 0f ? m_Playhead % duration : m_Playhead;
            }
            set
            {
                Sync();
                m_Playhead = Mathf.Max(0f, value);
            }
        }

        /// <summary>The stand-in counts one particle while any of its particles live.</summary>
        public int particleCount
        {
            get
            {
                Sync();
                return m_Life > 0f ? 1 : 0;
            }
        }

        public void Play()
        {
            Play(true);
        }

        /// <summary>Starts from the beginning, or goes on after Pause.</summary>
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Sync();
                if (ps.m_State == State.Stopped)
                {
                    ps.m_Playhead = 0f;
                }
                ps.m_State = State.Playing;
                ps.Sync();
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        /// <summary>Stops emitting; the particles already out live on for their lifetime.</summary>
        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Sync();
                ps.m_State = State.Stopped;
                ps.m_Playhead = 0f;
            }
        }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Sync();
                ps.m_State = State.Paused;
            }
        }

        public void Clear()
        {
            Clear(true);
        }

        /// <summary>Removes the particles; a system still emitting makes new ones.</summary>
        public void Clear(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Sync();
                ps.m_Life = 0f;
            }
        }

        /// <summary>True while emitting or while particles live.</summary>
        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Sync();
                if (ps.Emitting() || ps.m_Life > 0f)
                {
                    return true;
                }
            }
            return false;
        }

        private bool Emitting()
        {
            return m_State == State.Playing && m_EmissionEnabled && (loop || m_Playhead < duration);
        }

        private IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            yield return this;
            if (withChildren)
            {
                foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
                {
                    if (ps != this)
                    {
                        yield return ps;
                    }
                }
            }
        }

        // Brings playback time and particle life up to the clock.
        private void Sync()
        {
            // The clock of a fixed step can lag the frame's; time never runs backwards here.
            float dt = Mathf.Max(0f, Time.time - m_Stamp);
            m_Stamp += dt;
            if (m_State == State.Paused)
            {
                return;
            }
            if (m_State == State.Playing)
            {
                // How long of dt the system emitted: all of it, or up to the end of a single cycle.
                float emitted = m_EmissionEnabled ? (loop ? dt : Mathf.Clamp(duration - m_Playhead, 0f, dt)) : 0f;
                bool emittingNow = Emitting();
                m_Playhead += dt;
                if (!loop && m_Playhead >= duration)
                {
                    m_Playhead = duration;
                }
                if (emittingNow)
                {
                    m_Life = duration - (dt - emitted);
                }
                else
                {
                    m_Life -= dt;
                }
                if (!loop && m_Playhead >= duration && m_Life <= 0f)
                {
                    m_State = State.Stopped;
                }
            }
            else
            {
                m_Life -= dt;
            }
            if (m_Life < 0f)
            {
                m_Life = 0f;
            }
        }
    }
}
