// Engine stand-in (Unity is not rebuilt): sound assets (no sound output). A clip has a name and a
// length; it holds no samples. A clip loaded from a bundle entry takes its length from the file's
// RIFF/WAVE header (channels, rate, bits and data size); any other file gives a clip of length 0.
namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Logarithmic = 0,
    }

    public sealed class AudioClip : Object
    {
        private int m_Samples;
        private int m_Channels = 1;
        private int m_Frequency = 44100;

        /// <summary>Seconds: samples / frequency.</summary>
        public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }

        /// <summary>Makes a clip of lengthSamples samples per channel at frequency Hz (silent).</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Samples = lengthSamples;
            clip.m_Channels = channels;
            clip.m_Frequency = frequency;
            return clip;
        }

        /// <summary>A clip sized by the RIFF/WAVE header of data (no samples kept).</summary>
        internal static AudioClip FromWave(string name, byte[] data)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            if (data.Length < 12 || System.Text.Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || System.Text.Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
            {
                return clip;
            }
            int bytesPerFrame = 0;
            for (int at = 12; at + 8 <= data.Length; )
            {
                string id = System.Text.Encoding.ASCII.GetString(data, at, 4);
                int size = System.BitConverter.ToInt32(data, at + 4);
                if (size < 0)
                {
                    break;
                }
                if (id == "fmt " && at + 24 <= data.Length)
                {
                    clip.m_Channels = System.BitConverter.ToInt16(data, at + 10);
                    clip.m_Frequency = System.BitConverter.ToInt32(data, at + 12);
                    bytesPerFrame = clip.m_Channels * (System.BitConverter.ToInt16(data, at + 22) / 8);
                }
                else if (id == "data" && bytesPerFrame > 0)
                {
                    clip.m_Samples = size / bytesPerFrame;
                }
                at += 8 + size + (size & 1);
            }
            return clip;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
