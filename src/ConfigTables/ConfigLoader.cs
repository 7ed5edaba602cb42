/*
 * Runs the three config loaders in a fixed order: startup settings, formation layout, then battle
 * settings.
 */
namespace ConfigTables
{
    /// <summary>
    /// 全局数据控制 
    /// </summary>
    internal static class ConfigLoader
    {
        internal static void LoadAll()
        {
            StartupSettings.LoadStartup();
            FormationLayout.LoadFormationLayout();

            BattleSettings.LoadSettings();
        }
    }
}
