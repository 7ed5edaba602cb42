// Engine stand-in (Unity is not rebuilt): facts about the device. The machine name, user name,
// operating system, processor count and process width are read from this machine; the rest is
// fixed: a desktop "PC" with no graphics device ("Null Device", vendor "None", version "NULL",
// no graphics memory, shader level 0), system memory 0, render textures and image effects
// supported.
using System;

namespace UnityEngine
{
    public enum DeviceType
    {
        Desktop = 3,
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string deviceUniqueIdentifier { get { return Environment.MachineName + "-" + Environment.UserName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return Environment.Is64BitProcess ? "x64" : "x86"; } }
        public static int systemMemorySize { get { return 0; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static string graphicsDeviceVendor { get { return "None"; } }
        public static string graphicsDeviceVersion { get { return "NULL"; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static bool supportsRenderTextures { get { return true; } }
        public static bool supportsImageEffects { get { return true; } }
    }
}
