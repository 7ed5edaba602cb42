using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ConfigTables;

namespace Effects
{
    /// <summary>
    /// A layout that writes each entry through a pattern. Text is copied as it is; a conversion
    /// starts with '%', may give a width (a leading '-' pads on the right), and names the value:
    /// %m message, %p level, %c logger, %t thread, %d time (optionally %d{format}), %n new line,
    /// %% a percent sign. Reset parses the pattern set with SetPattern.
    /// </summary>
    public class FileLogWriter : ILayout, IActivatable
    {
        const string DefaultDateFormat = "yyyy-MM-dd HH:mm:ss,fff";

        string pattern;
        Part[] parts = new Part[0];

        sealed class Part
        {
            public char Conversion;
            public string Text;
            public int Width;
            public bool LeftAlign;
        }

        public void SetPattern(string value) { pattern = value; }

        public void Reset()
        {
            List<Part> result = new List<Part>();
            StringBuilder text = new StringBuilder();
            string source = pattern ?? string.Empty;
            int i = 0;
            while (i < source.Length)
            {
                char c = source[i++];
                if (c != '%' || i >= source.Length)
                {
                    text.Append(c);
                    continue;
                }
                if (source[i] == '%')
                {
                    text.Append('%');
                    i++;
                    continue;
                }
                Part part = new Part();
                if (source[i] == '-')
                {
                    part.LeftAlign = true;
                    i++;
                }
                while (i < source.Length && char.IsDigit(source[i]))
                {
                    part.Width = part.Width * 10 + (source[i++] - '0');
                }
                if (i >= source.Length)
                {
                    break;
                }
                part.Conversion = source[i++];
                if (i < source.Length && source[i] == '{')
                {
                    int end = source.IndexOf('}', i);
                    if (end > i)
                    {
                        part.Text = source.Substring(i + 1, end - i - 1);
                        i = end + 1;
                    }
                }
                if (text.Length > 0)
                {
                    result.Add(new Part { Text = text.ToString() });
                    text.Length = 0;
                }
                result.Add(part);
            }
            if (text.Length > 0)
            {
                result.Add(new Part { Text = text.ToString() });
            }
            parts = result.ToArray();
        }

        void IActivatable.Activate()
        {
            Reset();
        }

        public void Write(TextWriter textWriter, LogEntry entry)
        {
            foreach (Part part in parts)
            {
                if (part.Conversion == '\0')
                {
                    textWriter.Write(part.Text);
                    continue;
                }
                string value;
                switch (part.Conversion)
                {
                    case 'm': value = entry.GetRenderedMessage(); break;
                    case 'p': value = entry.GetLevel().GetDisplayName(); break;
                    case 'c': value = entry.GetLoggerName(); break;
                    case 't': value = entry.GetThreadName(); break;
                    case 'd': value = entry.GetTimeStamp().ToString(part.Text ?? DefaultDateFormat, CultureInfo.InvariantCulture); break;
                    case 'n': value = Environment.NewLine; break;
                    // An unknown conversion is written as it was given.
                    default: value = "%" + part.Conversion; break;
                }
                if (value.Length < part.Width)
                {
                    value = part.LeftAlign ? value.PadRight(part.Width) : value.PadLeft(part.Width);
                }
                textWriter.Write(value);
            }
        }

        public string Header { get { return null; } }

        public string Footer { get { return null; } }

        public string ContentType { get { return "text/plain"; } }

        /// <summary>
        /// The pattern has no conversion for the exception, so the sink writes it after the entry.
        /// </summary>
        public bool IgnoresException { get { return true; } }
    }
}
