using System;
using System.IO;

namespace ConfigTables {
    /// <summary>
    /// Undefined is -1, and a default Rotation is Value0.
    /// </summary>
    public enum Rotation {
        Undefined = -1,
        Value0 = 0,
        Value1 = 1,
    }

    public interface ITimestampRenderer {
        void Render(DateTime timeStamp, TextWriter output);
    }

    /// <summary>
    /// Write renders one LogEntry per call into the given TextWriter.
    /// </summary>
    public interface ILayout {
        void Write(TextWriter textWriter, LogEntry entry);

        string Header { get; }

        string Footer { get; }

        string ContentType { get; }

        bool IgnoresException { get; }
    }
}
