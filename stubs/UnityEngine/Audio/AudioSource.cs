// Engine stand-in (Unity is not rebuilt): a sound source with no output. It keeps the clip and
// settings the game sets and reports the playing state: after Play it plays from its position on
// the unscaled clock (at its pitch) until the clip ends, unless it loops, is paused or stopped.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private float m_Pitch = 1f;
        [SerializeField] private float m_SpatialBlend;
        private bool m_Playing;
        private float m_Position;
        private float m_StartedAt;
        private float m_OneShotEndsAt = float.NegativeInfinity;

        public bool playOnAwake = true;
        public bool loop;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
        public Audio.AudioMixerGroup outputAudioMixerGroup;

        /// <summary>A new clip stops the source.</summary>
        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                m_Clip = value;
                m_Playing = false;
                m_Position = 0f;
            }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = Mathf.Clamp(value, -3f, 3f); }
        }

        public float spatialBlend
        {
            get { return m_SpatialBlend; }
            set { m_SpatialBlend = Mathf.Clamp01(value); }
        }

        /// <summary>Playback position in seconds.</summary>
        public float time
        {
            get
            {
                Advance();
                return m_Playing ? CurrentPosition() : m_Position;
            }
            set
            {
                Advance();
                float length = m_Clip != null ? m_Clip.length : 0f;
                m_Position = Mathf.Clamp(value, 0f, length);
                m_StartedAt = Time.unscaledTime;
            }
        }

        public bool isPlaying
        {
            get
            {
                Advance();
                return m_Playing || Time.unscaledTime < m_OneShotEndsAt;
            }
        }

        /// <summary>Plays the clip from the current position; a playing source starts over.</summary>
        public void Play()
        {
            Advance();
            if (m_Clip == null || !isActiveAndEnabled)
            {
                return;
            }
            if (m_Playing)
            {
                m_Position = 0f;
            }
            m_Playing = true;
            m_StartedAt = Time.unscaledTime;
            Advance();
        }

        /// <summary>Keeps the position, so the next Play goes on from there.</summary>
        public void Pause()
        {
            Advance();
            if (m_Playing)
            {
                m_Position = CurrentPosition();
                m_Playing = false;
            }
        }

        public void Stop()
        {
            m_Playing = false;
            m_Position = 0f;
            m_OneShotEndsAt = float.NegativeInfinity;
        }

        /// <summary>Plays the clip once beside the source's own clip.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled || m_Pitch == 0f)
            {
                return;
            }
            float endsAt = Time.unscaledTime + clip.length / Mathf.Abs(m_Pitch);
            m_OneShotEndsAt = Mathf.Max(m_OneShotEndsAt, endsAt);
        }

        private void OnEnable()
        {
            if (playOnAwake && m_Clip != null)
            {
                Play();
            }
        }

        private void OnDisable()
        {
            Stop();
        }

        private float CurrentPosition()
        {
            return m_Position + (Time.unscaledTime - m_StartedAt) * m_Pitch;
        }

        // Brings the state up to the clock: a looping clip wraps, any other clip stops at its end.
        private void Advance()
        {
            if (!m_Playing)
            {
                return;
            }
            float length = m_Clip != null ? m_Clip.length : 0f;
            float position = CurrentPosition();
            if (position < length && position >= 0f)
            {
                return;
            }
            if (loop && length > 0f)
            {
                position %= length;
                if (position < 0f)
                {
                    position += length;
                }
                m_Position = position;
                m_StartedAt = Time.unscaledTime;
                return;
            }
            m_Playing = false;
            m_Position = 0f;
        }
    }
}
