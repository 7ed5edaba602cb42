// Engine stand-in (Unity is not rebuilt): asset bundles are directories whose files are their
// entries.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
    }

    public sealed class AssetBundle : Object
    {
    }

    public sealed class AssetBundleManifest : Object
    {
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
    }
}
