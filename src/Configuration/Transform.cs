using System.Text;
using System.Xml;

namespace Configuration
{
    /// <summary>
    /// Helpers for writing log text into XML. XmlWriter does the escaping; these only take out the
    /// characters that XML 1.0 cannot hold at all.
    /// </summary>
    public static class Transform
    {
        /// <summary>
        /// Writes text as element content, with the characters XML cannot hold replaced.
        /// </summary>
        public static void WriteEscapedXmlString(XmlWriter writer, string textData, string invalidCharReplacement)
        {
            writer.WriteString(MaskXmlInvalidCharacters(textData, invalidCharReplacement));
        }

        /// <summary>
        /// Replaces each character (or broken surrogate) that XML cannot hold with mask. null
        /// stays null.
        /// </summary>
        public static string MaskXmlInvalidCharacters(string textData, string mask)
        {
            if (textData == null)
            {
                return null;
            }
            StringBuilder result = null;
            for (int i = 0; i < textData.Length; i++)
            {
                char c = textData[i];
                int length = 1;
                bool valid;
                if (char.IsHighSurrogate(c) && i + 1 < textData.Length && char.IsLowSurrogate(textData[i + 1]))
                {
                    valid = XmlConvert.IsXmlSurrogatePair(textData[i + 1], c);
                    length = 2;
                }
                else
                {
                    valid = XmlConvert.IsXmlChar(c);
                }
                if (!valid && result == null)
                {
                    result = new StringBuilder(textData, 0, i, textData.Length);
                }
                if (result != null)
                {
                    if (valid)
                    {
                        result.Append(textData, i, length);
                    }
                    else
                    {
                        result.Append(mask);
                    }
                }
                i += length - 1;
            }
            return result != null ? result.ToString() : textData;
        }
    }
}
