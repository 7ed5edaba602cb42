using System;
using System.IO;
using System.Xml;
using ConfigTables;

namespace Effects
{
    /// <summary>
    /// Base of the layouts that write each entry as one XML element (FormatXml) followed by a new
    /// line. Characters that XML cannot hold are written as GetInvalidCharReplacement().
    /// </summary>
    public abstract class XmlLayoutBase : ILayout, IActivatable
    {
        readonly bool locationInfo;
        readonly string invalidCharReplacement = "?";

        protected XmlLayoutBase() : this(false)
        {
        }

        /// <summary>
        /// With locationInfo true, each entry also carries the class, method, file and line of the
        /// log call.
        /// </summary>
        protected XmlLayoutBase(bool locationInfo)
        {
            this.locationInfo = locationInfo;
        }

        public bool IsLocationInfo() { return locationInfo; }

        public string GetInvalidCharReplacement() { return invalidCharReplacement; }

        public virtual void Activate()
        {
        }

        protected abstract void FormatXml(XmlWriter writer, LogEntry loggingEvent);

        public void Write(TextWriter textWriter, LogEntry entry)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.CloseOutput = false;
            using (XmlWriter writer = XmlWriter.Create(textWriter, settings))
            {
                FormatXml(writer, entry);
                writer.WriteWhitespace(Environment.NewLine);
            }
        }

        public string Header { get { return null; } }

        public string Footer { get { return null; } }

        string ILayout.ContentType { get { return "text/xml"; } }

        public bool IgnoresException { get { return false; } }
    }
}
