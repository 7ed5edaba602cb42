/*
 * A process-wide singleton that holds the music and sound pause flags and a shake-screen flag for
 * Lua. The music and sound setters save their flag to PlayerPrefs and pass it on to AudioManager
 * when one exists. The PlayerPrefs key is built from the stored account name, and a key is only
 * built when an account name is stored. With no account name both keys are empty, so nothing is
 * saved and the cached getters return the in-memory flags. The shake-screen flag lives only in
 * memory.
 */
using SLua;
using UnityEngine;

namespace Game.Core
{
    [CustomLuaClass]
    public class GameSettings
    {
        /// <summary>
        /// Created once when the type initializes; all three flags start false until a setter runs.
        /// </summary>
        public static readonly GameSettings Instance = new GameSettings();
        private bool musicEnabled;
        private bool soundEnabled;
        private bool isLocked;

        private readonly string musicName = Localization.StringTable.GetString942();
        private readonly string musicKey = Localization.StringTable.GetString943();
        private readonly string soundName = Localization.StringTable.GetString944();
        private readonly string soundKey = Localization.StringTable.GetString945();
        private readonly string lockKey = Localization.StringTable.GetString946();
        private readonly string accountKey = Localization.StringTable.GetAccountKey();

        public bool GetPauseMusic()
        {
            return musicEnabled;
        }

        /// <summary>
        /// The in-memory flag is set first, so the getter is current even when no key exists or
        /// AudioManager is absent; the stored value is 1 for true and 0 for false.
        /// </summary>
        public void SetPauseMusic(bool a)
        {
            musicEnabled = a;
            if (!string.IsNullOrEmpty(GetMusicKey()))
            {
                PlayerPrefs.SetInt(GetMusicKey(), a ? 1 : 0);
            }
            if (null != AudioManager.Instance)
            {
                AudioManager.Instance.PauseMusic(musicEnabled);
            }
        }

        public bool GetPauseSound()
        {
            return soundEnabled;
        }

        public void SetPauseSound(bool a)
        {
            soundEnabled = a;
            if (!string.IsNullOrEmpty(GetSoundKey()))
            {
                PlayerPrefs.SetInt(GetSoundKey(), a ? 1 : 0);
            }
            if (null != AudioManager.Instance)
            {
                AudioManager.Instance.PauseSound(soundEnabled);
            }
        }

        /// <summary>
        /// The flags as saved for the current account; without an account or a saved value, the
        /// in-memory flag is returned.
        /// </summary>
        public bool GetCachePauseMusic()
        {
            string key = GetMusicKey();
            if (!string.IsNullOrEmpty(key) && PlayerPrefs.HasKey(key))
            {
                // Only a stored 1 reads as true; 0 or any other stored int reads as false.
                return PlayerPrefs.GetInt(key) == 1;
            }
            return musicEnabled;
        }

        public bool GetCachePauseSound()
        {
            string key = GetSoundKey();
            if (!string.IsNullOrEmpty(key) && PlayerPrefs.HasKey(key))
            {
                return PlayerPrefs.GetInt(key) == 1;
            }
            return soundEnabled;
        }

        public bool GetPauseShakeScreen()
        {
            return isLocked;
        }

        /// <summary>
        /// Not written to PlayerPrefs, so this flag goes back to false whenever a new instance is
        /// made.
        /// </summary>
        public void SetPauseShakeScreen(bool a)
        {
            isLocked = a;
        }

        /// <summary>
        /// Returns empty when nothing is stored under accountKey, and that empty result makes
        /// GetMusicKey and GetSoundKey return empty too.
        /// </summary>
        public string GetAccountName()
        {
            if (PlayerPrefs.HasKey(accountKey))
            {
                return PlayerPrefs.GetString(accountKey);
            }
            return string.Empty;
        }

        public string GetMusicKey()
        {
            if (!string.IsNullOrEmpty(GetAccountName()))
            {
                // The account name is read from PlayerPrefs on every call, so the key follows
                // whichever account name is stored at that moment.
                return string.Format(Localization.StringTable.GetString947(), GetAccountName(), musicKey);
            }
            return string.Empty;
        }

        public string GetSoundKey()
        {
            if (!string.IsNullOrEmpty(GetAccountName()))
            {
                return string.Format(Localization.StringTable.GetString947(), GetAccountName(), soundKey);
            }
            return string.Empty;
        }
    }
}
