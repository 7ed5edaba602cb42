/*
 * Applies an XML element to a logger hierarchy. It reads root and logger elements in document
 * order and builds each appender from its appender element the first time a logger refers to it.
 * Building is recursive: CreateObject makes the instance by type name, SetParameter maps each
 * child element to a one-argument Set method and either builds a nested object or converts the
 * value attribute, and Activate runs once the children are applied. The static Configure forms
 * load XML from a file or URI and hand it to the repository. ConfigureAndWatch also keeps one file
 * watcher per path, which resets and reconfigures once changes settle.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using App;
using ConfigTables;
using Configuration;

namespace Effects
{
    /// <summary>
    /// Configures a LoggerHierarchy from XML. The children of the configuration element are read:
    ///   &lt;root&gt; and &lt;logger name="a.b" additivity="false"&gt; replace the appenders of the
    ///   root or the named logger; inside them &lt;level value="WARN"/&gt; sets the level (a name of
    ///   the level map) and &lt;appender-ref ref="x"/&gt; attaches the appender named x;
    ///   &lt;appender name="x" type="Full.Type.Name"&gt; makes an appender when it is first
    ///   referred to. Each child element of an appender (or of an object inside it) calls the
    ///   one-argument Set method of its name: with a type attribute, on a new object of that type,
    ///   configured the same way; else on its value attribute, converted to the argument's type.
    ///   Every object made is activated once its settings are applied.
    /// Problems are reported through LogLog and the rest of the configuration still applies.
    /// </summary>
    public class XmlConfigurator
    {
        /// <summary>
        /// These are matched against LocalName with ordinal ==, so a namespace prefix is ignored
        /// but case counts: &lt;Root&gt; is skipped.
        /// </summary>
        const string RootTag = "root";
        const string LoggerTag = "logger";
        const string AppenderTag = "appender";
        const string AppenderRefTag = "appender-ref";
        const string LevelTag = "level";
        const string NameAttr = "name";
        const string TypeAttr = "type";
        const string ValueAttr = "value";
        const string RefAttr = "ref";
        const string AdditivityAttr = "additivity";

        static readonly Type declaringType = typeof(XmlConfigurator);
        /// <summary>
        /// Static and keyed by the configuration file's full path, so at most one FileWatch per
        /// path exists across all repositories; access is guarded by locking the table itself.
        /// </summary>
        static readonly Hashtable watches = new Hashtable();

        readonly LoggerHierarchy hierarchy;
        /// <summary>
        /// Appenders already built by this instance, keyed by name, so several loggers that refer
        /// to the same name share one sink.
        /// </summary>
        readonly Hashtable appenderBag = new Hashtable();
        /// <summary>
        /// Set at the start of Configure(XmlElement). FindAppender searches its children, so it
        /// must be set before any logger element is handled.
        /// </summary>
        XmlElement configElement;

        public XmlConfigurator(LoggerHierarchy hierarchy)
        {
            this.hierarchy = hierarchy;
        }

        public void Configure(XmlElement element)
        {
            if (element == null)
            {
                LogLog.Error(declaringType, "No configuration element.");
                return;
            }
            configElement = element;
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                {
                    continue;
                }
                // Appenders are built during this pass, so an appender element may sit before or
                // after the loggers that refer to it.
                if (child.LocalName == RootTag)
                {
                    ConfigureLogger(child, hierarchy.GetRootLogger());
                }
                else if (child.LocalName == LoggerTag)
                {
                    Logger logger = (Logger)hierarchy.GetLogger(child.GetAttribute(NameAttr));
                    if (child.HasAttribute(AdditivityAttr))
                    {
                        // Only the text "false", in any case, turns additivity off; any other
                        // value, such as "no", turns it on.
                        logger.SetAdditivity(string.Compare(child.GetAttribute(AdditivityAttr), "false", StringComparison.OrdinalIgnoreCase) != 0);
                    }
                    ConfigureLogger(child, logger);
                }
            }
        }

        void ConfigureLogger(XmlElement element, Logger logger)
        {
            // Closes and drops the logger's current appenders before the new ones are attached.
            // The level is not cleared, so a logger element without a level element keeps its
            // earlier level.
            logger.Reset();
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                {
                    continue;
                }
                if (child.LocalName == LevelTag)
                {
                    Level level = hierarchy.GetLevelMap().Lookup(child.GetAttribute(ValueAttr));
                    // An unknown name is only reported, and the logger keeps its previous level.
                    if (level == null)
                    {
                        LogLog.Error(declaringType, "Unknown level [" + child.GetAttribute(ValueAttr) + "] for logger [" + logger.Name() + "].");
                    }
                    else
                    {
                        logger.SetLevel(level);
                    }
                }
                else if (child.LocalName == AppenderRefTag)
                {
                    // A failed lookup has already been reported by FindAppender, so the reference
                    // is just skipped.
                    IAppender appender = FindAppender(child.GetAttribute(RefAttr));
                    if (appender != null)
                    {
                        logger.AddAppender(appender);
                    }
                }
            }
        }

        IAppender FindAppender(string name)
        {
            // A name not yet built reads as null from the Hashtable and falls through to a search
            // of the configuration element.
            IAppender appender = appenderBag[name] as IAppender;
            if (appender != null)
            {
                return appender;
            }
            // The first appender element with the exact name wins; later elements with the same
            // name are never read.
            foreach (XmlNode node in configElement.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child != null && child.LocalName == AppenderTag && child.GetAttribute(NameAttr) == name)
                {
                    // CreateObject has already run Activate, so the sink is activated before it
                    // gets its name below.
                    LogSinkBase sink = CreateObject(child) as LogSinkBase;
                    // A null from a type that was not found or failed to build also lands here.
                    // Nothing is cached on failure, so each later reference tries again and
                    // reports again.
                    if (sink == null)
                    {
                        LogLog.Error(declaringType, "Appender [" + name + "] is not a LogSinkBase.");
                        return null;
                    }
                    sink.SetName(name);
                    appenderBag[name] = sink;
                    return sink;
                }
            }
            LogLog.Error(declaringType, "No appender named [" + name + "].");
            return null;
        }

        object CreateObject(XmlElement element)
        {
            string typeName = element.GetAttribute(TypeAttr);
            Type type = FindType(typeName);
            if (type == null)
            {
                LogLog.Error(declaringType, "Type [" + typeName + "] not found.");
                return null;
            }
            object target;
            try
            {
                // Needs a public parameterless constructor. An exception from construction is
                // reported, and the element yields null.
                target = Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                LogLog.Error(declaringType, "Cannot create [" + typeName + "].", ex);
                return null;
            }
            // Children are applied in document order before Activate, so repeated elements reach
            // their setter in that order; for example, LogSinkBase.SetFilter chains filters in the
            // order they appear.
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child != null)
                {
                    SetParameter(target, child);
                }
            }
            // Nested objects are activated inside the recursive call, so any object handed to a
            // setter is already active.
            IActivatable activatable = target as IActivatable;
            if (activatable != null)
            {
                activatable.Activate();
            }
            return target;
        }

        void SetParameter(object target, XmlElement element)
        {
            MethodInfo setter = null;
            // Uses the first public instance method whose name is "Set" plus the element name, in
            // any case, with one parameter; <filePath value="a.log"/> calls SetFilePath("a.log").
            // GetMethods returns methods in no fixed order, so among one-parameter overloads the
            // choice is not fixed.
            foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (string.Compare(method.Name, "Set" + element.LocalName, StringComparison.OrdinalIgnoreCase) == 0 && method.GetParameters().Length == 1)
                {
                    setter = method;
                    break;
                }
            }
            if (setter == null)
            {
                LogLog.Error(declaringType, "[" + target.GetType().FullName + "] has no setter for [" + element.LocalName + "].");
                return;
            }
            try
            {
                object value;
                if (element.HasAttribute(TypeAttr))
                {
                    // With a type attribute, the element is built as an object of its own, and its
                    // value attribute is not read.
                    value = CreateObject(element);
                    if (value == null)
                    {
                        // CreateObject has reported why, so the setter is skipped and the target
                        // keeps its current value.
                        return;
                    }
                }
                else
                {
                    // A missing value attribute converts from the empty string.
                    value = ConvertValue(element.GetAttribute(ValueAttr), setter.GetParameters()[0].ParameterType);
                }
                setter.Invoke(target, new object[] { value });
            }
            catch (Exception ex)
            {
                // Conversion errors and exceptions thrown by the setter, which Invoke wraps in a
                // TargetInvocationException, both end here, so one bad setting does not stop the
                // others.
                LogLog.Error(declaringType, "Cannot set [" + element.LocalName + "] on [" + target.GetType().FullName + "].", ex);
            }
        }

        object ConvertValue(string value, Type type)
        {
            if (type == typeof(string))
            {
                return value;
            }
            if (type == typeof(Level))
            {
                return hierarchy.GetLevelMap().Lookup(value);
            }
            if (type == typeof(Encoding))
            {
                // Takes an encoding name known to the platform, such as "utf-8"; an unknown name
                // throws, and SetParameter reports it.
                return Encoding.GetEncoding(value);
            }
            if (type.IsEnum)
            {
                // Case is ignored, so "process" gives ImpersonationMode.Process.
                return Enum.Parse(type, value, true);
            }
            // Uses the invariant culture, so "1.5" becomes the same double on every machine and
            // "true" becomes a bool; an empty string fails for such types.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static Type FindType(string typeName)
        {
            // Without an assembly name, Type.GetType searches only the calling assembly and the
            // core library, so the loaded assemblies are tried next in order. An assembly not yet
            // loaded is not searched.
            Type type = Type.GetType(typeName);
            if (type != null)
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        public static void Configure(ILoggerRepository repository, FileInfo configFile)
        {
            // A missing file is reported, and nothing is applied.
            if (configFile == null || !File.Exists(configFile.FullName))
            {
                LogLog.Error(declaringType, "Configuration file [" + (configFile != null ? configFile.FullName : null) + "] not found.");
                return;
            }
            XmlDocument document = new XmlDocument();
            try
            {
                // Shared so that a file still open in an editor can be read.
                using (FileStream stream = new FileStream(configFile.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // If loading throws, the catch returns before anything is applied, so a
                    // half-written file leaves the current configuration in place.
                    document.Load(stream);
                }
            }
            catch (Exception ex)
            {
                LogLog.Error(declaringType, "Cannot read configuration file [" + configFile.FullName + "].", ex);
                return;
            }
            Configure(repository, document.DocumentElement);
        }

        /// <summary>
        /// Reads the configuration from a file or web address, through System.Xml's resolver.
        /// </summary>
        public static void Configure(ILoggerRepository repository, Uri configUri)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(configUri.AbsoluteUri);
            }
            catch (Exception ex)
            {
                LogLog.Error(declaringType, "Cannot read configuration [" + configUri + "].", ex);
                return;
            }
            Configure(repository, document.DocumentElement);
        }

        static void Configure(ILoggerRepository repository, XmlElement element)
        {
            // The repository must implement IXmlConfigurable; the whole element is handed to it.
            IXmlConfigurable configurable = repository as IXmlConfigurable;
            if (configurable == null)
            {
                LogLog.Error(declaringType, "Repository [" + repository.Name + "] cannot be configured from XML.");
                return;
            }
            configurable.Configure(element);
        }

        /// <summary>
        /// Configures from the file now, and again (after a reset of the repository) each time the
        /// file changes. A later call for the same file replaces the earlier watch.
        /// </summary>
        public static void ConfigureAndWatch(ILoggerRepository repository, FileInfo configFile)
        {
            // Applied at once even when the file is missing. The watch is still set up, so a file
            // created later in an existing folder is read then.
            Configure(repository, configFile);
            try
            {
                lock (watches)
                {
                    FileWatch old = watches[configFile.FullName] as FileWatch;
                    if (old != null)
                    {
                        // The earlier watch, possibly for another repository, stops raising events
                        // before the new one takes its place.
                        old.Dispose();
                    }
                    watches[configFile.FullName] = new FileWatch(repository, configFile);
                }
            }
            catch (Exception ex)
            {
                LogLog.Error(declaringType, "Cannot watch configuration file [" + configFile.FullName + "].", ex);
            }
        }

        /// <summary>
        /// Waits until the file has stayed unchanged for half a second before configuring again, so
        /// that one save raising several change events configures once.
        /// </summary>
        sealed class FileWatch : IDisposable
        {
            const int SettleMilliseconds = 500;

            readonly ILoggerRepository repository;
            readonly FileInfo configFile;
            readonly FileSystemWatcher watcher;
            readonly Timer timer;

            public FileWatch(ILoggerRepository repository, FileInfo configFile)
            {
                this.repository = repository;
                this.configFile = configFile;
                // Created stopped. OnChanged starts it, and the infinite period makes each start
                // fire at most once.
                timer = new Timer(OnSettled, null, Timeout.Infinite, Timeout.Infinite);
                watcher = new FileSystemWatcher(configFile.DirectoryName, configFile.Name);
                // FileName lets creation and renames onto the name be seen, as when a file is
                // saved by replacing it.
                watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.Size;
                watcher.Changed += OnChanged;
                watcher.Created += OnChanged;
                watcher.Renamed += OnChanged;
                watcher.EnableRaisingEvents = true;
            }

            void OnChanged(object sender, FileSystemEventArgs e)
            {
                // Each event pushes the due time back to 500 ms from now; for example, events at
                // 0, 100 and 300 ms fire OnSettled once, at 800 ms.
                timer.Change(SettleMilliseconds, Timeout.Infinite);
            }

            void OnSettled(object state)
            {
                // Runs on a thread-pool thread. The reset comes before the file is read, so if
                // reading fails, the repository stays as the reset left it.
                repository.ResetConfiguration();
                XmlConfigurator.Configure(repository, configFile);
            }

            public void Dispose()
            {
                // Events stop first so that no new change restarts the timer; Timer.Dispose does
                // not wait for a callback already running.
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
                timer.Dispose();
            }
        }
    }
}
