// Game server stand-in (plain echo server): listens on 127.0.0.1 at the port given on the command
// line, cuts the TCP stream into the client's frames (a little-endian u16 total length first, the
// prefix included) and sends every frame back unchanged, so the client's receive, reassembly and
// dispatch run on real traffic. It knows no message and keeps no game state.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port;
            if (args.Length != 1 || !int.TryParse(args[0], out port) || port < 0 || port > 65535)
            {
                Console.Error.WriteLine("usage: GameServer <port>   (0 picks a free port)");
                return 2;
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // The bound port is printed, so a caller that passed 0 learns which one it got.
            Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Console.Out.Flush();

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => Serve(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Echoes one connection's frames in the order they arrive, until the client closes or sends
        /// a frame whose length field is 0, which can never complete.
        /// </summary>
        private static void Serve(TcpClient client)
        {
            EndPoint peer = client.Client.RemoteEndPoint;
            Console.WriteLine("connected " + peer);
            try
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                // Bytes received and not yet echoed; a frame is at most 65535 bytes long.
                byte[] pending = new byte[2 * ushort.MaxValue];
                int count = 0;
                while (true)
                {
                    int read = stream.Read(pending, count, pending.Length - count);
                    if (read <= 0)
                    {
                        break;
                    }
                    count += read;

                    // The frames are cut as the client cuts them: the length needs two bytes, and
                    // a frame waits until all of its bytes are here.
                    int offset = 0;
                    while (count - offset >= 2)
                    {
                        int length = pending[offset] | (pending[offset + 1] << 8);
                        if (length == 0)
                        {
                            return;
                        }
                        if (length > count - offset)
                        {
                            break;
                        }
                        stream.Write(pending, offset, length);
                        offset += length;
                    }
                    Buffer.BlockCopy(pending, offset, pending, 0, count - offset);
                    count -= offset;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("error " + peer + ": " + ex.Message);
            }
            finally
            {
                client.Close();
                Console.WriteLine("closed " + peer);
            }
        }
    }
}
