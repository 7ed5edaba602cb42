// The network jobs, through the session as StartBase starts it and the frames pump it, against the
// stand-in game server. Lua handler entries read "function-marker arg...".
using System;
using System.Collections.Generic;
using System.Linq;
using App;
using ConfigTables;
using Localization;
using UnityEngine;
using Xunit;

public class NetworkJobTests
{
    /// <summary>
    /// Lua path to the network manager singleton. Every test builds its calls on it as strings and
    /// runs them through NetGame.Run.
    /// </summary>
    private const string Net = "aa.NetworkManager.Instance";

    [Fact]
    public void ConnectFailAndDisconnectFromLua()
    {
        using (NetGame game = new NetGame())
        {
            game.Run(Net + ":ConnectLobbyServer('127.0.0.1', " + game.Port + ")");
            // The room goes to a port where nothing listens, so one connect succeeds and the other
            // fails.
            game.Run(Net + ":ConnectRoomServer('127.0.0.1', " + NetGame.ClosedPort() + ")");
            // Connecting happens on real sockets, so right after the call the lobby is not
            // connected yet. Only pumped frames bring the outcome in.
            Assert.Equal(false, game.Run("return " + Net + ":IsLobbyServerConnected()"));

            // Each PumpUntil pumps for at most its default 10 s.
            Assert.True(game.PumpUntil(StringTable.ice()));
            Assert.True(game.PumpUntil(StringTable.ici()));
            Assert.Equal(true, game.Run("return " + Net + ":IsLobbyServerConnected()"));
            Assert.Equal(false, game.Run("return " + Net + ":IsRoomServerConnected()"));

            game.Run(Net + ":DisconnectLobbyServer()");
            Assert.True(game.PumpUntil(StringTable.icg()));
            Assert.Equal(false, game.Run("return " + Net + ":IsLobbyServerConnected()"));
            // Both sides are sorted because the two channels finish in whichever order the sockets
            // do. The log must hold exactly these three entries and no others.
            Assert.Equal(new[] { StringTable.icg(), StringTable.ice(), StringTable.ici() }.OrderBy(e => e), game.Log().OrderBy(e => e));
        }
    }

