/*
 * Keeps one process-wide set of channel values. GetInstance creates the single object on first
 * use. Initialize stores a name and six integers only on its first call. Each getter returns one
 * stored field, so it gives -1 (or an empty name) until Initialize has run.
 */
using System;
using UnityEngine;
using Localization;
using SLua;

namespace ConfigTables
{
    [CustomLuaClass]
    public class ClientChannelManager
    {
        private static ClientChannelManager instance;

        /// <summary>
        /// Only the first object built registers itself as instance; a later construction logs an
        /// error and stays unregistered, so GetInstance keeps handing out the first one.
        /// </summary>
        private ClientChannelManager()
        {
            if (instance != null)
            {
                Debug.LogError(StringTable.GetText22());
                return;
            }
            instance = this;
        }

        private String name = String.Empty;

        private Int32 major = -1;
        private Int32 minor = -1;
        private Int32 patch = -1;
        private Int32 build = -1;
        private Int32 revision = -1;
        private Int32 flags = -1;

        /// <summary>
        /// Set by the first Initialize call; after that Initialize returns at once, so the values
        /// cannot be replaced for the rest of the run.
        /// </summary>
        private Boolean initialized;

        public static ClientChannelManager GetInstance()
        {
            if (instance == null)
                new ClientChannelManager();

            return instance;
        }

        public void Initialize(String channelName, Int32 majorValue, Int32 minorValue, Int32 patchValue, Int32 buildValue, Int32 revisionValue, Int32 flagsValue)
        {
            if (initialized)
                return;

            name = channelName;
            major = majorValue;
            minor = minorValue;
            patch = patchValue;
            build = buildValue;
            revision = revisionValue;
            flags = flagsValue;

            initialized = true;
        }

        public String GetVersion()
        {
            return name;
        }

        public Int32 GetGameId()
        {
            return major;
        }

        public Int32 GetPlatform()
        {
            return minor;
        }

        public Int32 GetArea()
        {
            return patch;
        }

        public Int32 GetChannel()
        {
            return build;
        }

        public Int32 GetAdId()
        {
            return revision;
        }

        public Int32 GetAdType()
        {
            return flags;
        }

        /// <summary>
        /// Returns the constant 1 whether or not Initialize has run.
        /// </summary>
        public Int32 GetOsId()
        {
            return 1;
        }
    }//class
}
