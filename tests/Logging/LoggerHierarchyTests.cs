/*
 * Tests how LoggerHierarchy links loggers by dotted name, how levels and appenders are inherited,
 * and how the hierarchy threshold and Shutdown act. A second test configures a root level, a named
 * logger and a file appender from the same XML. That XML is loaded once from an element and once
 * from a file, and the written lines are compared.
 */
using System.IO;
using System.Xml;
using App;
using ConfigTables;
using Configuration;
using Effects;
using Xunit;
using Logger = Effects.Logger;

public class LoggerHierarchyTests
{
    [Fact]
    public void LoggersFindParentsInheritLevelsAndAppendersUntilShutdown()
    {
        var h = new LoggerHierarchy();
        var rootSink = new CountingSink();
        var abSink = new CountingSink();
        ((IAppenderAttachable)h).AddAppender(rootSink);

        // A child made before its parents is moved under each parent as it is made.
        var abc = (Logger)h.GetLogger("a.b.c");
        // Before "a" and "a.b" exist, the nearest existing ancestor of "a.b.c" is the root.
        Assert.Same(h.GetRootLogger(), abc.GetParent());
        var a = (Logger)h.GetLogger("a");
        var ab = (Logger)h.GetLogger("a.b");
        Assert.Same(ab, abc.GetParent());
        Assert.Same(a, ab.GetParent());
        Assert.Same(h.GetRootLogger(), a.GetParent());

        a.SetLevel(Level.Warn);
        ab.AddAppender(abSink);
        // Neither ab nor abc has a level of its own, so abc inherits Warn from a.
        Assert.Same(Level.Warn, abc.GetEffectiveLevel());
        var log = new LoggerFacade(abc);
        log.Info("below the level");
        log.Warn("at the level");
        // Info is below Warn and dropped. The Warn entry reaches ab's sink and, passing upward,
        // the root's sink, so each holds one entry.
        Assert.Single(rootSink.Entries);
        Assert.Single(abSink.Entries);
        Assert.Equal("a.b.c", abSink.Entries[0].GetLoggerName());

        // The threshold drops the Warn entry even though the logger's level allows it. Only the
        // Error entry adds one more to each sink, giving 2 each.
        h.SetThreshold(Level.Error);
        log.Warn("below the threshold");
        log.Error("at the threshold");
        Assert.Equal(2, rootSink.Entries.Count);
        Assert.Equal(2, abSink.Entries.Count);

        h.Shutdown();
        // Shutdown closes every appender attached anywhere in the hierarchy and detaches them all,
        // so the Fatal entry reaches none.
        Assert.True(rootSink.Closed && abSink.Closed);
        log.Fatal("after shutdown");
        Assert.Equal(2, rootSink.Entries.Count);
        Assert.Empty(h.GetAllAppenders());
    }

    [Fact]
    public void XmlConfiguresRootLevelNamedLoggerAndAppenderFromElementAndFile()
    {
        string root = World.Fresh();
        // Each pass writes to its own log file: pass 0 configures from an XmlElement, pass 1 from
        // a file on disk.
        for (int pass = 0; pass < 2; pass++)
        {
            string logPath = Path.Combine(root, "log" + pass + ".txt");
            string xml =
                "<log4net>" +
                "<appender name='file' type='Effects.FileLogSink'>" +
                "<filePath value='" + logPath + "'/><appendToFile value='false'/>" +
                "<layout type='Effects.FileLogWriter'><pattern value='%p %c %m%n'/></layout>" +
                "</appender>" +
                "<root><level value='WARN'/><appender-ref ref='file'/></root>" +
                "<logger name='net'><level value='DEBUG'/></logger>" +
                "</log4net>";
            var h = new LoggerHierarchy();
            if (pass == 0)
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                ((IXmlConfigurable)h).Configure(doc.DocumentElement);
            }
            else
            {
                string configPath = Path.Combine(root, "log.config");
                File.WriteAllText(configPath, xml);
                XmlConfigurator.Configure(h, new FileInfo(configPath));
            }
            Assert.True(h.IsRepositoryConfigured());

            new LoggerFacade(h.GetLogger("ui")).Info("dropped");
            new LoggerFacade(h.GetLogger("ui")).Warn("kept");
            new LoggerFacade(h.GetLogger("net.socket")).Debug("kept too");
            h.Shutdown();
            // "ui" inherits the root's WARN, so its Info line is dropped. "net.socket" inherits
            // DEBUG from "net" and still writes through the root's file appender. The "%p %c %m"
            // pattern gives level, logger name and message.
            Assert.Equal(new[] { "WARN ui kept", "DEBUG net.socket kept too" }, File.ReadAllLines(logPath));
        }
    }
}
