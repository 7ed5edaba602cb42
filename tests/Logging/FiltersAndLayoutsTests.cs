/*
 * Tests the level-range filter, the two XML event layouts and the colouring console sink of the
 * Effects logging library. The range filter is checked once directly and once as part of a file
 * appender configured from log4net-style XML. The two layouts write into one shared StringWriter,
 * and that text is parsed back as XML. Console.Out is swapped to capture what the console sink
 * prints. Each test builds its own LoggerHierarchy, so no logger state is shared between tests.
 */
using System;
using System.IO;
using System.Xml;
using App;
using ConfigTables;
using Configuration;
using Effects;
using Localization;
using Xunit;
using Logger = Effects.Logger;

public class FiltersAndLayoutsTests
{
    /// <summary>
    /// The logger name "a.b" is the value the XML layout test reads back from the event's logger
    /// attribute.
    /// </summary>
    static LogEntry Entry(LoggerHierarchy h, Level level, string message)
    {
        return new LogEntry(typeof(FiltersAndLayoutsTests), h, "a.b", level, message, null);
    }

    [Fact]
    public void LevelRangeFilterDeniesOutsideAndAcceptsOrStaysNeutralInside()
    {
        var h = new LoggerHierarchy();
        var filter = new LevelRangeFilter();
        // The range is inclusive at both ends: the Info and Error entries below are accepted, and
        // Debug and Fatal are denied.
        filter.SetMinLevel(Level.Info);
        filter.SetMaxLevel(Level.Error);
        Assert.Equal(Rotation.Deny, filter.Decide(Entry(h, Level.Debug, "m")));
        Assert.Equal(Rotation.Deny, filter.Decide(Entry(h, Level.Fatal, "m")));
        Assert.Equal(Rotation.Accept, filter.Decide(Entry(h, Level.Info, "m")));
        Assert.Equal(Rotation.Accept, filter.Decide(Entry(h, Level.Error, "m")));
        // With accept-on-match off, an in-range entry gets Neutral instead of Accept, so the
        // filter no longer decides it.
        filter.SetAcceptOnMatch(false);
        Assert.Equal(Rotation.Neutral, filter.Decide(Entry(h, Level.Warn, "m")));
    }

    [Fact]
    public void XmlFilterOnAFileAppenderKeepsOnlyTheLevelsInItsRange()
    {
        string logPath = Path.Combine(World.Fresh(), "filtered.txt");
        var doc = new XmlDocument();
        // The root level is ALL, so only the filter limits the output. appendToFile false leaves
        // just this run's lines in the file, and the "%p %m%n" pattern writes each line as "LEVEL
        // message".
        doc.LoadXml(
            "<log4net>" +
            "<appender name='file' type='Effects.FileLogSink'>" +
            "<filePath value='" + logPath + "'/><appendToFile value='false'/>" +
            "<layout type='Effects.FileLogWriter'><pattern value='%p %m%n'/></layout>" +
            "<filter type='Effects.LevelRangeFilter'><minLevel value='INFO'/><maxLevel value='ERROR'/></filter>" +
            "</appender>" +
            "<root><level value='ALL'/><appender-ref ref='file'/></root>" +
            "</log4net>");
        var h = new LoggerHierarchy();
        ((IXmlConfigurable)h).Configure(doc.DocumentElement);
        var log = new LoggerFacade(h.GetLogger("game"));
        log.Debug("below");
        log.Info("low end");
        log.Warn("inside");
        log.Error("high end");
        log.Fatal("above");
        // Shutdown closes the appender before the file is read back.
        h.Shutdown();
        // Debug and Fatal fall outside INFO..ERROR and are dropped, which leaves three lines.
        Assert.Equal(new[] { "INFO low end", "WARN inside", "ERROR high end" }, File.ReadAllLines(logPath));
    }

