/*
 * Compresses and decompresses files with the LZMA encoder and decoder, either one pair at a time
 * or as a batch described by a CodingTask. RunTasks takes the task as an untyped object and walks
 * its source and destination pairs in order. It sends each pair to CompressFile or DecompressFile
 * according to the task's mode and reports every outcome through the task callback. CompressFile
 * writes the coder properties, then the source length as 8 BitConverter bytes, then the LZMA
 * stream. DecompressFile reads that header back in the same order, so the two methods must stay in
 * step. Progress can be reported through a CompressionProgress passed to either method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SevenZip;
using SevenZip.Compression.LZMA;

namespace Game.Core
{
    public class LzmaFileCodec
    {
        /// <summary>
        ///     压缩 解压缩处理
        /// </summary>
        public static void RunTasks(object p)
        {
            // The parameter is typed as object, so the exact type check guards the cast below. A
            // null, any other type, or even a subclass of CodingTask returns silently without
            // calling the callback.
            if (p == null || p.GetType() != typeof(CodingTask))
            {
                return;
            }

            var task = p as CodingTask;
            if (task.Pairs.Count == 0)
            {
                if (task.Callback != null)
                {
                    // An empty task still reports once, with empty paths, index and count both
                    // zero, Skipped, and finished set to false.
                    task.Callback(string.Empty, string.Empty, 0, 0, CodingResult.Skipped, false);
                }

                return;
            }

            var num = task.Pairs.Count;
            // Pairs run one after another on the calling thread, so the callback for a pair fires
            // only after that pair's work is done.
            for (var i = 0; i < num; ++i)
            {
                var kvp = task.Pairs[i];
                var rst = CodingResult.Success;
                switch (task.Mode)
                {
                    case CodingTask.CodingMode.Compress:
                        rst = CompressFile(kvp.Key, kvp.Value);
                        break;
                    case CodingTask.CodingMode.Decompress:
                        rst = DecompressFile(kvp.Key, kvp.Value);
                        break;
                    default:
                        // A mode outside the two enum values marks each pair Skipped, but the
                        // callback still runs for it.
                        rst = CodingResult.Skipped;
                        break;
                }

                if (task.Callback != null)
                {
                    // The index is 1-based and finished is true only for the last pair. With three
                    // pairs, the calls get (1,3,false), (2,3,false) and (3,3,true).
                    task.Callback(kvp.Key, kvp.Value, i + 1, num, rst, i + 1 >= num);
                }
            }
        }

        /// <summary>
        ///     压缩
        /// </summary>
        public static CodingResult CompressFile(string strSrcPath, string strDstPath, CompressionProgress aPro = null)
        {
            FileStream stmSrc = null;
            FileStream stmDst = null;
            try
            {
                // Open errors are caught and printed to the console. Which stream is still null
                // then decides the result, so a source that opens with a destination that fails
                // gives TargetMissing.
                stmSrc = new FileStream(strSrcPath, FileMode.Open, FileAccess.Read);
                stmDst = new FileStream(strDstPath, FileMode.Create, FileAccess.Write);
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }

            if (stmSrc == null)
            {
                return CodingResult.SourceMissing;
            }

            if (stmDst == null)
            {
                return CodingResult.TargetMissing;
            }

            var lzmaEncoder = new Encoder();
            // The header order is the properties, then the uncompressed length as 8 bytes in
            // machine byte order. DecompressFile reads exactly this layout before decoding.
            lzmaEncoder.WriteCoderProperties(stmDst);
            stmDst.Write(BitConverter.GetBytes(stmSrc.Length), 0, 8);
            // The source length is the input size, and -1 is passed as the output size because the
            // compressed size is not known in advance.
            lzmaEncoder.Code(stmSrc, stmDst, stmSrc.Length, -1, aPro);
            stmDst.Flush();
            stmSrc.Close();
            stmDst.Close();
            return CodingResult.Success;
        }

        /// <summary>
        ///     解压
        /// </summary>
        public static CodingResult DecompressFile(string strSrcPath, string strDstPath, CompressionProgress aPro = null)
        {
            FileStream stmSrc = null;
            FileStream stmDst = null;
            try
            {
                stmSrc = new FileStream(strSrcPath, FileMode.Open, FileAccess.Read);
                stmDst = new FileStream(strDstPath, FileMode.Create, FileAccess.Write);
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }

            if (stmSrc == null)
            {
                return CodingResult.SourceMissing;
            }

            if (stmDst == null)
            {
                return CodingResult.TargetMissing;
            }

            var lzmaDecoder = new Decoder();
            var properties = new byte[5];
            // Reads the 5 property bytes and then the 8 length bytes, matching the header
            // CompressFile writes. The stream is left positioned at the start of the LZMA data.
            stmSrc.Read(properties, 0, 5);
            var fileLengthBytes = new byte[8];
            stmSrc.Read(fileLengthBytes, 0, 8);
            var fileLength = BitConverter.ToInt64(fileLengthBytes, 0);
            lzmaDecoder.SetDecoderProperties(properties);
            // The stored original length is passed as the output size, which tells the decoder how
            // many bytes to produce.
            lzmaDecoder.Code(stmSrc, stmDst, stmSrc.Length, fileLength, aPro);
            stmDst.Flush();
            stmSrc.Close();
            stmDst.Close();
            return CodingResult.Success;
        }

        /// <summary>
        /// SourceMissing and TargetMissing are returned when opening the stream fails for any
        /// reason, not only when the file is absent.
        /// </summary>
        public enum CodingResult
        {
            Success,
            Skipped,
            SourceMissing,
            TargetMissing
        }

        /// <summary>
        ///     压缩 解压缩回调
        /// </summary>
        public delegate void TaskCallback(string srcPath, string dstPath, int index, int count, CodingResult result, bool finished);

        /// <summary>
        ///     进度回调
        /// </summary>
        public class CompressionProgress : ICodeProgress
        {
            /// <summary>
            /// Passed unchanged to the handler, so a single handler can tell several progress
            /// objects apart.
            /// </summary>
            public int ProgressId;

            public ProgressCallback ProgressHandler;

            /// <summary>
            /// The LZMA coder calls this with byte counts read and written so far. It does nothing
            /// when no handler is set.
            /// </summary>
            public void SetProgress(long inSize, long outSize)
            {
                if (ProgressHandler != null)
                {
                    ProgressHandler(ProgressId, inSize, outSize);
                }
            }
        }

        public delegate void ProgressCallback(int id, long inSize, long outSize);

        public class CodingTask
        {
            public CodingMode Mode;

            public TaskCallback Callback;

            /// <summary>
            /// Each entry is keyed by source path with the destination path as its value. The list
            /// keeps insertion order and allows duplicates.
            /// </summary>
            public List<KeyValuePair<string, string>> Pairs = new List<KeyValuePair<string, string>>();

            public void AddPair(string srcPath, string dstPath)
            {
                Pairs.Add(new KeyValuePair<string, string>(srcPath, dstPath));
            }

            public enum CodingMode
            {
                Compress,
                Decompress
            }
        }
    }
}
