// LZMA SDK stand-in (SevenZip, no registry serves it): the progress callback of a coder.
namespace SevenZip
{
    public interface ICodeProgress
    {
        /// <summary>Bytes read and written so far.</summary>
        void SetProgress(long inSize, long outSize);
    }
}
