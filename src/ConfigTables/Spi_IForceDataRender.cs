/*
 * Declares the three-way Rotation enum plus two writer contracts: one renders a DateTime to a
 * TextWriter, the other writes a LogEntry and exposes header, footer, content type and whether
 * exceptions are ignored.
 */
using System;
using System.IO;

namespace ConfigTables {
    /// <summary>
    /// Deny is -1, and a default Rotation is Neutral.
    /// </summary>
    public enum Rotation {
        Deny = -1,
        Neutral = 0,
        Accept = 1,
    }

    public interface ITimestampRenderer {
        void Render(DateTime timeStamp, TextWriter output);
    }

    public interface ILayout {
        void Write(TextWriter textWriter, LogEntry entry);

        string Header { get; }

        string Footer { get; }

        string ContentType { get; }

        bool IgnoresException { get; }
    }
}
