namespace Effects
{
    /// <summary>
    /// A context that logging work can run under: Impersonate enters it, and disposing the result
    /// leaves it.
    /// </summary>
    public abstract class RepositoryBase
    {
        public abstract System.IDisposable Impersonate(object state);
    }
}
