/// <summary>
/// Exposes App.PooledByteBuffer to Lua through SLua. Each static method is a Lua-callable C
/// function: it reads its arguments from the Lua stack l, calls one PooledByteBuffer member, and
/// pushes any result back. Instance methods fetch the buffer at stack index 1 through checkSelf, so
/// their Lua arguments start at index 2. The methods ending in _s have no self and read from index
/// 1. Methods that accept several argument shapes choose a branch from the stack size and the
/// argument types, and reg must run once per Lua state to build the type table, attach every
/// function and property, and bind the metatable to PooledByteBuffer.
/// </summary>
public class Lua_ByteBuffer : SLua.LuaObject
{
	 /// <summary>
	 /// The instance holds no state; all work happens in static callbacks on a buffer taken from
	 /// the Lua stack.
	 /// </summary>
	 public Lua_ByteBuffer()
	{
	}

	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a function pointer
	/// under ahead-of-time compilation, and every callback below carries it. Clear resets the
	/// buffer and nothing is pushed, so the callback reports 0 results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int clear(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			self.Clear();
			return 0;
		}
		catch (System.Exception e)
		{
			// ToString includes the stack trace, and raising it with luaL_error lets the Lua
			// caller see the failure instead of an exception crossing into native code; the return
			// after it only satisfies the C# signature. Every catch block below does the same.
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Lua's CopyBuffer maps to the two-argument Write overload, passing the byte array from index
	/// 2 and the int from index 3 unchanged; nothing is returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int CopyBuffer(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			byte[] arg0;
			SLua.LuaObject.checkType<System.Byte[]>(l, 2, out arg0);
			int arg1;
			SLua.LuaObject.checkType(l, 3, out arg1);
			self.Write(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Lua's Offset forwards the int at index 2 to Seek.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int Offset(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			int arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Seek(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Which Write overload runs is chosen at compile time by the declared type of arg0. Here
	/// checkType reads the Lua number as System.Byte, so the single-byte overload is used.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteByte(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.Byte arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Write(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Lua's WriteByteBuffer passes the buffer at index 2 to Append.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteByteBuffer(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			App.PooledByteBuffer arg0;
			SLua.LuaObject.checkType<App.PooledByteBuffer>(l, 2, out arg0);
			self.Append(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Three shapes share one Lua name. lua_gettop counts self as well, so buf:WriteBytes(arr)
	/// gives argc 2 and buf:WriteBytes(arr, 0, 8) gives argc 4.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteBytes(System.IntPtr l)
	{
		try
		{
			int argc = LuaInterface.LuaDLL.lua_gettop(l);

			// Two stack values mean self plus one argument. That argument is read as a byte array
			// without a matchType test, and the one-argument Write overload receives it.
			if (argc == 2)
			{
				App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
				byte[] arg0;
				SLua.LuaObject.checkType<System.Byte[]>(l, 2, out arg0);
				self.Write(arg0);
				return 0;
			}
			else if (SLua.LuaObject.matchType(l, argc, 2, typeof(byte[]), typeof(int), typeof(int)))
			{
				App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
				System.Byte[] arg0;
				SLua.LuaObject.checkType<System.Byte[]>(l, 2, out arg0);
				int arg1;
				SLua.LuaObject.checkType(l, 3, out arg1);
				int arg2;
				SLua.LuaObject.checkType(l, 4, out arg2);
				self.Write(arg0, arg1, arg2);
				return 0;
			}
			else if (SLua.LuaObject.matchType(l, argc, 2, typeof(App.PooledByteBuffer), typeof(int), typeof(int)))
			{
				App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
				App.PooledByteBuffer arg0;
				SLua.LuaObject.checkType<App.PooledByteBuffer>(l, 2, out arg0);
				int arg1;
				SLua.LuaObject.checkType(l, 3, out arg1);
				int arg2;
				SLua.LuaObject.checkType(l, 4, out arg2);
				self.WriteFrom(arg0, arg1, arg2);
				return 0;
			}
			// Any other shape, such as three stack values, ends here with a Lua error naming
			// WriteBytes.
			LuaInterface.LuaDLL.luaL_error(l, "No matched override function WriteBytes to call");
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The typed writers from here on differ only in the declared type of arg0, and C# overload
	/// resolution on that type picks the Write overload. Changing a declaration such as Int16 to
	/// Int32 changes which overload runs and so what is written.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteBoolean(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.Boolean arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Write(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteShort(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.Int16 arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Write(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteUShort(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.UInt16 arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Write(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Unlike its neighbours, this calls WriteInt by name rather than a Write overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteInt(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.Int32 arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.WriteInt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua name WriteInt64 maps to the Int64 Write overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteInt64(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.Int64 arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Write(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// checkType reads an unsigned 32-bit value, so the UInt32 overload runs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteUInt(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.UInt32 arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Write(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The argument is read into System.Char, so Write(char) runs rather than a numeric overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteChar(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.Char arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Write(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua and C# names are crossed here. Lua's WriteString calls WriteShortString, while Lua's
	/// WriteLongString below calls the C# WriteString. Lua's ReadString with no argument calls
	/// ReadShortString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteString(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.String arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.WriteShortString(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Lua's WriteLongString calls the C# WriteString, not WriteShortString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteLongString(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.String arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.WriteString(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua number is read as System.Single, so it goes to the single-precision Write overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteFloat(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.Single arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Write(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The value is read as System.Double and passed to the Double overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int WriteDouble(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			System.Double arg0;
			SLua.LuaObject.checkType(l, 2, out arg0);
			self.Write(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// ReadBuffer passes the target buffer at index 2 and the int at index 3 to ReadInto. It pushes
	/// whatever ReadInto returns as its one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadBuffer(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			App.PooledByteBuffer arg0;
			SLua.LuaObject.checkType<App.PooledByteBuffer>(l, 2, out arg0);
			int arg1;
			SLua.LuaObject.checkType(l, 3, out arg1);
			var ret = self.ReadInto(arg0, arg1);
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Each reader pushes exactly one value and returns 1, the number of results Lua receives.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadByte(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadByte();
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// With only self on the stack (argc 1) this returns ReadRemainingBytes. With one extra int
	/// (argc 2), as in buf:ReadBytes(4), that int goes to ReadBytes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadBytes(System.IntPtr l)
	{
		try
		{
			int argc = LuaInterface.LuaDLL.lua_gettop(l);

			if (argc == 1)
			{
				App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
				var ret = self.ReadRemainingBytes();
				SLua.LuaObject.pushValue(l, ret);
				return 1;
			}
			else if (argc == 2)
			{
				App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
				int arg0;
				SLua.LuaObject.checkType(l, 2, out arg0);
				var ret = self.ReadBytes(arg0);
				SLua.LuaObject.pushValue(l, ret);
				return 1;
			}
			// More arguments, for example buf:ReadBytes(1, 2) with argc 3, end here with a Lua
			// error naming ReadBytes.
			LuaInterface.LuaDLL.luaL_error(l, "No matched override function ReadBytes to call");
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Lua's ReadBoolean maps to the C# ReadBool.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadBoolean(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadBool();
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadShort(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadShort();
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadUShort(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadUShort();
			// The ushort is widened to int before pushing, so the int overload of pushValue
			// handles it; every value from 0 to 65535 fits, and 65535 stays 65535.
			SLua.LuaObject.pushValue(l, (int)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadUInt(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadUInt();
			// The uint is cast to long rather than int because values above int.MaxValue, such as
			// 4294967295, would not fit an int; as a long they stay positive.
			SLua.LuaObject.pushValue(l, (long)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadInt(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadInt();
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Lua's ReadInt64 maps to ReadLong, and the long is pushed as is.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadInt64(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadLong();
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadFloat(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadFloat();
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadDouble(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadDouble();
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadChar(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			var ret = self.ReadChar();
			// The char is pushed as its integer code, so Lua receives a number; 'A' arrives as 65.
			SLua.LuaObject.pushValue(l, (int)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// With only self this calls ReadShortString, the reader paired with Lua's WriteString. With
	/// one int it passes that int to ReadString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ReadString(System.IntPtr l)
	{
		try
		{
			int argc = LuaInterface.LuaDLL.lua_gettop(l);

			if (argc == 1)
			{
				App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
				var ret = self.ReadShortString();
				SLua.LuaObject.pushValue(l, ret);
				return 1;
			}
			else if (argc == 2)
			{
				App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
				int arg0;
				SLua.LuaObject.checkType(l, 2, out arg0);
				var ret = self.ReadString(arg0);
				SLua.LuaObject.pushValue(l, ret);
				return 1;
			}
			// Any other stack size ends here with a Lua error naming ReadString.
			LuaInterface.LuaDLL.luaL_error(l, "No matched override function ReadString to call");
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Static factory with no self, so arguments start at index 1. The branches are tried in order:
	/// a byte array goes to FromBytes, a buffer to Clone, an int to Acquire, and three values to
	/// FromBytes with two ints. For example, CreateByteBuffer(1024) fails the first two tests and
	/// calls Acquire(1024).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int CreateByteBuffer_s(System.IntPtr l)
	{
		try
		{
			int argc = LuaInterface.LuaDLL.lua_gettop(l);

			if (SLua.LuaObject.matchType(l, argc, 1, typeof(byte[])))
			{
				byte[] arg0;
				SLua.LuaObject.checkType<System.Byte[]>(l, 1, out arg0);
				var ret = App.PooledByteBuffer.FromBytes(arg0);
				SLua.LuaObject.pushValue(l, ret);
				return 1;
			}
			else if (SLua.LuaObject.matchType(l, argc, 1, typeof(App.PooledByteBuffer)))
			{
				App.PooledByteBuffer arg0;
				SLua.LuaObject.checkType<App.PooledByteBuffer>(l, 1, out arg0);
				var ret = App.PooledByteBuffer.Clone(arg0);
				SLua.LuaObject.pushValue(l, ret);
				return 1;
			}
			else if (SLua.LuaObject.matchType(l, argc, 1, typeof(int)))
			{
				int arg0;
				SLua.LuaObject.checkType(l, 1, out arg0);
				var ret = App.PooledByteBuffer.Acquire(arg0);
				SLua.LuaObject.pushValue(l, ret);
				return 1;
			}
			else if (argc == 3)
			{
				byte[] arg0;
				SLua.LuaObject.checkType<System.Byte[]>(l, 1, out arg0);
				int arg1;
				SLua.LuaObject.checkType(l, 2, out arg1);
				int arg2;
				SLua.LuaObject.checkType(l, 3, out arg2);
				var ret = App.PooledByteBuffer.FromBytes(arg0, arg1, arg2);
				SLua.LuaObject.pushValue(l, ret);
				return 1;
			}
			// No arguments, two arguments, or a single value of another type end here.
			LuaInterface.LuaDLL.luaL_error(l, "No matched override function CreateByteBuffer to call");
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// AcquireSmall takes no arguments. The stack size is never read, so any extra Lua arguments
	/// are ignored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int CreateSmallByteBuffer_s(System.IntPtr l)
	{
		try
		{
			var ret = App.PooledByteBuffer.AcquireSmall();
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// As above, but with AcquireLarge; extra Lua arguments are ignored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int CreateBigByteBuffer_s(System.IntPtr l)
	{
		try
		{
			var ret = App.PooledByteBuffer.AcquireLarge();
			SLua.LuaObject.pushValue(l, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Passes the buffer at index 1 to the static Release. Lua still holds its reference after this
	/// call, and the Released property, through IsReleased, lets scripts check that state.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int DeleteByteBuffer_s(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer arg0;
			SLua.LuaObject.checkType<App.PooledByteBuffer>(l, 1, out arg0);
			App.PooledByteBuffer.Release(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The property getters from here on receive the buffer as self and push one value. Capacity
	/// forwards to the Capacity method.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_Capacity(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.Capacity());
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Released forwards to IsReleased.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_Released(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.IsReleased());
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Data pushes whatever GetData returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_Data(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.GetData());
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The Lua property Length maps to Size.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_Length(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.Size());
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The getter reads GetReadPosition. The name in reg uses the same spelling, Postion, and
	/// scripts must use it too.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_Postion(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.GetReadPosition());
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// In a property assignment the new value is at index 2 and the buffer at index 1.
	/// SetReadPosition receives the value and nothing is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_Postion(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			int v;
			SLua.LuaObject.checkType(l, 2, out v);
			self.SetReadPosition(v);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// IsHaveData forwards to HasRemaining.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_IsHaveData(System.IntPtr l)
	{
		try
		{
			App.PooledByteBuffer self = (App.PooledByteBuffer)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.HasRemaining());
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// getTypeTable first puts the table named xk8h.ByteBuffer on the stack. Each addMember then
	/// adds to that table, and createTypeMetatable must stay last because it closes the table and
	/// binds it to PooledByteBuffer.
	/// </summary>
	public static void reg(System.IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l, "xk8h.ByteBuffer");
		// An unnamed addMember uses the delegate's method name as the Lua name. In SLua a trailing
		// _s marks a static function, which is registered without the suffix.
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(clear));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(CopyBuffer));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(Offset));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteByte));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteByteBuffer));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteBytes));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteBoolean));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteShort));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteUShort));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteInt));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteInt64));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteUInt));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteChar));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteString));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteLongString));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteFloat));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(WriteDouble));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadBuffer));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadByte));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadBytes));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadBoolean));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadShort));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadUShort));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadUInt));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadInt));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadInt64));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadFloat));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadDouble));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadChar));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(ReadString));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(CreateByteBuffer_s));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(CreateSmallByteBuffer_s));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(CreateBigByteBuffer_s));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(DeleteByteBuffer_s));
		// Named members are properties: a getter, a setter or null for read-only, and true to mark
		// them as instance members.
		SLua.LuaObject.addMember(l, "Capacity", new LuaInterface.LuaCSFunction(get_Capacity), null, true);
		SLua.LuaObject.addMember(l, "Released", new LuaInterface.LuaCSFunction(get_Released), null, true);
		SLua.LuaObject.addMember(l, "Data", new LuaInterface.LuaCSFunction(get_Data), null, true);
		SLua.LuaObject.addMember(l, "Length", new LuaInterface.LuaCSFunction(get_Length), null, true);
		// Postion is the only property given a setter.
		SLua.LuaObject.addMember(l, "Postion", new LuaInterface.LuaCSFunction(get_Postion), new LuaInterface.LuaCSFunction(set_Postion), true);
		SLua.LuaObject.addMember(l, "IsHaveData", new LuaInterface.LuaCSFunction(get_IsHaveData), null, true);
		// null means no parent type, so the metatable inherits no members from another bound
		// class.
		SLua.LuaObject.createTypeMetatable(l, null, typeof(App.PooledByteBuffer));
	}
}
