namespace ConfigTables
{
    public class LogEntry
    {
    }
}
