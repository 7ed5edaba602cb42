using System.IO;
using ConfigTables;

namespace Effects
{
    /// <summary>
    /// Base of the appenders: a name, an optional layout, a filter chain and the once-only close.
    /// Reset applies the settings made since the sink was created; a closed sink drops every entry.
    /// </summary>
    public abstract class LogSinkBase : IAppender, IActivatable
    {
        string name;
        ILayout layout;
        ILayoutNode firstFilter;
        ILayoutNode lastFilter;
        bool closed;

        public string GetName() { return name; }

        public void SetName(string value) { name = value; }

        public void SetLayout(ILayout value) { layout = value; }

        /// <summary>
        /// Adds the filter at the end of the chain; the configurator calls it for each filter
        /// element of the appender.
        /// </summary>
        public void SetFilter(ILayoutNode value)
        {
            if (firstFilter == null)
            {
                firstFilter = value;
            }
            else
            {
                lastFilter.SetNext(value);
            }
            lastFilter = value;
        }

        public virtual void Reset()
        {
        }

        void IActivatable.Activate()
        {
            Reset();
        }

        /// <summary>
        /// Hands the entry the filters let through to EmitEntry, one call at a time unless
        /// SupportsConcurrentWrites says the sink can take several at once.
        /// </summary>
        public void DoAppend(LogEntry entry)
        {
            if (SupportsConcurrentWrites())
            {
                if (!closed && IsAllowed(entry))
                {
                    EmitEntry(entry);
                }
            }
            else
            {
                lock (this)
                {
                    if (!closed && IsAllowed(entry))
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

        /// <summary>
        /// Asks the filters in order: Deny drops the entry, Accept takes it at once, Neutral asks
        /// the next; an entry no filter denies is taken.
        /// </summary>
        bool IsAllowed(LogEntry entry)
        {
            for (ILayoutNode filter = firstFilter; filter != null; filter = filter.GetNext())
            {
                Rotation decision = filter.Decide(entry);
                if (decision == Rotation.Deny)
                {
                    return false;
                }
                if (decision == Rotation.Accept)
                {
                    return true;
                }
            }
            return true;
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
