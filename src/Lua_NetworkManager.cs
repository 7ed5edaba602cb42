/*
 * Exposes a NetworkSession to Lua under the type name set in reg, mapping four named servers onto
 * numbered channels: patch to 0, login to 1, lobby to 2 and room to 3. Every instance callback
 * reads the session from stack slot 1 via checkSelf, reads any further arguments from slot 2
 * onward, and forwards them to the matching NetworkSession method. Each callback returns how many
 * values it pushed onto the Lua stack. Scripts reach the session through the static Instance
 * getter and then call the instance members on it. An exception is reported to Lua through
 * luaL_error with the exception text.
 */
using System;
using LuaInterface;
using UnityEngine;
using SLua;
using App;

public class Lua_NetworkManager : LuaObject
{
	public Lua_NetworkManager()
	{
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ConnectPatchServer(IntPtr l)
	{
		// Each callback wraps its work in try/catch so that a failure in argument checking or in
		// the session call reaches Lua as an error rather than propagating as a managed exception.
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			string server;
			// Argument 2 is the server string and argument 3 the connect type, both passed
			// unchanged to ConnectChannel0.
			LuaObject.checkType(l, 2, out server);
			int connectType;
			LuaObject.checkType(l, 3, out connectType);
			obj.ConnectChannel0(server, connectType);
			// Returns 0 because nothing was pushed, so Lua sees the call as returning no values.
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ConnectLoginServer(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			string server;
			LuaObject.checkType(l, 2, out server);
			int connectType;
			LuaObject.checkType(l, 3, out connectType);
			// Same argument layout as ConnectPatchServer, but routed to channel 1.
			obj.ConnectChannel1(server, connectType);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ConnectLobbyServer(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			string server;
			LuaObject.checkType(l, 2, out server);
			int connectType;
			LuaObject.checkType(l, 3, out connectType);
			// Same argument layout again, routed to channel 2.
			obj.ConnectChannel2(server, connectType);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ConnectRoomServer(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			string server;
			LuaObject.checkType(l, 2, out server);
			int connectType;
			LuaObject.checkType(l, 3, out connectType);
			// Same argument layout again, routed to channel 3.
			obj.ConnectChannel3(server, connectType);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int DisconnectPatchServer(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			// Takes no arguments beyond self and closes channel 0.
			obj.DisconnectChannel0();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int DisconnectLoginServer(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			// Closes channel 1.
			obj.DisconnectChannel1();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int DisconnectLobbyServer(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			// Closes channel 2.
			obj.DisconnectChannel2();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int DisconnectRoomServer(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			// Closes channel 3.
			obj.DisconnectChannel3();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int IsLoginServerConnected(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			// Pushes channel 1's connection state as a Lua boolean; returning 1 tells Lua one
			// value is on the stack.
			bool o = obj.IsConnected1();
			LuaObject.pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int IsLobbyServerConnected(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			// Same pattern for channel 2.
			bool o = obj.IsConnected2();
			LuaObject.pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int IsRoomServerConnected(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			// Same pattern for channel 3.
			bool o = obj.IsConnected3();
			LuaObject.pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int Send(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			PooledByteBuffer command;
			LuaObject.checkType(l, 2, out command);
			// The buffer read from slot 2 is handed to SendMessage as is.
			obj.SendMessage(command);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_Instance(IntPtr l)
	{
		try
		{
			// This getter does not call checkSelf, so it needs no object in slot 1 and pushes
			// whatever NetworkSession.Instance holds at the time of the call.
			LuaObject.pushValue(l, NetworkSession.Instance);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_IsCanReConnectLobbyServer(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			// Backs the IsCanReConnectLobbyServer property; the value comes from
			// IsChannel2Available and is read again on each access.
			LuaObject.pushValue(l, obj.IsChannel2Available());
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_IsCanReConnectRoomServer(IntPtr l)
	{
		try
		{
			NetworkSession obj = (NetworkSession)LuaObject.checkSelf(l);
			// Backs IsCanReConnectRoomServer in the same way, from IsChannel3Available.
			LuaObject.pushValue(l, obj.IsChannel3Available());
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	public static void reg(IntPtr l)
	{
		// Opens the Lua type table named aa.NetworkManager; each addMember below adds a callback
		// to it, so reg must run before scripts use the type.
		LuaObject.getTypeTable(l, "aa.NetworkManager");
		LuaObject.addMember(l, ConnectPatchServer);
		LuaObject.addMember(l, ConnectLoginServer);
		LuaObject.addMember(l, ConnectLobbyServer);
		LuaObject.addMember(l, ConnectRoomServer);
		LuaObject.addMember(l, DisconnectPatchServer);
		LuaObject.addMember(l, DisconnectLoginServer);
		LuaObject.addMember(l, DisconnectLobbyServer);
		LuaObject.addMember(l, DisconnectRoomServer);
		LuaObject.addMember(l, IsLoginServerConnected);
		LuaObject.addMember(l, IsLobbyServerConnected);
		LuaObject.addMember(l, IsRoomServerConnected);
		LuaObject.addMember(l, Send);
		// The false flag registers Instance as a static property, matching get_Instance not
		// reading self; the two properties after it pass true because their getters call
		// checkSelf, and all three pass null as the setter.
		LuaObject.addMember(l, "Instance", get_Instance, null, false);
		LuaObject.addMember(l, "IsCanReConnectLobbyServer", get_IsCanReConnectLobbyServer, null, true);
		LuaObject.addMember(l, "IsCanReConnectRoomServer", get_IsCanReConnectRoomServer, null, true);
		// Passes null for the constructor, leaving Instance as the way scripts obtain a session.
		LuaObject.createTypeMetatable(l, null, typeof(NetworkSession));
	}
}
