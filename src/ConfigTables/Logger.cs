/*
 * Declares logging contracts: a named logger that appends entries, logs exceptions and checks
 * whether a level is enabled; small provider and activation contracts; and a registry that finds
 * repositories by assembly or by name, optionally with a Type, and raises handler events. A plain
 * struct carries one log event's fields.
 */
using System;
using System.Reflection;

namespace ConfigTables {
    public interface IValueProvider {
        object GetValue();
    }

    public interface ILogger {
        string Name { get; }
        void LogException(Type fqcnOfLoggerClass, Level level, object message, Exception t);
        void Append(LogEntry entry);
        bool IsEnabledFor(Level level);
        App.ILoggerRepository Repository { get; }
    }

    public interface ILoggerProvider {
        ILogger Logger { get; }
    }

    public interface IActivatable {
        void Activate();
    }

    public interface IRepositoryRegistry {
        void AddHandler(Game.Util.ActorHandler handler);
        void RemoveHandler(Game.Util.ActorHandler handler);
        App.ILoggerRepository GetRepository(Assembly assembly);
        App.ILoggerRepository GetRepository(string repositoryName);
        App.ILoggerRepository GetRepository(Assembly assembly, Type type);
        App.ILoggerRepository GetRepository(string repositoryName, Type type);
        bool Exists(string repositoryName);
        App.ILoggerRepository[] GetRepositories();
    }

    /// <summary>
    /// As a struct it is copied on assignment or pass by value; a default instance has null strings
    /// and DateTime.MinValue as Timestamp.
    /// </summary>
    public struct LogEventData {
        public string LoggerName;
        public Level Level;
        public string ThreadName;
        public string UserName;
        public DateTime Timestamp;
        public SourceLocation Location;
        public string Domain;
        public string Identity;
        public string ExceptionText;
        public string RenderedMessage;
        public Effects.PropertyMap Properties;
    }
}
