// Engine stand-in (Unity is not rebuilt): a text or binary asset holding a file's bytes.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        /// <summary>The bytes read as UTF-8, without a byte order mark.</summary>
        public string text { get { return Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF'); } }

        /// <summary>A copy of the bytes.</summary>
        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }
    }
}
