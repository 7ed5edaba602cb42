namespace Configuration
{
    /// <summary>
    /// The game's one logger repository, made on first use, and its loggers by name.
    /// </summary>
    public static class LoggerRegistry
    {
        static readonly object creationLock = new object();
        static LoggerHierarchy repository;

        public static LoggerHierarchy GetRepository()
        {
            lock (creationLock)
            {
                if (repository == null)
                {
                    repository = new LoggerHierarchy();
                }
                return repository;
            }
        }

        /// <summary>
        /// The logger of that name, made if needed, with the per-level calls.
        /// </summary>
        public static Effects.ILogger GetLogger(string name)
        {
            return new Effects.LoggerFacade(GetRepository().GetLogger(name));
        }

        /// <summary>
        /// Closes and removes every appender of the repository.
        /// </summary>
        public static void Shutdown()
        {
            GetRepository().Shutdown();
        }
    }
}
