// LZMA SDK stand-in (SevenZip, no registry serves it): the LZMA decoder, handing the decoding to
// SharpCompress's LzmaStream.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    public class Decoder
    {
        private byte[] properties;

        /// <summary>The five property bytes written by Encoder.WriteCoderProperties.</summary>
        public void SetDecoderProperties(byte[] properties)
        {
            if (properties == null || properties.Length < 5)
            {
                throw new ArgumentException("LZMA properties need 5 bytes.");
            }
            this.properties = (byte[])properties.Clone();
        }

        /// <summary>
        /// Decodes from inStream until outSize bytes are written to outStream (until the end
        /// marker when outSize is -1). inSize does not bound the reading. Neither stream is closed.
        /// </summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            if (outSize == 0)
            {
                return;
            }
            long start = inStream.CanSeek ? inStream.Position : 0;
            LzmaStream lzma = new LzmaStream(properties, inStream, -1, outSize);
            byte[] buffer = new byte[1 << 16];
            long written = 0;
            int count;
            while ((count = lzma.Read(buffer, 0, buffer.Length)) > 0)
            {
                outStream.Write(buffer, 0, count);
                written += count;
                if (progress != null)
                {
                    progress.SetProgress(inStream.CanSeek ? inStream.Position - start : 0, written);
                }
            }
        }
    }
}
