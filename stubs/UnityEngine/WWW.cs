// Engine stand-in (Unity is not rebuilt): URL downloads, for real. A file:// URL, or a URL with no
// scheme (read as a local file path, relative paths from the current folder), is read at once; an
// http:// URL is fetched with a GET on a background thread. A coroutine can yield the request: it
// resumes once isDone. Until then text is empty and bytes has no bytes; error stays null on success.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private volatile bool m_IsDone;
        private volatile string m_Error;
        private byte[] m_Bytes = new byte[0];
        private long m_Received;
        private long m_Expected = -1;

        public WWW(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                Thread thread = new Thread(() => Fetch(url));
                thread.IsBackground = true;
                thread.Start();
            }
            else if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || url.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                Read(url);
            }
            else
            {
                Finish(null, "Unsupported URL: " + url);
            }
        }

        public bool isDone { get { return m_IsDone; } }

        public float progress
        {
            get
            {
                if (m_IsDone)
                {
                    return 1f;
                }
                long expected = Interlocked.Read(ref m_Expected);
                return expected > 0 ? (float)Interlocked.Read(ref m_Received) / expected : 0f;
            }
        }

        public string error { get { return m_Error; } }

        public byte[] bytes { get { return m_IsDone ? m_Bytes : new byte[0]; } }

        /// <summary>The bytes read as UTF-8, without a byte order mark.</summary>
        public string text { get { return m_IsDone ? Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF') : string.Empty; } }

        /// <summary>
        /// Empty in this stub, so a running fetch goes on; Unity's WWW aborts and releases its
        /// request here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>Letters, digits and -_.~ stay; a space becomes '+'; other bytes become %XX.</summary>
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null)
            {
                return null;
            }
            StringBuilder builder = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
                {
                    builder.Append(c);
                }
                else if (c == ' ')
                {
                    builder.Append('+');
                }
                else
                {
                    builder.Append('%').Append(b.ToString("X2"));
                }
            }
            return builder.ToString();
        }

        /// <summary>Undoes EscapeURL: '+' becomes a space and %XX the byte XX.</summary>
        public static string UnEscapeURL(string s, Encoding e)
        {
            if (s == null)
            {
                return null;
            }
            MemoryStream decoded = new MemoryStream();
            for (int i = 0; i < s.Length; i++)
            {
                int value;
                if (s[i] == '%' && i + 2 < s.Length && int.TryParse(s.Substring(i + 1, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out value))
                {
                    decoded.WriteByte((byte)value);
                    i += 2;
                }
                else
                {
                    byte[] chars = e.GetBytes(s[i] == '+' ? " " : s[i].ToString());
                    decoded.Write(chars, 0, chars.Length);
                }
            }
            return e.GetString(decoded.ToArray());
        }

        private void Read(string url)
        {
            string path = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                Uri uri;
                path = Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.LocalPath : url.Substring("file://".Length);
            }
            try
            {
                Finish(File.ReadAllBytes(path), null);
            }
            catch (Exception)
            {
                Finish(null, "Couldn't open file " + path);
            }
        }

        private void Fetch(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    Interlocked.Exchange(ref m_Expected, response.ContentLength);
                    MemoryStream received = new MemoryStream();
                    byte[] buffer = new byte[8192];
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        received.Write(buffer, 0, count);
                        Interlocked.Add(ref m_Received, count);
                    }
                    Finish(received.ToArray(), null);
                }
            }
            catch (WebException e)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                Finish(null, response != null ? (int)response.StatusCode + " " + response.StatusDescription : e.Message);
            }
            catch (Exception e)
            {
                Finish(null, e.Message);
            }
        }

        private void Finish(byte[] data, string error)
        {
            m_Bytes = data ?? new byte[0];
            m_Error = error;
            m_IsDone = true;
        }
    }
}
