// Engine stand-in (Unity is not rebuilt): textures, sprites, shaders and fonts as assets (no pixels are drawn).
namespace UnityEngine
{
    public sealed class Shader : Object
    {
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
