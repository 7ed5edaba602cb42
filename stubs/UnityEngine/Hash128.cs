// Engine stand-in (Unity is not rebuilt): a 128-bit hash written as 32 hex digits.
using System.Globalization;

namespace UnityEngine
{
    public struct Hash128
    {
        private ulong m_U64_0;
        private ulong m_U64_1;

        public Hash128(ulong u64_0, ulong u64_1)
        {
            m_U64_0 = u64_0;
            m_U64_1 = u64_1;
        }

        public bool isValid { get { return m_U64_0 != 0 || m_U64_1 != 0; } }

        /// <summary>Text that is not 32 hex digits gives the invalid (all zero) hash.</summary>
        public static Hash128 Parse(string hashString)
        {
            ulong first, second;
            if (hashString == null || hashString.Length != 32
                || !ulong.TryParse(hashString.Substring(0, 16), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out first)
                || !ulong.TryParse(hashString.Substring(16), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out second))
            {
                return new Hash128();
            }
            return new Hash128(first, second);
        }

        public override string ToString()
        {
            return m_U64_0.ToString("x16", CultureInfo.InvariantCulture) + m_U64_1.ToString("x16", CultureInfo.InvariantCulture);
        }
    }
}
