/*
 * Contract with one member, GetName, which returns a name string.
 */
namespace ConfigTables {
    public interface IAppender {
        string GetName();
    }
}
