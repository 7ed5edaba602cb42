namespace Configuration
{
    /// <summary>
    /// Stands in the hierarchy's table for a logger name not yet created, and lists the loggers
    /// below that name that wait for it as their parent.
    /// </summary>
    internal sealed class PendingChildLoggers : System.Collections.ArrayList
    {
        public PendingChildLoggers(Effects.Logger child)
        {
            Add(child);
        }
    }
}
