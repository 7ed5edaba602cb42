// Engine stand-in (Unity is not rebuilt): textures, sprites, shaders and fonts as assets (no pixels are drawn).
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly System.Collections.Generic.Dictionary<string, int> s_PropertyIds = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>One id per property name, the same for every call.</summary>
        public static int PropertyToID(string name)
        {
            int id;
            if (!s_PropertyIds.TryGetValue(name, out id))
            {
                id = s_PropertyIds.Count + 1;
                s_PropertyIds.Add(name, id);
            }
            return id;
        }

        public bool isSupported { get { return true; } }
    }

    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class Font : Object
    {
    }
}
