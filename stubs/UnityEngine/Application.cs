// Engine stand-in (Unity is not rebuilt): the application's paths (under PlayerLoop.RootFolder),
// platform, log events and quit request.
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static string version { get { return "1.0.0"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string dataPath { get { return Folder("Data"); } }
        /// <summary>
        /// Relative to the working directory when that is the root folder: the game makes its
        /// streaming-asset URLs by putting a hidden-string prefix (a marker here) before this path,
        /// and a relative path keeps such a URL inside the root folder.
        /// </summary>
        public static string streamingAssetsPath
        {
            get
            {
                string current = Path.GetFullPath(Directory.GetCurrentDirectory()).TrimEnd('/');
                return current == PlayerLoop.RootFolder.TrimEnd('/') ? "StreamingAssets" : Folder("StreamingAssets");
            }
        }
        public static string persistentDataPath { get { return Folder("Persistent"); } }
        public static string temporaryCachePath { get { return Folder("Cache"); } }

        public static void Quit()
        {
            PlayerLoop.s_QuitRequested = true;
        }

        private static string Folder(string name)
        {
            return Path.Combine(PlayerLoop.RootFolder, name).Replace('\\', '/');
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback threaded = logMessageReceivedThreaded;
            if (threaded != null)
            {
                threaded(condition, stackTrace, type);
            }
            LogCallback main = logMessageReceived;
            if (main != null)
            {
                main(condition, stackTrace, type);
            }
        }
    }
}
