namespace ConfigTables
{
    /// <summary>
    /// A provider that ProviderTypeAttribute creates from its type and installs as the default.
    /// </summary>
    public class Configurator
    {
        static Configurator defaultConfigurator = new Configurator();

        /// <summary>
        /// Makes the given provider the default one.
        /// </summary>
        public static void Apply(Configurator configurator)
        {
            defaultConfigurator = configurator;
        }
    }
}
