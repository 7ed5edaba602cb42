// LZMA SDK stand-in (SevenZip, no registry serves it): the LZMA encoder, handing the coding to
// SharpCompress's LzmaStream. The properties written are the five bytes that Decoder reads back.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    public class Encoder
    {
        private readonly LzmaEncoderProperties properties = new LzmaEncoderProperties(false);

        public void WriteCoderProperties(Stream outStream)
        {
            byte[] coderProperties = new LzmaStream(properties, false, Stream.Null).Properties;
            outStream.Write(coderProperties, 0, coderProperties.Length);
        }

        /// <summary>
        /// Codes inSize bytes of inStream (all of it when inSize is -1) into outStream, without an
        /// end marker; outSize is not used. Neither stream is closed.
        /// </summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            long start = outStream.CanSeek ? outStream.Position : 0;
            LzmaStream lzma = new LzmaStream(properties, false, outStream);
            byte[] buffer = new byte[1 << 16];
            long read = 0;
            while (inSize < 0 || read < inSize)
            {
                int count = inStream.Read(buffer, 0, inSize < 0 ? buffer.Length : (int)System.Math.Min(buffer.Length, inSize - read));
                if (count <= 0)
                {
                    break;
                }
                lzma.Write(buffer, 0, count);
                read += count;
                if (progress != null)
                {
                    progress.SetProgress(read, outStream.CanSeek ? outStream.Position - start : 0);
                }
            }
            lzma.Dispose();
        }
    }
}
