using System;
using System.Threading;
using Configuration;
using Effects;

namespace ConfigTables
{
    /// <summary>
    /// One log event. The logger name, level, message, exception, time and thread are fixed when
    /// it is made; the rendered text, user, identity, domain and call site are worked out on
    /// first use and kept.
    /// </summary>
    public class LogEntry
    {
        readonly Type callerStackBoundaryDeclaringType;
        readonly LoggerRepositoryBase repository;
        readonly object message;
        readonly Exception exception;
        LogEventData data;

        public LogEntry(Type callerStackBoundaryDeclaringType, LoggerRepositoryBase repository, string loggerName, Level level, object message, Exception exception)
        {
            this.callerStackBoundaryDeclaringType = callerStackBoundaryDeclaringType;
            this.repository = repository;
            this.message = message;
            this.exception = exception;
            data.LoggerName = loggerName;
            data.Level = level;
            data.Timestamp = DateTime.Now;
            Thread thread = Thread.CurrentThread;
            data.ThreadName = thread.Name != null ? thread.Name : thread.ManagedThreadId.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            data.Properties = new PropertyMap();
        }

        public string GetLoggerName() { return data.LoggerName; }

        public DateTime GetTimeStamp() { return data.Timestamp; }

        public Level GetLevel() { return data.Level; }

        public string GetThreadName() { return data.ThreadName; }

        public LoggerRepositoryBase GetRepository() { return repository; }

        public string GetDomain()
        {
            if (data.Domain == null)
            {
                data.Domain = AppDomain.CurrentDomain.FriendlyName;
            }
            return data.Domain;
        }

        public string GetIdentity()
        {
            if (data.Identity == null)
            {
                System.Security.Principal.IPrincipal principal = Thread.CurrentPrincipal;
                data.Identity = principal != null && principal.Identity != null && principal.Identity.Name != null ? principal.Identity.Name : string.Empty;
            }
            return data.Identity;
        }

        public string GetUserName()
        {
            if (data.UserName == null)
            {
                data.UserName = Environment.UserName;
            }
            return data.UserName;
        }

        public string GetRenderedMessage()
        {
            if (data.RenderedMessage == null)
            {
                data.RenderedMessage = Render(message);
            }
            return data.RenderedMessage;
        }

        /// <summary>
        /// Empty when the event carries no exception.
        /// </summary>
        public string GetExceptionString()
        {
            if (data.ExceptionText == null)
            {
                data.ExceptionText = exception != null ? Render(exception) : string.Empty;
            }
            return data.ExceptionText;
        }

        /// <summary>
        /// Read from the stack, so it must first be asked for while the log call is still running.
        /// </summary>
        public SourceLocation GetLocationInformation()
        {
            if (data.Location == null)
            {
                data.Location = new SourceLocation(callerStackBoundaryDeclaringType);
            }
            return data.Location;
        }

        /// <summary>
        /// The event's own properties. Values set here are seen by later LookupProperty calls.
        /// </summary>
        public PropertyMap GetProperties() { return data.Properties; }

        /// <summary>
        /// The event's own property, else the repository's, else null.
        /// </summary>
        public object LookupProperty(string key)
        {
            object value = data.Properties[key];
            if (value == null && repository != null)
            {
                value = repository.GetProperties()[key];
            }
            return value;
        }

        string Render(object obj)
        {
            return repository != null ? repository.RendererMap().FindAndRender(obj) : (obj != null ? obj.ToString() : string.Empty);
        }
    }
}
