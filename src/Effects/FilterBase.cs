using ConfigTables;

namespace Effects
{
    /// <summary>
    /// Base of the filters: a link to the next filter of a chain, and Decide.
    /// </summary>
    public abstract class FilterBase : ILayoutNode
    {
        ILayoutNode next;

        public virtual void Activate()
        {
        }

        public abstract Rotation Decide(LogEntry loggingEvent);

        public ILayoutNode GetNext() { return next; }

        public void SetNext(ILayoutNode value) { next = value; }
    }
}