    [Fact]
    public void MessageFromLuaComesBackToTheLuaHandler()
    {
        using (NetGame game = new NetGame())
        {
            game.Run(Net + ":ConnectLobbyServer('127.0.0.1', " + game.Port + ")");
            Assert.True(game.PumpUntil(StringTable.ice()));
            // Defining on_message makes the events handler pass the id and buffer to it instead of
            // recording them. The message starts with the short id 20001, followed by an int and a
            // string.
            game.Run(@"
                on_message = function(id, buf) net_log[#net_log + 1] = 'msg ' .. id .. ' ' .. buf:ReadInt() .. ' ' .. buf:ReadString() end
                local b = xk8h.ByteBuffer.CreateByteBuffer(16)
                b:WriteShort(20001) b:WriteInt(-7) b:WriteString('hello')
                " + Net + @":Send(b)
                xk8h.ByteBuffer.DeleteByteBuffer(b)");

            Assert.True(game.PumpUntil("msg 20001 -7 hello"));
            // The ics entry with the sent id is logged between the connect entry and the reply.
            Assert.Equal(new[] { StringTable.ice(), StringTable.ics() + " 20001", "msg 20001 -7 hello" }, game.Log());
        }
    }

    [Fact]
    public void LargeMessageComesBackWhole()
    {
        using (NetGame game = new NetGame())
        {
            game.Run(Net + ":ConnectLobbyServer('127.0.0.1', " + game.Port + ")");
            Assert.True(game.PumpUntil(StringTable.ice()));
            // This builds 1300 characters, each 33 + i % 90, so all are in the range 33..122. The
            // text alone exceeds two 476-byte fragments, so the reply has to be joined from
            // several pieces before dispatch.
            game.Run(@"
                local text = {} for i = 1, 1300 do text[i] = string.char(33 + i % 90) end text = table.concat(text)
                on_message = function(id, buf) local n = buf:ReadInt() net_log[#net_log + 1] = 'big ' .. id .. ' ' .. n .. ' ' .. tostring(buf:ReadString(n) == text) end
                local b = xk8h.ByteBuffer.CreateByteBuffer(16)
                b:WriteShort(20002) b:WriteLongString(text)
                " + Net + @":Send(b)
                xk8h.ByteBuffer.DeleteByteBuffer(b)");

            Assert.True(game.PumpUntil("big 20002 1300 true"));
            // There is exactly one big entry: the joined body is dispatched once, not once per
            // piece.
            Assert.Single(game.Log(), e => e.StartsWith("big"));
        }
    }

    [Fact]
    public void HeartbeatTimeoutReachabilityAndPauseThrottle()
    {
        using (NetGame game = new NetGame())
        {
            // The finally puts back the static reachability and client state. These outlive this
            // session and would otherwise carry into later tests.
            try
            {
                game.Run(Net + ":ConnectLobbyServer('127.0.0.1', " + game.Port + ")");
                Assert.True(game.PumpUntil(StringTable.ice()));
                // StartGame fetches the monitor's handle and from then on UpdateFrame runs the
                // monitor's step; StartGame cannot run here (it needs the game's data), so the test
                // does both.
                NetworkMonitor.EnsureScript();
                // CheckReachability runs after every pumped frame.
                game.EachFrame = NetworkMonitor.CheckReachability;

                // A ping every 5 s; as nothing takes the answers off the pending list, a timeout
                // 3 s after each.
                string ping = StringTable.ics() + " 20050";
                // The first ping entry marks the start of the timing below.
                Assert.True(game.PumpUntil(ping));
                float first = Time.realtimeSinceStartup;
                Assert.True(game.PumpUntil(StringTable.hxu()));
                // The 0.1 s margin covers frame pumping and the 1 ms sleeps in PumpUntil.
                Assert.InRange(Time.realtimeSinceStartup - first, 3f, 3.1f);
                Assert.True(game.PumpUntil(ping, 2));
                Assert.InRange(Time.realtimeSinceStartup - first, 5f, 5.1f);
                // The server answers each ping, and the events handler records every reply with
                // its id.
                Assert.True(game.PumpUntil(StringTable.ibx() + " 20050", 2));

                Application.internetReachability = NetworkReachability.NotReachable;
                // Clearing net_log first leaves only what a single frame logs after reachability
                // drops.
                game.Run("net_log = {}");
                game.Pump(1);
                Assert.Equal(new[] { StringTable.hxs() }, game.Log());

                // The throttle flips only once a scene is in (state above 1).
                PlayerLoop.SendPause(true);
                NetworkMonitor.SetState(ClientState.InScene);
                PlayerLoop.SendPause(true);
                PlayerLoop.SendPause(false);
                // Only the two pause changes after SetState are logged, each with its flag as the
                // argument.
                Assert.Equal(new[] { StringTable.hxs(), StringTable.hxx() + " true", StringTable.hxx() + " false" }, game.Log());
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                NetworkMonitor.SetState(ClientState.BATTLE_NET);
            }
        }
    }

    [Fact]
    public void ProfileEventsAndFlush()
    {
        using (NetGame game = new NetGame())
        {
            // The profile is reached through a static property, so it outlives the session. Hence
            // the restore in the finally.
            PlayerProfile profile = PlayerProfile.ChannelRouter;
            long gold = profile.GetPrimaryValue();
            int changes = 0;
            Action counter = () => changes++;
            profile.OnPrimaryChanged += counter;
            // This uses SLua's { '+=', f } form to subscribe the Lua function to the C# event. The
            // handler logs Gold as it stands when the event fires.
            game.Run("gold = function() net_log[#net_log + 1] = 'gold ' .. u.bh.Instance.Gold end u.bh.Instance.ChangeGoldHandler = { '+=', gold }");
            try
            {
                profile.SetPrimaryValue(100);
                game.Run("u.bh.Instance:ChangeGold(5)");
                // Each change raises the event once: SetPrimaryValue(100), then ChangeGold(5),
                // which adds to the value, giving 105.
                Assert.Equal(2, changes);
                Assert.Equal(105L, profile.GetPrimaryValue());
                Assert.Equal(new[] { "gold 100", "gold 105" }, game.Log());
            }
            finally
            {
                // Unsubscribes both handlers and puts back the value read before the test.
                game.Run("u.bh.Instance.ChangeGoldHandler = { '-=', gold }");
                profile.OnPrimaryChanged -= counter;
                profile.SetPrimaryValue(gold);
            }

            game.Run(Net + ":ConnectRoomServer('127.0.0.1', " + game.Port + ")");
            // Waits for the room connection, since ids from 10001 go to the room channel.
            Assert.True(game.PumpUntil(StringTable.ich()));
            // A cursor the session hands to the profile (a whole frame, sent as it is) and a
            // buffer the profile keeps (id then fields, sent as a message).
            byte[] frame = NetGame.Frame(10001, new byte[] { 1, 2 });
            // The rented buffer holds the whole 16-byte frame: 14 header bytes plus the 2-byte
            // body.
            Game.Core.PooledByteBuffer bytes = Game.Core.PooledByteBuffer.Rent(frame.Length);
            Buffer.BlockCopy(frame, 0, (byte[])bytes, 0, frame.Length);
            Effects.PacketCursor cursor = Game.Core.ObjectPool<Effects.PacketCursor>.Spawn();
            cursor.Initialize(0, bytes);
            NetworkSession.Instance.HandleChannelState(new SocketChannel(ChannelId.CT_AccountUDP, 8192, 8192), cursor);
            PooledByteBuffer message = PooledByteBuffer.Acquire(16);
            // The message is a short id 10002 followed by an int 9.
            message.Write((short)10002);
            message.WriteInt(9);
            profile.SetBuffer(message);
            PooledByteBuffer.Release(message);

            game.Run("u.bh.Instance:SendFailedMsg()");
            Assert.True(game.PumpUntil(StringTable.ibx() + " 10002"));
            // The queued cursor goes out before the buffer.
            Assert.Equal(1, game.Log().IndexOf(StringTable.ibx() + " 10002") - game.Log().IndexOf(StringTable.ibx() + " 10001"));
        }
    }
}
