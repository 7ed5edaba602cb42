using System;
using System.Collections;

namespace Configuration
{
    /// <summary>
    /// Sent with the configuration-changed event; holds the diagnostic messages of that
    /// configuration.
    /// </summary>
    public class AppenderAttachedEventArgs : EventArgs
    {
        readonly ICollection configurationMessages;

        public AppenderAttachedEventArgs(ICollection configurationMessages)
        {
            this.configurationMessages = configurationMessages;
        }
    }
}