    [Fact]
    public void XmlLayoutsWriteAnEventThatParsesBack()
    {
        var h = new LoggerHierarchy();
        var writer = new StringWriter();
        // The message's '<' and '&' must be escaped by the layout, or the LoadXml below throws.
        new XmlLayout().Write(writer, Entry(h, Level.Warn, "a < b & c"));
        new Log4jXmlLayout().Write(writer, Entry(h, Level.Error, "x > y"));
        var doc = new XmlDocument();
        // The two events have no common root, so they are wrapped in one element to make a single
        // document. StringWriter's ToString gives the text written so far.
        doc.LoadXml("<events>" + writer + "</events>");

        var ev = (XmlElement)doc.DocumentElement.ChildNodes[0];
        Assert.Equal(StringTable.GetString3289(), ev.Name);
        Assert.Equal("a.b", ev.GetAttribute(StringTable.GetText323()));
        Assert.Equal("WARN", ev.GetAttribute(StringTable.GetText254()));
        Assert.Equal("a < b & c", ev[StringTable.DefaultDataElementName()].InnerText);

        var log4j = (XmlElement)doc.DocumentElement.ChildNodes[1];
        Assert.Equal(StringTable.GetString3302(), log4j.Name);
        Assert.Equal("ERROR", log4j.GetAttribute(StringTable.GetText254()));
        Assert.Equal("x > y", log4j[StringTable.GetString3303()].InnerText);
        // The timestamp attribute holds milliseconds since 1970-01-01, so it must fall within the
        // minute before now.
        long ms = long.Parse(log4j.GetAttribute(StringTable.GetString3231()));
        Assert.InRange(DateTime.UtcNow - new DateTime(1970, 1, 1).AddMilliseconds(ms), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        // The event's domain is carried over as a property.
        var property = (XmlElement)log4j[StringTable.GetString3305()].FirstChild;
        Assert.Equal(StringTable.GetString3301(), property.GetAttribute(StringTable.GetText251()));
        Assert.Equal(AppDomain.CurrentDomain.FriendlyName, property.GetAttribute(StringTable.GetText360()));
    }

    [Fact]
    public void ConsoleSinkColoursEachLineByTheNearestStyledLevel()
    {
        var h = new LoggerHierarchy();
        var sink = new ConsoleLogSink();
        var red = new ConsoleLogSink.ConsoleStyle();
        red.SetLevel(Level.Error);
        red.SetForeground(ConsoleLogSink.AnsiColor.Red);
        var yellow = new ConsoleLogSink.ConsoleStyle();
        yellow.SetLevel(Level.Warn);
        yellow.SetForeground(ConsoleLogSink.AnsiColor.Yellow);
        yellow.SetBackground(ConsoleLogSink.AnsiColor.Blue);
        yellow.SetFlags(ConsoleLogSink.ConsoleStyleFlags.BrightColor);
        sink.SetStyle(red);
        sink.SetStyle(yellow);
        sink.Reset();
        ((IAppenderAttachable)h).AddAppender(sink);
        var log = new LoggerFacade(h.GetLogger("a"));

        TextWriter console = Console.Out;
        var output = new StringWriter();
        // Redirecting Console.Out captures the sink's text. The finally block puts the real writer
        // back even if logging throws.
        Console.SetOut(output);
        try
        {
            log.Fatal("fatal");
            log.Warn("warn");
            log.Debug("debug");
        }
        finally
        {
            Console.SetOut(console);
        }
        // Fatal has no style of its own and takes Error's; Debug is below every style.
        string esc = StringTable.GetString3312(), end = StringTable.GetString3270();
        // Fatal uses Error's style: 31 is the ANSI code for a red foreground and 40 is the default
        // black background. Warn's BrightColor flag brightens both of its colours, giving 93
        // (bright yellow) and 104 (bright blue). Debug gets no escape prefix, but like every line
        // it still ends with the end string.
        Assert.Equal(esc + "31;40m" + "fatal" + end + esc + "93;104m" + "warn" + end + "debug" + end, output.ToString());
    }
}
