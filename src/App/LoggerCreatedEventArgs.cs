/*
 * Event data that holds the logger given to its constructor in a read-only field.
 */
using System;

namespace App
{
    public class LoggerCreatedEventArgs : EventArgs
    {
        readonly global::Effects.Logger logger;

        public LoggerCreatedEventArgs(global::Effects.Logger logger)
        {
            this.logger = logger;
        }
    }
}
