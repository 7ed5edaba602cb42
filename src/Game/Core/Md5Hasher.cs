/*
 * Computes MD5 digests of files, byte arrays and streams, returning them as strings built by
 * formatting each digest byte with a format from StringTable. Each instance holds one MD5 object
 * and one StringBuilder that every call reuses, so calls on the same instance share that state.
 * After Reset or finalization the MD5 is released, and the hashing methods then log an error and
 * return an empty string. Null or empty input also yields an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Localization;
using UnityEngine;

namespace Game.Core
{
    public class Md5Hasher
    {
        private MD5 _md5;
        private StringBuilder _builder = new StringBuilder();
        /// <summary>
        /// Format string applied to every digest byte in ComputeHex.
        /// </summary>
        private static readonly string HexFormat = StringTable.GetString1027();

        public Md5Hasher()
        {
            _md5 = MD5.Create();
        }

        ~Md5Hasher()
        {
            // Releases the MD5 if Reset was not called explicitly.
            Reset();
        }

        public void Reset()
        {
            if (_md5 == null)
            {
                return;
            }

            // The null check makes repeated Reset calls harmless. Once it is null, the hash
            // methods log and return empty.
            _md5.Clear();
            _md5 = null;
        }

        public string HashFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            if (!File.Exists(path))
            {
                return string.Empty;
            }

            byte[] buffer = null;
            try
            {
                // Reads the whole file into memory. A read error is logged and leaves buffer null,
                // and an empty file also returns an empty string rather than the digest of zero
                // bytes.
                buffer = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }

            if (buffer == null || buffer.Length == 0)
            {
                return string.Empty;
            }

            var str = HashBytes(buffer);

            return str;
        }

        public string HashBytes(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return string.Empty;
            }

            if (_md5 == null)
            {
                Debug.LogError(StringTable.GetString1064());
                return string.Empty;
            }

            return ComputeHex(_md5, data);
        }

        public string HashStream(Stream stream)
        {
            if (stream == null)
            {
                return string.Empty;
            }

            if (_md5 == null)
            {
                Debug.LogError(StringTable.GetString1065());
                return string.Empty;
            }

            // ComputeHash consumes the stream from its current position to the end.
            return ComputeHex(_md5, stream);
        }

        private string ComputeHex(MD5 md5, byte[] data)
        {
            var hs = md5.ComputeHash(data);
            // Clears the shared builder before reuse, since the previous result's text is still in
            // it.
            _builder.Length = 0;
            for (var i = 0; i < hs.Length; i++)
            {
                _builder.Append(hs[i].ToString(HexFormat));
            }

            return _builder.ToString();
        }

        private string ComputeHex(MD5 md5, Stream stream)
        {
            var hs = md5.ComputeHash(stream);
            _builder.Length = 0;
            for (var i = 0; i < hs.Length; i++)
            {
                _builder.Append(hs[i].ToString(HexFormat));
            }

            return _builder.ToString();
        }
    }
}
