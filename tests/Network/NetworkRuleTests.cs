// The rules the network jobs rest on: how received bytes are cut into frames, and where each
// message id is sent and how it is laid out. A bare server stands on the other side.
using System;
using System.Linq;
using Localization;
using Xunit;

public class NetworkRuleTests
{
    private const string Net = "aa.NetworkManager.Instance";

    private static string Received(int id)
    {
        return StringTable.ibx() + " " + id;
    }

    [Fact]
    public void FrameSplitAcrossReadsIsJoined()
    {
        using (NetGame game = new NetGame(false))
        using (RawServer server = new RawServer())
        {
            game.Run(Net + ":ConnectLobbyServer('127.0.0.1', " + server.Port + ")");
            Assert.True(game.PumpUntil(StringTable.ice()));
            byte[] frame = NetGame.Frame(20003, new byte[] { 1, 2, 3, 4 });
            // Half the length field, then part of the header, then the rest.
            foreach (int[] part in new[] { new[] { 0, 1 }, new[] { 1, 4 } })
            {
                server.Send(frame, part[0], part[1]);
                Assert.False(game.PumpUntil(Received(20003), 1, 200));
            }
            server.Send(frame, 5, frame.Length - 5);
            Assert.True(game.PumpUntil(Received(20003)));
            Assert.Single(game.Log(), Received(20003));
        }
    }

    [Fact]
    public void ShortFrameIsSkippedAndZeroLengthStallsTheChannelUntilItCloses()
    {
        using (NetGame game = new NetGame(false))
        using (RawServer server = new RawServer())
        {
            game.Run(Net + ":ConnectLobbyServer('127.0.0.1', " + server.Port + ")");
            Assert.True(game.PumpUntil(StringTable.ice()));
            byte[] shortFrame = { 10, 0, 1, 0, 6, 0, 0, 0, 0x23, 0x4E };
            byte[] frame = NetGame.Frame(20004, new byte[0]);
            server.Send(shortFrame.Concat(frame).ToArray(), 0, shortFrame.Length + frame.Length);
            Assert.True(game.PumpUntil(Received(20004)));
            Assert.Equal(new[] { StringTable.ice(), Received(20004) }, game.Log());

            byte[] stalled = new byte[] { 0, 0 }.Concat(NetGame.Frame(20005, new byte[0])).ToArray();
            server.Send(stalled, 0, stalled.Length);
            Assert.False(game.PumpUntil(Received(20005), 1, 200));
            server.Send(new byte[65535], 0, 65535);
            Assert.True(game.PumpUntil(StringTable.icg()));
            Assert.DoesNotContain(Received(20005), game.Log());
        }
    }

    [Fact]
    public void PlainFrameBetweenTwoFragmentsIsDispatched()
    {
        using (NetGame game = new NetGame(false))
        using (RawServer server = new RawServer())
        {
            game.Run(Net + ":ConnectLobbyServer('127.0.0.1', " + server.Port + ")");
            Assert.True(game.PumpUntil(StringTable.ice()));
            // A 10-byte body in chunks of 6 and 4, with a plain frame sent between them.
            byte[] body = new byte[10];
            foreach (byte[] frame in new[] { Chunk(20007, body, 0, 0, 6), NetGame.Frame(20003, new byte[] { 1 }), Chunk(20007, body, 1, 6, 4) })
            {
                server.Send(frame, 0, frame.Length);
            }
            Assert.True(game.PumpUntil(Received(20007)));
            Assert.Equal(new[] { StringTable.ice(), Received(20003), Received(20007) }, game.Log());
        }
    }

    /// <summary>
    /// The frame of one chunk of body: a header of total length, chunk length, index and offset
    /// (and 4 zero bytes), then the chunk, in a frame of payload type 128.
    /// </summary>
    private static byte[] Chunk(int id, byte[] body, int index, int offset, int length)
    {
        byte[] chunk = new byte[12 + length];
        int[] fields = { body.Length, length, index, offset };
        for (int i = 0; i < fields.Length; i++)
        {
            BitConverter.GetBytes((ushort)fields[i]).CopyTo(chunk, i * 2);
        }
        Array.Copy(body, offset, chunk, 12, length);
        return NetGame.Frame(id, chunk, 128);
    }

    [Fact]
    public void IdRangePicksTheChannelAndLargeBodiesGoInFragments()
    {
        using (NetGame game = new NetGame(false))
        using (RawServer lobby = new RawServer())
        using (RawServer room = new RawServer())
        {
            game.Run(Net + ":ConnectLobbyServer('127.0.0.1', " + lobby.Port + ")");
            game.Run(Net + ":ConnectRoomServer('127.0.0.1', " + room.Port + ")");
            Assert.True(game.PumpUntil(StringTable.ice()));
            Assert.True(game.PumpUntil(StringTable.ich()));
            game.Run(@"
                send = function(id, n) local b = xk8h.ByteBuffer.CreateByteBuffer(16) b:WriteShort(id) for i = 1, n do b:WriteByte(i % 256) end " + Net + @":Send(b) xk8h.ByteBuffer.DeleteByteBuffer(b) end
                send(10001, 2) send(5, 3) send(20006, 1000)");

            Assert.Equal(NetGame.Frame(10001, new byte[] { 1, 2 }), room.Read(16));
            // An id outside every range goes to the lobby channel.
            Assert.Equal(NetGame.Frame(5, new byte[] { 1, 2, 3 }), lobby.Read(17));
            // 1000 bytes: chunks of 476, 476 and 48.
            byte[] body = Enumerable.Range(1, 1000).Select(i => (byte)i).ToArray();
            for (int index = 0; index < 3; index++)
            {
                int length = Math.Min(476, 1000 - index * 476);
                Assert.Equal(Chunk(20006, body, index, index * 476, length), lobby.Read(14 + 12 + length));
            }
        }
    }
}
