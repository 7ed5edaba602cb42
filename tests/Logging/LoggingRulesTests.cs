/*
 * Tests how the Effects logger hierarchy compares levels, passes events up to parent appenders,
 * applies Off and the threshold, and captures Unity exceptions through LogManager. The first three
 * tests count entries in CountingSink appenders. The last one counts lines in the game's log file
 * and turns the exception switch back on when done.
 */
using System;
using App;
using ConfigTables;
using Configuration;
using Effects;
using UnityEngine;
using Xunit;
using Logger = Effects.Logger;

public class LoggingRulesTests
{
    [Fact]
    public void LevelsRankByValueOnly()
    {
        Level[] order = { Level.All, Level.Debug, Level.Info, Level.Warn, Level.Error, Level.Fatal, Level.Off };
        for (int i = 1; i < order.Length; i++)
        {
            // Both operators are checked, so '<' and '>' must agree on every adjacent pair.
            Assert.True(order[i - 1] < order[i] && order[i] > order[i - 1]);
        }
        var h = new LoggerHierarchy();
        var sink = new CountingSink();
        ((IAppenderAttachable)h).AddAppender(sink);
        var logger = (Logger)h.GetLogger("a");
        logger.SetLevel(Level.Warn);
        // Another name with Warn's value is at the level; one below it is not.
        logger.LogException(typeof(LoggingRulesTests), new Level(30000, "NOTICE"), "m", null);
        logger.LogException(typeof(LoggingRulesTests), new Level(29999, "NEAR"), "m", null);
        // Only the 30000 entry passes; 29999 is one below Warn and is dropped.
        Assert.Single(sink.Entries);
    }

    [Fact]
    public void AdditivitySendsAnEventUpToEachParentUntilALoggerStopsIt()
    {
        var h = new LoggerHierarchy();
        var shared = new CountingSink();
        var rootOnly = new CountingSink();
        ((IAppenderAttachable)h).AddAppender(shared, rootOnly);
        var a = (Logger)h.GetLogger("a");
        a.AddAppender(shared);
        var log = new LoggerFacade(h.GetLogger("a.b"));

        log.Info("m");
        // "a.b" has no appenders of its own. The event reaches shared through "a" (1), then shared
        // and rootOnly through the root, so shared has 2 and rootOnly has 1.
        Assert.Equal(2, shared.Entries.Count);
        Assert.Single(rootOnly.Entries);

        // With additivity off, "a" is the last logger the event reaches: shared goes up by one to
        // 3 and rootOnly stays at 1.
        a.SetAdditivity(false);
        log.Info("m");
        Assert.Equal(3, shared.Entries.Count);
        Assert.Single(rootOnly.Entries);
    }

    [Fact]
    public void OffDisablesALoggerAndTheThresholdOnceConfigured()
    {
        var h = new LoggerHierarchy();
        var log = new LoggerFacade(h.GetLogger("a"));
        var sink = new CountingSink();
        ((Logger)h.GetLogger("a")).AddAppender(sink);
        // The threshold applies only once the repository is configured.
        h.SetThreshold(Level.Off);
        log.Fatal("m");
        // The Off threshold is not yet in force, so the Fatal entry reaches the sink.
        Assert.Single(sink.Entries);
        ((IAppenderAttachable)h).AddAppender(new CountingSink());
        log.Fatal("m");
        Assert.Single(sink.Entries);

        h.SetThreshold(Level.All);
        ((Logger)h.GetLogger("a")).SetLevel(Level.Off);
        log.Fatal("m");
        Assert.False(log.IsEnabled());
        Assert.Single(sink.Entries);
    }

    [Fact]
    public void CapturedExceptionWritesMessageAndStackWhileItsSwitchIsOn()
    {
        World.Fresh();
        LogManager.Start();
        try
        {
            int n = LogFile.Entries();
            Debug.LogException(new InvalidOperationException("x"));
            // One captured exception writes two entries, its message and its stack.
            Assert.Equal(n + 2, LogFile.Entries());
            LogManager.ExceptionEnabled(false);
            Debug.LogException(new InvalidOperationException("x"));
            Assert.Equal(n + 2, LogFile.Entries());
        }
        finally
        {
            // The exception switch is turned back on so later tests capture exceptions.
            LogManager.ExceptionEnabled(true);
            LogManager.Stop();
        }
    }
}
