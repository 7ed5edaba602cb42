namespace ConfigTables
{
    public class SourceLocation
    {
    }
}
