/*
 * The constructor fills the level map with the seven built-in levels and opens the threshold to
 * All, and Reconfigure restores that map; each ILoggerRepository member is implemented explicitly
 * by forwarding to a field or to one of the abstract logger methods. Three delegate fields act as
 * events, each changed only through its Add and Remove pair and raised through a local copy.
 */
using System;
using System.Collections;
using App;
using ConfigTables;
using Effects;

namespace Configuration
{
    /// <summary>
    /// What every logger repository keeps: a name, a level map, a threshold below which nothing is
    /// logged, properties, a renderer, the configured flag with the messages of the last
    /// configuration, and the configuration-changed, shutdown and reset events. The
    /// ILoggerRepository members are answered from these.
    /// </summary>
    public abstract class LoggerRepositoryBase : ILoggerRepository
    {
        string name;
        readonly ThresholdLevel levelMap = new ThresholdLevel();
        Level threshold;
        readonly PropertyMap properties;
        readonly RenderContext rendererMap = new RenderContext();
        readonly PluginRegistry pluginMap = new PluginRegistry();
        bool configured;
        /// <summary>
        /// Starts as an empty array rather than null, so it can be enumerated through
        /// ILoggerRepository.Appenders before any configuration.
        /// </summary>
        ICollection configurationMessages = new object[0];
        /// <summary>
        /// Handlers for configuration change, shutdown and reset; each starts null, meaning there
        /// is nothing to call.
        /// </summary>
        Callbacks.ClickHandler configurationChanged;
        Callbacks.HoverHandler shutdownEvent;
        Callbacks.ChangeHandler configurationReset;

        protected LoggerRepositoryBase(PropertyMap properties)
        {
            // The map is kept by reference, and LogEntry.LookupProperty falls back to it when an
            // event lacks a key.
            this.properties = properties;
            AddBuiltinLevels();
            // All has the value int.MinValue, so no level falls below the starting threshold.
            threshold = Level.All;
        }

        void AddBuiltinLevels()
        {
            // Added by name into the case-insensitive map, so a later Add of a level named "debug"
            // replaces Level.Debug.
            levelMap.Add(Level.Off);
            levelMap.Add(Level.Fatal);
            levelMap.Add(Level.Error);
            levelMap.Add(Level.Warn);
            levelMap.Add(Level.Info);
            levelMap.Add(Level.Debug);
            levelMap.Add(Level.All);
        }

        public string GetName() { return name; }

        public ThresholdLevel GetLevelMap() { return levelMap; }

        public Level GetThreshold() { return threshold; }

        public void SetThreshold(Level value) { threshold = value; }

        public bool IsRepositoryConfigured() { return configured; }

        public void SetRepositoryConfigured(bool value) { configured = value; }

        public void SetConfigurationMessages(ICollection value) { configurationMessages = value; }

        public PropertyMap GetProperties() { return properties; }

        public RenderContext RendererMap() { return rendererMap; }

        public abstract ConfigTables.ILogger FindLogger(string name);

        public abstract ConfigTables.ILogger[] GetAllLoggers();

        public abstract ConfigTables.ILogger GetLogger(string name);

        public abstract void Log(LogEntry logEvent);

        public abstract IAppender[] GetAllAppenders();

        /// <summary>
        /// Raises the shutdown event.
        /// </summary>
        public virtual void Shutdown()
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // leave a null delegate to invoke.
            Callbacks.HoverHandler handler = shutdownEvent;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Back to the built-in levels, no configuration messages and not configured; then raises
        /// the reset event.
        /// </summary>
        public virtual void Reconfigure()
        {
            // Clearing and re-adding puts back only the seven built-ins; levels added since are
            // dropped, while the threshold is left as it was.
            levelMap.Clear();
            AddBuiltinLevels();
            configurationMessages = new object[0];
            configured = false;
            Callbacks.ChangeHandler handler = configurationReset;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected virtual void OnConfigurationChanged(EventArgs e)
        {
            Callbacks.ClickHandler handler = configurationChanged;
            if (handler != null)
            {
                // A null argument is replaced by EventArgs.Empty, so handlers never receive a null
                // e from this method.
                handler(this, e != null ? e : EventArgs.Empty);
            }
        }

        public void AddConfigurationChanged(Callbacks.ClickHandler handler)
        {
            // Delegate.Combine with a null side returns the other side, so the first handler added
            // needs no special case.
            configurationChanged = (Callbacks.ClickHandler)Delegate.Combine(configurationChanged, handler);
        }

        public void RemoveConfigurationChanged(Callbacks.ClickHandler handler)
        {
            // Removing a handler that was never added leaves the list as it was.
            configurationChanged = (Callbacks.ClickHandler)Delegate.Remove(configurationChanged, handler);
        }

        public void AddShutdownHandler(Callbacks.HoverHandler handler)
        {
            shutdownEvent = (Callbacks.HoverHandler)Delegate.Combine(shutdownEvent, handler);
        }

        public void RemoveShutdownHandler(Callbacks.HoverHandler handler)
        {
            shutdownEvent = (Callbacks.HoverHandler)Delegate.Remove(shutdownEvent, handler);
        }

        public void AddLoggerEventHandler(Callbacks.ChangeHandler handler)
        {
            configurationReset = (Callbacks.ChangeHandler)Delegate.Combine(configurationReset, handler);
        }

        public void RemoveLoggerEventHandler(Callbacks.ChangeHandler handler)
        {
            configurationReset = (Callbacks.ChangeHandler)Delegate.Remove(configurationReset, handler);
        }

        /// <summary>
        /// Explicit implementations, reachable only through an ILoggerRepository reference; each
        /// forwards to the fields or abstract methods above.
        /// </summary>
        string ILoggerRepository.Name { get { return name; } set { name = value; } }

        RenderContext ILoggerRepository.RendererMap { get { return rendererMap; } }

        PluginRegistry ILoggerRepository.PluginMap { get { return pluginMap; } }

        /// <summary>
        /// Threshold on the interface returns the level map, while Level gets and sets the
        /// threshold field.
        /// </summary>
        ThresholdLevel ILoggerRepository.Threshold { get { return levelMap; } }

        Level ILoggerRepository.Level { get { return threshold; } set { threshold = value; } }

        /// <summary>
        /// The logger of that name if it exists, else null; it is not created.
        /// </summary>
        ConfigTables.ILogger ILoggerRepository.GetLogger(string name) { return FindLogger(name); }

        ConfigTables.ILogger[] ILoggerRepository.GetLoggers() { return GetAllLoggers(); }

        /// <summary>
        /// Forwards to the abstract GetLogger, the same one LoggerRegistry.GetLogger calls, rather
        /// than to FindLogger as the interface's GetLogger does.
        /// </summary>
        ConfigTables.ILogger ILoggerRepository.GetOrCreateLogger(string name) { return GetLogger(name); }

        void ILoggerRepository.ResetConfiguration() { Reconfigure(); }

        /// <summary>
        /// Configure passes the entry straight to the abstract Log.
        /// </summary>
        void ILoggerRepository.Configure(LogEntry entry) { Log(entry); }

        bool ILoggerRepository.Configured { get { return configured; } set { configured = value; } }

        /// <summary>
        /// Appenders gets and sets the stored configuration-messages collection.
        /// </summary>
        ICollection ILoggerRepository.Appenders { get { return configurationMessages; } set { configurationMessages = value; } }

        PropertyMap ILoggerRepository.Properties { get { return properties; } }
    }
}
