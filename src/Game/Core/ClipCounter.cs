/*
 * Counts the live plays of each clip name so AudioManager can cap simultaneous copies of one clip,
 * and loads clips for it. Names are lowercased and passed through PathUtility.FormatPath before
 * use as keys, so names differing only in case share one count. A count dropping below 1 removes
 * its key. LoadClip builds bundle and asset paths from the SoundClass and loads through
 * EffectManager.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Game.Util;
using Callbacks;
using Localization;
// 统计每个音频clip的引用数量
// 确保每个音频的clip最大引用数量
namespace Game.Core
{
    public class ClipCounter
    {
        /// <summary>
        /// Static, so counts outlive scenes until ClearAll, which AudioManager calls when a scene
        /// starts loading.
        /// </summary>
        static Dictionary<string, int> audioClipRefDic = new Dictionary<string, int>();

        static string BundlePath = StringTable.GetString709();
        public static void Increment(string clipName)
        {
            string clipClearlyName = PathUtility.FormatPath(clipName.ToLower(), true);

            if (!audioClipRefDic.ContainsKey(clipClearlyName))
            {
                audioClipRefDic.Add(clipClearlyName, 1);
            }
            else
            {
                audioClipRefDic[clipClearlyName]++;
            }
        }

        /// <summary>
        /// Unknown names are ignored, and a count of 1 removes the key instead of storing 0, so
        /// GetCount reports 0 in both cases.
        /// </summary>
        public static void Decrement(string clipName)
        {
            string clipClearlyName = PathUtility.FormatPath(clipName.ToLower(), true);

            if (!audioClipRefDic.ContainsKey(clipClearlyName))
            {
                return;
            }

            if (audioClipRefDic.ContainsKey(clipClearlyName))
            {
                int refCount = audioClipRefDic[clipClearlyName];

                if (refCount <= 1)
                {
                    audioClipRefDic.Remove(clipClearlyName);
                }
                else
                {
                    audioClipRefDic[clipClearlyName] = refCount - 1;
                }
            }
        }

        public static void ClearAll()
        {
            audioClipRefDic.Clear();
        }

        public static int GetCount(string clipName)
        {
            string clipClearlyName = PathUtility.FormatPath(clipName.ToLower(), true);
            return audioClipRefDic.ContainsKey(clipClearlyName) ? audioClipRefDic[clipClearlyName] : 0;
        }

        /// <summary>
        /// The caller's callback is wrapped so it runs only with a non-null asset; a failed load
        /// calls nothing. The bundle path fills a format string with the clip name without
        /// extension and the extension of clipPath, and the asset path joins BundlePath, that name
        /// and a suffix. EffectManager's pools are created on first use if absent.
        /// </summary>
        public static void LoadClip(SoundClass clipName, AssetLoadCallback arg2)
        {
            if (arg2 == null)
            {
                return;
            }

            AssetLoadCallback argCallBack = (arg1, arg3) =>
            {
                if (arg1 == null)
                {
                    return;
                }

                if (arg2 != null)
                {
                    arg2(arg1, arg3);
                }
            };

            string bundlePath = string.Format(StringTable.GetString847(), Path.GetFileNameWithoutExtension(clipName.clipName),
                                             Path.GetExtension(clipName.clipPath));
            string assetPath = BundlePath + Path.GetFileNameWithoutExtension(clipName.clipName) + StringTable.GetString803();

            if (EffectManager.GetFireEffects() == null)
            {
                EffectManager.InitializePools();
            }

            EffectManager.GetFireEffects().LoadAsset<AudioClip>(bundlePath, argCallBack, assetPath, new object[] { clipName.clipName });
        }
    }
}
