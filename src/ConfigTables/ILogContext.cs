/*
 * Contract exposing a name, attaching a logger repository, and flushing.
 */
namespace ConfigTables {
    public interface ILogContext {
        string Name { get; }

        void AttachRepository(App.ILoggerRepository repository);

        void Flush();
    }
}
