// Test helper: an appender that keeps what it is given.
using System.Collections.Generic;
using ConfigTables;
using Effects;

public class CountingSink : LogSinkBase
{
    public readonly List<LogEntry> Entries = new List<LogEntry>();
    public bool Closed;

    protected override void EmitEntry(LogEntry entry) { Entries.Add(entry); }

    protected override void OnClose() { Closed = true; }
}
