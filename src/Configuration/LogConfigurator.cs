using ConfigTables;

namespace Configuration
{
    /// <summary>
    /// Configuration in code: attaches an appender to the root logger of the game's repository.
    /// </summary>
    public static class LogConfigurator
    {
        public static void Configure(IAppender appender)
        {
            ((App.IAppenderAttachable)LoggerRegistry.GetRepository()).AddAppender(appender);
        }
    }
}
