// Engine stand-in (Unity is not rebuilt): asset bundles are directories whose files are their
// entries. An entry is named by its path inside the folder ('/' separated), its file name, or its
// file name without the extension, case ignored. What an entry loads as is the type asked for: a
// TextAsset gets the file's bytes, an AssetBundleManifest is read from the file's text (format in
// AssetBundleManifest.cs), a GameObject (or a component of one) comes back as a prefab that is not
// in the scene, any other type as a stand-in object of that type; each is named after the entry
// without its extension, and a missing entry gives null. Loading with no type (or LoadAllAssets)
// takes the type from the extension: .prefab GameObject; .png .jpg .jpeg .tga .psd .bmp Texture2D;
// .shader Shader; .mat Material; .wav .mp3 .ogg .aif .aiff AudioClip; .anim AnimationClip; .ttf
// .otf .fontsettings Font; .asset ScriptableObject; .unity files are scenes, not assets; anything
// else TextAsset. A bundle hands out the same object for the same entry and type until Unload.
// Loading is synchronous: the async requests are done when they are returned. An AudioClip entry
// is sized by the file's WAVE header (AudioClip.cs). A GameObject entry's lines are the full type
// names of the components its prefab root holds (added without Awake, as a prefab's are).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }

        public float progress { get { return 1f; } }
    }

    public sealed class AssetBundle : Object
    {
        private readonly string m_Folder;
        private readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

        internal AssetBundle(string folder)
        {
            m_Folder = folder;
            name = Path.GetFileName(folder);
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return new AssetBundle(Path.GetFullPath(path).TrimEnd('/', '\\'));
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest(LoadFromFile(path));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed)
            {
                return null;
            }
            string entry = FindEntry(name);
            return entry == null ? null : GetAsset(entry, type);
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            return new AssetBundleRequest(LoadAsset(name, type));
        }

        /// <summary>The paths of the entries inside the bundle, lower case, scenes left out.</summary>
        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>();
            if (!m_Destroyed)
            {
                foreach (string entry in Entries())
                {
                    if (NaturalType(entry) != null)
                    {
                        names.Add(entry.ToLowerInvariant());
                    }
                }
            }
            return names.ToArray();
        }

        public Object[] LoadAllAssets()
        {
            return LoadAllAssets(typeof(Object), string.Empty).ToArray();
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return LoadAllAssets(typeof(T), string.Empty).ConvertAll(o => (T)o).ToArray();
        }

        /// <summary>With true, the objects loaded from the bundle are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in m_Loaded.Values)
                {
                    Component component = asset as Component;
                    DestroyImmediate(component != null ? component.gameObject : asset, true);
                }
            }
            m_Loaded.Clear();
            DestroyImmediate(this, true);
        }

        // The assets of the entries under folder (a path inside the bundle, empty for all) whose
        // type from the extension fits type, with the objects already loaded under other fitting
        // types.
        internal List<Object> LoadAllAssets(Type type, string folder)
        {
            List<Object> result = new List<Object>();
            if (m_Destroyed)
            {
                return result;
            }
            string prefix = folder.Length == 0 ? string.Empty : folder.TrimEnd('/') + "/";
            foreach (string entry in Entries())
            {
                if (!entry.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) || NaturalType(entry) == null)
                {
                    continue;
                }
                if (type.IsAssignableFrom(NaturalType(entry)))
                {
                    result.Add(GetAsset(entry, null));
                }
                foreach (KeyValuePair<string, Object> loaded in m_Loaded)
                {
                    if (loaded.Key.StartsWith(entry + "|", StringComparison.Ordinal) && type.IsInstanceOfType(loaded.Value) && !result.Contains(loaded.Value))
                    {
                        result.Add(loaded.Value);
                    }
                }
            }
            return result;
        }

        internal string FindEntry(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            name = name.Replace('\\', '/');
            foreach (string entry in Entries())
            {
                string file = entry.Substring(entry.LastIndexOf('/') + 1);
                if (string.Equals(entry, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(file, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(WithoutExtension(entry), name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(WithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
                {
                    return NaturalType(entry) == null ? null : entry;
                }
            }
            return null;
        }

        private List<string> Entries()
        {
            List<string> entries = new List<string>();
            if (Directory.Exists(m_Folder))
            {
                foreach (string file in Directory.GetFiles(m_Folder, "*", SearchOption.AllDirectories))
                {
                    entries.Add(file.Substring(m_Folder.Length + 1).Replace('\\', '/'));
                }
            }
            entries.Sort(StringComparer.Ordinal);
            return entries;
        }

        private Object GetAsset(string entry, Type type)
        {
            if (type == null || type == typeof(Object))
            {
                type = NaturalType(entry);
            }
            string key = entry + "|" + type.FullName;
            Object asset;
            if (m_Loaded.TryGetValue(key, out asset) && asset != null)
            {
                return asset;
            }
            asset = CreateAsset(entry, type);
            if (asset != null)
            {
                m_Loaded[key] = asset;
            }
            return asset;
        }

        private Object CreateAsset(string entry, Type type)
        {
            string path = Path.Combine(m_Folder, entry);
            string assetName = WithoutExtension(entry.Substring(entry.LastIndexOf('/') + 1));
            if (type == typeof(TextAsset))
            {
                return new TextAsset(File.ReadAllBytes(path)) { name = assetName };
            }
            if (type == typeof(AssetBundleManifest))
            {
                return new AssetBundleManifest(File.ReadAllText(path)) { name = assetName };
            }
            if (type == typeof(GameObject))
            {
                GameObject root = new GameObject(assetName, false);
                foreach (string line in File.ReadAllLines(path))
                {
                    Type component = FindComponentType(line.Trim());
                    if (component != null)
                    {
                        root.AttachComponent((Component)CreateInstance(component));
                    }
                }
                return root;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = new GameObject(assetName, false);
                if (typeof(Transform).IsAssignableFrom(type))
                {
                    return prefab.ReplaceTransform(type);
                }
                Component component = (Component)CreateInstance(type);
                prefab.AttachComponent(component);
                return component;
            }
            if (type == typeof(AudioClip))
            {
                return AudioClip.FromWave(assetName, File.ReadAllBytes(path));
            }
            if (type == typeof(Sprite))
            {
                Texture2D texture = (Texture2D)GetAsset(entry, typeof(Texture2D));
                Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                sprite.name = assetName;
                return sprite;
            }
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type))
            {
                return null;
            }
            Object asset = (Object)CreateInstance(type);
            asset.name = assetName;
            return asset;
        }

        private static Type NaturalType(string entry)
        {
            switch (Path.GetExtension(entry).ToLowerInvariant())
            {
                case ".unity":
                    return null;
                case ".prefab":
                    return typeof(GameObject);
                case ".png":
                case ".jpg":
                case ".jpeg":
                case ".tga":
                case ".psd":
                case ".bmp":
                    return typeof(Texture2D);
                case ".shader":
                    return typeof(Shader);
                case ".mat":
                    return typeof(Material);
                case ".wav":
                case ".mp3":
                case ".ogg":
                case ".aif":
                case ".aiff":
                    return typeof(AudioClip);
                case ".anim":
                    return typeof(AnimationClip);
                case ".ttf":
                case ".otf":
                case ".fontsettings":
                    return typeof(Font);
                case ".asset":
                    return typeof(ScriptableObject);
                default:
                    return typeof(TextAsset);
            }
        }

        // A component type by its full name, in any loaded assembly; null for other text.
        private static Type FindComponentType(string name)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = name.Length == 0 ? null : assembly.GetType(name, false);
                if (type != null && typeof(Component).IsAssignableFrom(type) && !typeof(Transform).IsAssignableFrom(type))
                {
                    return type;
                }
            }
            return null;
        }

        private static string WithoutExtension(string file)
        {
            int dot = file.LastIndexOf('.');
            return dot > file.LastIndexOf('/') + 1 ? file.Substring(0, dot) : file;
        }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        private readonly AssetBundle m_AssetBundle;

        internal AssetBundleCreateRequest(AssetBundle assetBundle)
        {
            m_AssetBundle = assetBundle;
        }

        public AssetBundle assetBundle { get { return m_AssetBundle; } }
    }
}
