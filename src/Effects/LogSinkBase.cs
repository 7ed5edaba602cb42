using System.IO;
using ConfigTables;

namespace Effects
{
    /// <summary>
    /// Base of the appenders: a name, an optional layout, and the once-only close. Reset applies
    /// the settings made since the sink was created; a closed sink drops every entry.
    /// </summary>
    public abstract class LogSinkBase : IAppender, IActivatable
    {
        string name;
        ILayout layout;
        bool closed;

        public string GetName() { return name; }

        public void SetName(string value) { name = value; }

        public void SetLayout(ILayout value) { layout = value; }

        public virtual void Reset()
        {
        }

        void IActivatable.Activate()
        {
            Reset();
        }

        /// <summary>
        /// Hands the entry to EmitEntry, one call at a time unless SupportsConcurrentWrites says
        /// the sink can take several at once.
        /// </summary>
        public void DoAppend(LogEntry entry)
        {
            if (SupportsConcurrentWrites())
            {
                if (!closed)
                {
                    EmitEntry(entry);
                }
            }
            else
            {
                lock (this)
                {
                    if (!closed)
                    {
                        EmitEntry(entry);
                    }
                }
            }
        }

        public void Close()
        {
            lock (this)
            {
                if (!closed)
                {
                    OnClose();
                    closed = true;
                }
            }
        }

        protected virtual void OnClose()
        {
        }

        protected abstract void EmitEntry(LogEntry entry);

        protected virtual bool SupportsConcurrentWrites() { return false; }

        /// <summary>
        /// The entry as its layout writes it, followed by the exception text when the layout leaves
        /// exceptions out; without a layout, the rendered message alone.
        /// </summary>
        protected string RenderEntry(LogEntry entry)
        {
            if (layout == null)
            {
                return entry.GetRenderedMessage();
            }
            StringWriter writer = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            layout.Write(writer, entry);
            if (layout.IgnoresException)
            {
                string exceptionStr = entry.GetExceptionString();
                if (exceptionStr.Length > 0)
                {
                    writer.WriteLine(exceptionStr);
                }
            }
            return writer.ToString();
        }
    }
}
