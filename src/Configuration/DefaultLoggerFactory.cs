using App;
using ConfigTables;

namespace Configuration
{
    /// <summary>
    /// Makes the loggers of a LoggerHierarchy. A null name asks for the root logger, which is named
    /// "root" and starts at the repository's Debug level.
    /// </summary>
    public class DefaultLoggerFactory : ILoggerFactory
    {
        const string RootLoggerName = "root";

        public Effects.Logger CreateLogger(ILoggerRepository pLoggerRepository, string pName)
        {
            if (pName == null)
            {
                Effects.Logger root = new Effects.Logger(RootLoggerName);
                root.SetLevel(pLoggerRepository.Threshold.LookupWithDefault(Level.Debug));
                return root;
            }
            return new Effects.Logger(pName);
        }
    }
}
