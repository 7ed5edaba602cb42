// Engine stand-in (Unity is not rebuilt): preferences in a dictionary, kept for the current
// persistent data folder (another folder starts empty). The game never saves them to a file.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_Values;
        private static string s_Folder;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null || s_Folder != Application.persistentDataPath)
                {
                    s_Folder = Application.persistentDataPath;
                    s_Values = new Dictionary<string, object>();
                }
                return s_Values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
    }
}
