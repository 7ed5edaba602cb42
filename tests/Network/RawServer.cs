// Test helper: a bare loopback server that one channel connects to, for the tests that send raw
// bytes to the client or read exactly what it sent.
using System;
using System.Net;
using System.Net.Sockets;

internal sealed class RawServer : IDisposable
{
    private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    private Socket peer;

    public RawServer()
    {
        listener.Start();
    }

    public int Port
    {
        get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
    }

    /// <summary>The client's connection, once it has connected.</summary>
    public Socket Peer
    {
        get
        {
            if (peer == null)
            {
                peer = listener.AcceptSocket();
                peer.ReceiveTimeout = 10000;
            }
            return peer;
        }
    }

    public void Send(byte[] bytes, int offset, int count)
    {
        Peer.Send(bytes, offset, count, SocketFlags.None);
    }

    /// <summary>Exactly count bytes from the client.</summary>
    public byte[] Read(int count)
    {
        byte[] bytes = new byte[count];
        for (int read = 0; read < count;)
        {
            int n = Peer.Receive(bytes, read, count - read, SocketFlags.None);
            if (n <= 0)
            {
                throw new InvalidOperationException("closed after " + read + " bytes");
            }
            read += n;
        }
        return bytes;
    }

    public void Dispose()
    {
        if (peer != null)
        {
            peer.Close();
        }
        listener.Stop();
    }
}
