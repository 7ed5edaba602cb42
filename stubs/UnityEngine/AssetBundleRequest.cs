// Engine stand-in (Unity is not rebuilt): an asset load from a bundle, done when it is returned.
namespace UnityEngine
{
    public sealed class AssetBundleRequest : AsyncOperation
    {
        private readonly Object m_Asset;

        internal AssetBundleRequest(Object asset)
        {
            m_Asset = asset;
        }

        public Object asset { get { return m_Asset; } }
    }
}
