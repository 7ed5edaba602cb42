namespace ConfigTables
{
    /// <summary>
    /// A list of appenders.
    /// </summary>
    public class AppenderCollection : System.Collections.ObjectModel.Collection<IAppender>
    {
    }
}
