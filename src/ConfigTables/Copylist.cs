/*
 * Declares an appender registry contract with lookup by name, and a Severity enum with explicit
 * values 0 through 6.
 */
namespace ConfigTables {
    public interface IAppenderRegistry {
        AppenderCollection Appenders { get; }
        void Reset();
        IAppender FindAppender(string name);
    }

    public enum Severity {
        Level0 = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Level6 = 6,
    }
}
