namespace ConfigTables
{
    /// <summary>
    /// The repository's plugin map. No plugin is registered anywhere in the game, so it holds
    /// nothing.
    /// </summary>
    public class PluginRegistry
    {
    }
}
