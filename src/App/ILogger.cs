/*
 * Declares the logging contracts linking loggers, repositories and appenders. A factory builds a
 * logger for a given repository and name. The repository exposes paired add and remove methods for
 * three handler kinds, logger lookup and creation, configuration, reset and shutdown, and its
 * renderer, plugin, threshold, level, appender and property state.
 */
namespace App {
    public interface ILoggerFactory {
        Effects.Logger CreateLogger(ILoggerRepository pLoggerRepository, string pName);
    }

    public interface IAppenderAttachable {
        void AddAppender(ConfigTables.IAppender newAppender);
        /// <summary>
        /// With a single IAppender argument C# picks the overload above, because a normal-form
        /// match beats the expanded params form; arrays or several appenders bind here.
        /// </summary>
        void AddAppender(params ConfigTables.IAppender[] appenders);
    }

    public interface ILoggerRepository {
        void AddConfigurationChanged(Callbacks.ClickHandler handler);
        void RemoveConfigurationChanged(Callbacks.ClickHandler handler);
        void AddShutdownHandler(Callbacks.HoverHandler handler);
        void RemoveShutdownHandler(Callbacks.HoverHandler handler);
        void AddLoggerEventHandler(Callbacks.ChangeHandler handler);
        void RemoveLoggerEventHandler(Callbacks.ChangeHandler handler);
        string Name { get; set; }
        ConfigTables.RenderContext RendererMap { get; }
        ConfigTables.PluginRegistry PluginMap { get; }
        ConfigTables.ThresholdLevel Threshold { get; }
        ConfigTables.Level Level { get; set; }
        ConfigTables.ILogger GetLogger(string name);
        ConfigTables.ILogger[] GetLoggers();
        ConfigTables.ILogger GetOrCreateLogger(string name);
        void ResetConfiguration();
        void Shutdown();
        void Configure(ConfigTables.LogEntry entry);
        bool Configured { get; set; }
        System.Collections.ICollection Appenders { get; set; }
        Effects.PropertyMap Properties { get; }
        ConfigTables.IAppender[] GetAllAppenders();
    }
}
