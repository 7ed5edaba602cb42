/*
 * Turns per-level calls into calls on one wrapped logger. The plain calls and their exception
 * forms go straight to the logger's LogException with a fixed level, leaving the level check to
 * the logger. The *Format calls go through Write, which asks IsEnabledFor first and only then runs
 * string.Format, so a level that is off costs no formatting. The Is*Enabled calls only ask the
 * wrapped logger.
 */
using System;
using System.Globalization;
using ConfigTables;

namespace Effects
{
    /// <summary>
    /// The per-level calls (Debug, Info, Warn, Error, Fatal) over one logger of the hierarchy.
    /// The *Format calls build their text only when the level is enabled.
    /// </summary>
    public class LoggerFacade : ILogger
    {
        /// <summary>
        /// Given as the logging-class type on every LogException call, the same for all levels and
        /// overloads.
        /// </summary>
        static readonly Type declaringType = typeof(LoggerFacade);

        /// <summary>
        /// Set once in the constructor and never changed. The constructor does not check for null,
        /// so a null logger fails with a NullReferenceException only at the first call.
        /// </summary>
        readonly ConfigTables.ILogger logger;

        public LoggerFacade(ConfigTables.ILogger logger)
        {
            this.logger = logger;
        }

        public ConfigTables.ILogger Logger { get { return logger; } }

        /// <summary>
        /// The message object is passed as it is, unformatted; the wrapped logger decides whether
        /// the level is on and how the object is rendered.
        /// </summary>
        public void Debug(object message) { logger.LogException(declaringType, Level.Debug, message, null); }
        public void Debug(object message, Exception exception) { logger.LogException(declaringType, Level.Debug, message, exception); }
        /// <summary>
        /// Formats with the invariant culture, so numbers and dates look the same on every machine;
        /// for example, DebugFormat("{0:N1} ms", 1234.5) gives "1,234.5 ms" whatever the current
        /// culture.
        /// </summary>
        public void DebugFormat(string format, params object[] args) { Write(Level.Debug, CultureInfo.InvariantCulture, format, args); }
        /// <summary>
        /// The fixed-arity forms fold their arguments into Write's params array. A null arg0
        /// becomes one null argument, which string.Format writes as empty text.
        /// </summary>
        public void DebugFormat(string format, object arg0) { Write(Level.Debug, CultureInfo.InvariantCulture, format, arg0); }
        public void DebugFormat(string format, object arg0, object arg1) { Write(Level.Debug, CultureInfo.InvariantCulture, format, arg0, arg1); }
        public void DebugFormat(string format, object arg0, object arg1, object arg2) { Write(Level.Debug, CultureInfo.InvariantCulture, format, arg0, arg1, arg2); }
        /// <summary>
        /// This is the only form that lets the caller choose the culture; a null provider makes
        /// string.Format use the current culture.
        /// </summary>
        public void DebugFormat(IFormatProvider provider, string format, params object[] args) { Write(Level.Debug, provider, format, args); }

        public void Info(object message) { logger.LogException(declaringType, Level.Info, message, null); }
        /// <summary>
        /// The exception travels with the entry apart from the message; passing a null exception
        /// makes the same call as Info(message).
        /// </summary>
        public void Info(object message, Exception exception) { logger.LogException(declaringType, Level.Info, message, exception); }
        public void InfoFormat(string format, params object[] args) { Write(Level.Info, CultureInfo.InvariantCulture, format, args); }
        public void InfoFormat(string format, object arg0) { Write(Level.Info, CultureInfo.InvariantCulture, format, arg0); }
        public void InfoFormat(string format, object arg0, object arg1) { Write(Level.Info, CultureInfo.InvariantCulture, format, arg0, arg1); }
        public void InfoFormat(string format, object arg0, object arg1, object arg2) { Write(Level.Info, CultureInfo.InvariantCulture, format, arg0, arg1, arg2); }
        public void InfoFormat(IFormatProvider provider, string format, params object[] args) { Write(Level.Info, provider, format, args); }

