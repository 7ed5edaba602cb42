namespace ConfigTables
{
    public class PluginRegistry
    {
    }
}
