/*
 * Carries one diagnostic message of the logging library to the handlers that LogLog raises it to.
 */
using System;

namespace App
{
    public class LogReceivedEventArgs : EventArgs
    {
        readonly ConfigTables.LogLog logLog;

        public LogReceivedEventArgs(ConfigTables.LogLog logLog)
        {
            this.logLog = logLog;
        }

        public ConfigTables.LogLog GetLogLog() { return logLog; }
    }
}
