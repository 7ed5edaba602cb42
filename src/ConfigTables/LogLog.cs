/*
 * Each static Debug, Warn or Error call builds one immutable entry, hands it to every handler
 * currently combined into the shared delegate, and writes it to standard error only when it is not
 * a debug message and the open-scope count is zero. A SuppressionScope combines its handler and
 * raises that count when constructed, and takes both back on Dispose, under one shared lock.
 */
using System;
using System.Collections;

namespace ConfigTables
{
    /// <summary>
    /// The logging library's own diagnostics. Each message is raised to the handlers added by
    /// SuppressionScope; while no scope is open, warnings and errors are written to standard error
    /// and debug messages are dropped.
    /// </summary>
    public sealed class LogLog
    {
        /// <summary>
        /// Guards the delegate and the counter together, so a scope's Combine and its increment
        /// happen as one step.
        /// </summary>
        static readonly object scopeLock = new object();
        static Callbacks.LogHandler logReceived;
        /// <summary>
        /// Number of SuppressionScope objects constructed and not yet disposed; any nonzero value
        /// keeps warnings and errors off standard error.
        /// </summary>
        static int openScopes;

        readonly Type source;
        readonly string prefix;
        readonly string message;
        readonly Exception exception;

        LogLog(Type source, string prefix, string message, Exception exception)
        {
            this.source = source;
            this.prefix = prefix;
            this.message = message;
            this.exception = exception;
        }

        public static void Debug(Type source, string message)
        {
            Emit(source, "DEBUG", message, null);
        }

        public static void Debug(Type source, string message, Exception exception)
        {
            Emit(source, "DEBUG", message, exception);
        }

        public static void Warn(Type source, string message)
        {
            Emit(source, "WARN", message, null);
        }

        public static void Warn(Type source, string message, Exception exception)
        {
            Emit(source, "WARN", message, exception);
        }

        public static void Error(Type source, string message)
        {
            Emit(source, "ERROR", message, null);
        }

        public static void Error(Type source, string message, Exception exception)
        {
            Emit(source, "ERROR", message, exception);
        }

        public override string ToString()
        {
            // Example: Warn(typeof(Foo), "bad") gives "WARN Foo: bad"; with an exception its text
            // follows on a new line, and a null source leaves the name empty.
            return prefix + " " + (source != null ? source.Name : string.Empty) + ": " + message + (exception != null ? Environment.NewLine + exception : string.Empty);
        }

        static void Emit(Type source, string prefix, string message, Exception exception)
        {
            LogLog entry = new LogLog(source, prefix, message, exception);
            // Copied into a local so the handler list read once is the one invoked, even if a
            // scope is disposed during the call.
            Callbacks.LogHandler handler = logReceived;
            if (handler != null)
            {
                // The sender is always null; handlers get the entry through
                // LogReceivedEventArgs.GetLogLog.
                handler(null, new App.LogReceivedEventArgs(entry));
            }
            // The prefix decides the route: DEBUG is never printed, and a message raised while any
            // scope is open goes only to the handlers.
            if (openScopes == 0 && prefix != "DEBUG")
            {
                Console.Error.WriteLine(entry.ToString());
            }
        }

        /// <summary>
        /// Collects every message raised while it is open into the given list, and keeps them
        /// off standard error. Dispose closes it.
        /// </summary>
        public sealed class SuppressionScope : IDisposable
        {
            readonly IList items;
            readonly Callbacks.LogHandler handler;

            public SuppressionScope(IList items)
            {
                this.items = items;
                // The delegate is made once and kept, so Dispose removes the same handler that the
                // constructor combined.
                handler = OnLogReceived;
                lock (scopeLock)
                {
                    logReceived = (Callbacks.LogHandler)Delegate.Combine(logReceived, handler);
                    openScopes++;
                }
            }

            void OnLogReceived(object sender, App.LogReceivedEventArgs e)
            {
                // Locks on the list's SyncRoot so adds from messages raised on different threads
                // do not interleave on the list.
                lock (items.SyncRoot)
                {
                    items.Add(e.GetLogLog());
                }
            }

            public void Dispose()
            {
                lock (scopeLock)
                {
                    // Removes this scope's handler and lowers the count, so output to standard
                    // error resumes once the last open scope is disposed.
                    logReceived = (Callbacks.LogHandler)Delegate.Remove(logReceived, handler);
                    openScopes--;
                }
            }
        }
    }
}
