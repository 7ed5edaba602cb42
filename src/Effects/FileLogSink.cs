using System.IO;
using System.Text;
using ConfigTables;

namespace Effects
{
    /// <summary>
    /// Writes entries to a file. Reset opens (or reopens) the file at the path set, creating its
    /// folder; the file is overwritten unless appending is on. Other processes may read it while
    /// it is open.
    /// </summary>
    public class FileLogSink : LogSinkBase
    {
        string filePath;
        bool appendToFile = true;
        bool immediateFlush = true;
        Encoding encoding = Encoding.Default;
        TextWriter writer;

        public void SetFilePath(string value) { filePath = value; }

        public void SetAppendToFile(bool value) { appendToFile = value; }

        /// <summary>
        /// With this on, each entry is flushed to the file as soon as it is written.
        /// </summary>
        public void SetImmediateFlush(bool value) { immediateFlush = value; }

        public void SetEncoding(Encoding value) { encoding = value; }

        public override void Reset()
        {
            base.Reset();
            lock (this)
            {
                CloseFile();
                if (filePath != null)
                {
                    string fullPath = Path.GetFullPath(filePath);
                    string directory = Path.GetDirectoryName(fullPath);
                    if (!string.IsNullOrEmpty(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    FileStream stream = new FileStream(fullPath, appendToFile ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    writer = new StreamWriter(stream, encoding);
                }
            }
        }

        protected override void EmitEntry(LogEntry entry)
        {
            if (writer == null)
            {
                LogLog.Error(typeof(FileLogSink), "No file is open for appender [" + GetName() + "].");
                return;
            }
            writer.Write(RenderEntry(entry));
            if (immediateFlush)
            {
                writer.Flush();
            }
        }

        protected override void OnClose()
        {
            CloseFile();
        }

        void CloseFile()
        {
            if (writer != null)
            {
                writer.Close();
                writer = null;
            }
        }
    }
}
