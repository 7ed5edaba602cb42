// Engine stand-in (Unity is not rebuilt): the bundle manifest, read from a plain text entry of the
// manifest bundle. Format: one line per bundle,
//     <bundle name> <hash: 32 hex digits> [<dependency name> ...]
// with the fields separated by spaces or tabs. Empty lines and lines starting with '#' are skipped.
// A bundle named only as a dependency needs no line of its own (it then has no hash).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AssetBundleManifest : Object
    {
        private readonly Dictionary<string, Hash128> m_Hashes = new Dictionary<string, Hash128>();
        private readonly Dictionary<string, string[]> m_Dependencies = new Dictionary<string, string[]>();
        private readonly List<string> m_Bundles = new List<string>();

        internal AssetBundleManifest(string text)
        {
            foreach (string line in text.Split('\n'))
            {
                string[] fields = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0 || fields[0].StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                if (!m_Bundles.Contains(fields[0]))
                {
                    m_Bundles.Add(fields[0]);
                }
                m_Hashes[fields[0]] = fields.Length > 1 ? Hash128.Parse(fields[1]) : new Hash128();
                string[] dependencies = new string[Math.Max(0, fields.Length - 2)];
                Array.Copy(fields, fields.Length - dependencies.Length, dependencies, 0, dependencies.Length);
                m_Dependencies[fields[0]] = dependencies;
            }
        }

        /// <summary>The bundles that have a line, in the order of the lines.</summary>
        public string[] GetAllAssetBundles()
        {
            return m_Bundles.ToArray();
        }

        /// <summary>The direct and indirect dependencies, nearest first; a new array on each call.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            Queue<string> pending = new Queue<string>();
            pending.Enqueue(assetBundleName);
            while (pending.Count > 0)
            {
                string[] dependencies;
                if (!m_Dependencies.TryGetValue(pending.Dequeue(), out dependencies))
                {
                    continue;
                }
                foreach (string dependency in dependencies)
                {
                    if (dependency != assetBundleName && !all.Contains(dependency))
                    {
                        all.Add(dependency);
                        pending.Enqueue(dependency);
                    }
                }
            }
            return all.ToArray();
        }

        /// <summary>An unknown bundle gives an invalid (all zero) hash.</summary>
        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            Hash128 hash;
            return assetBundleName != null && m_Hashes.TryGetValue(assetBundleName, out hash) ? hash : new Hash128();
        }
    }
}
