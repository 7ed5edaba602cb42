// Test helper: the game-server session as the game runs it (GameLifecycle.StartBase, then
// GameLifecycle.UpdateFrame once a frame), with Lua handler modules registered under their
// markers and the stand-in game server (stubs/GameServer) on a free loopback port.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using App;
using Localization;
using UnityEngine;

internal sealed class NetGame : IDisposable
{
    public SLua.LuaState Lua;
    public int Port;
    private Process server;

    /// <summary>
    /// A fresh world with the game's entry component, whose Start runs StartupBase; then
    /// StartBase, as the loading coroutine calls it once the bundles are in (they never are
    /// here), with the stand-in server (unless startServer is false) already listening. The Lua
    /// handlers are registered where the hidden base script would have required them: when the
    /// Lua server reports it has started, before the session loads its handles.
    /// </summary>
    public NetGame(bool startServer = true)
    {
        World.Fresh();
        // As in a new process: no Lua state yet, so the monitor finds no handle in StartupBase.
        typeof(LuaTableHandle).GetField("state", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(NetworkMonitor).GetField("script", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        World.CoroutineHost().enabled = true;
        // Its first update also raises, to no handler, the edges an earlier session left.
        PlayerLoop.RunFrame();
        if (startServer)
        {
            StartServer();
        }
        Application.LogCallback hook = (message, stack, type) =>
        {
            if (message == StringTable.hvy())
            {
                RegisterLua();
            }
        };
        Application.logMessageReceived += hook;
        try
        {
            GameLifecycle.StartBase();
        }
        catch
        {
            Dispose();
            throw;
        }
        finally
        {
            Application.logMessageReceived -= hook;
        }
    }

    private void StartServer()
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameServer.exe");
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" 0");
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        server = Process.Start(info);
        string first = server.StandardOutput.ReadLine();
        Port = int.Parse(first.Substring(first.LastIndexOf(':') + 1));
        // Keeps reading so the server never blocks on a full pipe.
        server.StandardOutput.ReadToEndAsync();
    }

    /// <summary>
    /// What the base script would have done: the handler modules, each a table of functions named
    /// by markers that append
    /// "name arg..." to the global net_log. Messages go to the global on_message(id, buf) when a
    /// test defines it.
    /// </summary>
    private void RegisterLua()
    {
        Lua = (SLua.LuaState)typeof(LuaTableHandle).GetField("state", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        StringBuilder lua = new StringBuilder();
        lua.Append("net_log = {}\n");
        lua.Append("local function record(...) local t = {} for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end net_log[#net_log + 1] = table.concat(t, ' ') end\n");
        lua.Append("local modules = debug.getregistry()['" + StringTable.hwk() + "']\n");
        lua.Append("local function module(name, ...) local ctx = {} for _, f in ipairs({...}) do ctx[f] = function(...) record(f, ...) end end modules[name] = { ['" + StringTable.hws() + "'] = ctx } return ctx end\n");
        lua.Append("local events = " + Module(StringTable.ibu(), StringTable.iby(), StringTable.ibz(), StringTable.ica(), StringTable.icb(), StringTable.icc(), StringTable.icd(),
            StringTable.ice(), StringTable.icf(), StringTable.icg(), StringTable.ich(), StringTable.ici(), StringTable.icj(), StringTable.icn()) + "\n");
        lua.Append("events['" + StringTable.ibx() + "'] = function(id, buf) if on_message then on_message(id, buf) else record('" + StringTable.ibx() + "', id) end end\n");
        lua.Append(Module(StringTable.ibv(), StringTable.ics()) + "\n");
        lua.Append(Module(StringTable.hxo(), StringTable.hxs(), StringTable.hxu(), StringTable.hxx()) + "\n");
        Run(lua.ToString());
    }

    private static string Module(string name, params string[] functions)
    {
        return "module('" + name + "', '" + string.Join("', '", functions) + "')";
    }

    public object Run(string chunk)
    {
        return Lua.doString(chunk);
    }

    /// <summary>The handler calls recorded so far, each "name arg...".</summary>
    public List<string> Log()
    {
        List<string> log = new List<string>();
        string all = (string)Run("return table.concat(net_log, '\\n')");
        if (!string.IsNullOrEmpty(all))
        {
            log.AddRange(all.Split('\n'));
        }
        return log;
    }

    /// <summary>Called after each frame that Pump runs.</summary>
    public Action EachFrame;

    /// <summary>Runs frames; the entry component's Update calls GameLifecycle.UpdateFrame.</summary>
    public void Pump(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.RunFrame();
            if (EachFrame != null)
            {
                EachFrame();
            }
        }
    }

    /// <summary>
    /// Pumps frames until the log holds entry the given number of times (sockets work in real
    /// time), for at most ms.
    /// </summary>
    public bool PumpUntil(string entry, int times = 1, int ms = 10000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < ms)
        {
            Pump(1);
            if (Log().FindAll(e => e == entry).Count >= times)
            {
                return true;
            }
            Thread.Sleep(1);
        }
        return false;
    }

    /// <summary>A frame as the game lays it out: u16 total length, u16 chunk count 1, u16 length
    /// from the payload header on, u16 payload type, u16 id, u16 0, u16 0, then the body.</summary>
    public static byte[] Frame(int id, byte[] body, int type = 0)
    {
        MemoryStream frame = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(frame);
        foreach (int field in new[] { 14 + body.Length, 1, 10 + body.Length, type, id, 0, 0 })
        {
            writer.Write((ushort)field);
        }
        writer.Write(body);
        return frame.ToArray();
    }

    /// <summary>A loopback port that nothing listens on.</summary>
    public static int ClosedPort()
    {
        System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        // The entry component's OnDestroy runs GameLifecycle.Shutdown.
        PlayerLoop.Quit();
        if (server != null)
        {
            server.Kill();
            server.WaitForExit();
            server.Dispose();
        }
    }
}
