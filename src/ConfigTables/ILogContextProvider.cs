/*
 * Contract with a single method that returns an ILogContext.
 */
namespace ConfigTables {
    public interface ILogContextProvider {
        ILogContext Wrapper();
    }
}
