// Test helper: an HTTP server on 127.0.0.1 (a free port) that serves the files put into it and
// answers 404 for anything else, noting every path asked for.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

internal sealed class FileServer : IDisposable
{
    /// <summary>
    /// Every request is answered on the Serve thread started in the constructor.
    /// </summary>
    private readonly HttpListener listener = new HttpListener();
    /// <summary>
    /// Keys carry a leading slash so they match a request's AbsolutePath. The lock on files also
    /// guards requested, since Serve reads and writes both from its own thread.
    /// </summary>
    private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
    private readonly List<string> requested = new List<string>();
    public readonly string Url;

    public FileServer()
    {
        // HttpListener needs an explicit port in its prefix. So a TcpListener on port 0 gets a
        // free one from the system and is stopped before the prefix is added.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        // A background thread, so it does not keep the test process alive.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Put(string path, string text)
    {
        Put(path, Encoding.UTF8.GetBytes(text));
    }

    public void Put(string path, byte[] bytes)
    {
        lock (files) { files["/" + path] = bytes; }
    }

    public bool WasAsked(string path)
    {
        lock (files) { return requested.Contains("/" + path); }
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                // GetContext blocks until a request comes in. Once Dispose closes the listener it
                // throws, and the thread ends.
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            byte[] body;
            lock (files)
            {
                // Unescaped so a path with encoded characters matches the key Put stored.
                string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                requested.Add(path);
                files.TryGetValue(path, out body);
            }
            // The status is set before the body is written, as HttpListener sends the headers on
            // the first write. An unknown path gets 404 with an empty body.
            context.Response.StatusCode = body != null ? 200 : 404;
            if (body != null)
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
