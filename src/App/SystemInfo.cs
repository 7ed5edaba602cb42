using System;
using System.IO;
using System.Reflection;

namespace App
{
    /// <summary>
    /// Where the running program lives, for the logging configurators. (UnityEngine.SystemInfo is
    /// the device information; this one is not.)
    /// </summary>
    public static class SystemInfo
    {
        public static string GetApplicationBaseDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// The program's .config file; null when the domain has none.
        /// </summary>
        public static string GetConfigurationFileLocation()
        {
            return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        }

        /// <summary>
        /// The file name of the assembly, such as Game.dll.
        /// </summary>
        public static string GetApplicationFriendlyName(Assembly assembly)
        {
            return Path.GetFileName(assembly.Location);
        }
    }
}
