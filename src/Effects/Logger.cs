using System;
using System.Collections.Generic;
using ConfigTables;
using Configuration;

namespace Effects
{
    /// <summary>
    /// A named logger in a LoggerHierarchy. A logger without its own level takes its parent's; an
    /// event goes to the logger's appenders and then up to its parents' while additivity is on.
    /// </summary>
    public class Logger : ConfigTables.ILogger, IAppenderRegistry
    {
        readonly string name;
        Logger parent;
        Level level;
        bool additivity = true;
        LoggerHierarchy hierarchy;
        readonly List<IAppender> appenders = new List<IAppender>();

        public Logger(string name)
        {
            this.name = name;
        }

        public string Name() { return name; }

        string ConfigTables.ILogger.Name { get { return name; } }

        public Logger GetParent() { return parent; }

        public void SetParent(Logger value) { parent = value; }

        public void SetHierarchy(LoggerHierarchy value) { hierarchy = value; }

        public App.ILoggerRepository Repository { get { return hierarchy; } }

        /// <summary>
        /// null makes the logger use its parent's level.
        /// </summary>
        public void SetLevel(Level value) { level = value; }

        /// <summary>
        /// The first level set on this logger or on one of its parents, nearest first.
        /// </summary>
        public Level GetEffectiveLevel()
        {
            for (Logger c = this; c != null; c = c.parent)
            {
                if (c.level != null)
                {
                    return c.level;
                }
            }
            return null;
        }

        /// <summary>
        /// With additivity off, events stop at this logger and do not reach the parents'
        /// appenders.
        /// </summary>
        public void SetAdditivity(bool value) { additivity = value; }

        public bool IsEnabledFor(Level level)
        {
            return hierarchy.IsEnabledFor(level) && !(level < GetEffectiveLevel());
        }

        public void LogException(Type fqcnOfLoggerClass, Level level, object message, Exception t)
        {
            if (IsEnabledFor(level))
            {
                CallAppenders(new LogEntry(fqcnOfLoggerClass, hierarchy, name, level, message, t));
            }
        }

        public void Append(LogEntry entry)
        {
            if (IsEnabledFor(entry.GetLevel()))
            {
                CallAppenders(entry);
            }
        }

        void CallAppenders(LogEntry entry)
        {
            for (Logger c = this; c != null; c = c.parent)
            {
                IAppender[] current;
                lock (c.appenders)
                {
                    current = c.appenders.ToArray();
                }
                foreach (IAppender appender in current)
                {
                    ((LogSinkBase)appender).DoAppend(entry);
                }
                if (!c.additivity)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// An appender already attached is not added twice.
        /// </summary>
        public void AddAppender(IAppender appender)
        {
            lock (appenders)
            {
                if (!appenders.Contains(appender))
                {
                    appenders.Add(appender);
                }
            }
        }

        /// <summary>
        /// A copy: changing it does not change the logger.
        /// </summary>
        public AppenderCollection Appenders
        {
            get
            {
                AppenderCollection result = new AppenderCollection();
                lock (appenders)
                {
                    foreach (IAppender appender in appenders)
                    {
                        result.Add(appender);
                    }
                }
                return result;
            }
        }

        public IAppender FindAppender(string name)
        {
            lock (appenders)
            {
                foreach (IAppender appender in appenders)
                {
                    if (appender.GetName() == name)
                    {
                        return appender;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Closes and removes every appender.
        /// </summary>
        public void Reset()
        {
            lock (appenders)
            {
                foreach (IAppender appender in appenders)
                {
                    ((LogSinkBase)appender).Close();
                }
                appenders.Clear();
            }
        }

        /// <summary>
        /// Closes the appenders that hold appenders of their own, leaving them attached.
        /// </summary>
        public void CloseNestedAppenders()
        {
            lock (appenders)
            {
                foreach (IAppender appender in appenders)
                {
                    if (appender is IAppenderRegistry)
                    {
                        ((LogSinkBase)appender).Close();
                    }
                }
            }
        }
    }
}