        public void Warn(object message) { logger.LogException(declaringType, Level.Warn, message, null); }
        public void Warn(object message, Exception exception) { logger.LogException(declaringType, Level.Warn, message, exception); }
        public void WarnFormat(string format, params object[] args) { Write(Level.Warn, CultureInfo.InvariantCulture, format, args); }
        public void WarnFormat(string format, object arg0) { Write(Level.Warn, CultureInfo.InvariantCulture, format, arg0); }
        public void WarnFormat(string format, object arg0, object arg1) { Write(Level.Warn, CultureInfo.InvariantCulture, format, arg0, arg1); }
        public void WarnFormat(string format, object arg0, object arg1, object arg2) { Write(Level.Warn, CultureInfo.InvariantCulture, format, arg0, arg1, arg2); }
        public void WarnFormat(IFormatProvider provider, string format, params object[] args) { Write(Level.Warn, provider, format, args); }

        public void Error(object message) { logger.LogException(declaringType, Level.Error, message, null); }
        public void Error(object message, Exception exception) { logger.LogException(declaringType, Level.Error, message, exception); }
        public void ErrorFormat(string format, params object[] args) { Write(Level.Error, CultureInfo.InvariantCulture, format, args); }
        public void ErrorFormat(string format, object arg0) { Write(Level.Error, CultureInfo.InvariantCulture, format, arg0); }
        public void ErrorFormat(string format, object arg0, object arg1) { Write(Level.Error, CultureInfo.InvariantCulture, format, arg0, arg1); }
        public void ErrorFormat(string format, object arg0, object arg1, object arg2) { Write(Level.Error, CultureInfo.InvariantCulture, format, arg0, arg1, arg2); }
        public void ErrorFormat(IFormatProvider provider, string format, params object[] args) { Write(Level.Error, provider, format, args); }

        public void Fatal(object message) { logger.LogException(declaringType, Level.Fatal, message, null); }
        public void Fatal(object message, Exception exception) { logger.LogException(declaringType, Level.Fatal, message, exception); }
        public void FatalFormat(string format, params object[] args) { Write(Level.Fatal, CultureInfo.InvariantCulture, format, args); }
        public void FatalFormat(string format, object arg0) { Write(Level.Fatal, CultureInfo.InvariantCulture, format, arg0); }
        public void FatalFormat(string format, object arg0, object arg1) { Write(Level.Fatal, CultureInfo.InvariantCulture, format, arg0, arg1); }
        public void FatalFormat(string format, object arg0, object arg1, object arg2) { Write(Level.Fatal, CultureInfo.InvariantCulture, format, arg0, arg1, arg2); }
        public void FatalFormat(IFormatProvider provider, string format, params object[] args) { Write(Level.Fatal, provider, format, args); }

        /// <summary>
        /// Lets callers skip building costly arguments for the plain Debug call, which, unlike
        /// DebugFormat, does no check of its own before reaching the logger.
        /// </summary>
        public bool IsDebugEnabled() { return logger.IsEnabledFor(Level.Debug); }
        public bool IsInfoEnabled() { return logger.IsEnabledFor(Level.Info); }
        public bool IsWarnEnabled() { return logger.IsEnabledFor(Level.Warn); }
        public bool IsErrorEnabled() { return logger.IsEnabledFor(Level.Error); }
        /// <summary>
        /// Whether Fatal events are logged.
        /// </summary>
        public bool IsEnabled() { return logger.IsEnabledFor(Level.Fatal); }

        /// <summary>
        /// Shared by all the *Format calls. With Warn on, WarnFormat("{0} of {1}", 3, 7) logs the
        /// text "3 of 7" at Warn with no exception. With Warn off, the format string is never
        /// parsed.
        /// </summary>
        void Write(Level level, IFormatProvider provider, string format, params object[] args)
        {
            if (logger.IsEnabledFor(level))
            {
                // string.Format throws FormatException for a bad format or too few arguments;
                // nothing here catches it, so it reaches the caller, and only when the level is
                // on.
                logger.LogException(declaringType, level, string.Format(provider, format, args), null);
            }
        }
    }
}
