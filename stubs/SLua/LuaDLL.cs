// SLua stand-in (LuaInterface.LuaDLL): the Lua C API under the 5.1-style names the game calls, on
// the native Lua 5.4 that the KeraLua package ships (lua54). The names that are macros in 5.4
// (lua_pop, lua_pcall, lua_tonumber, lua_insert, ...) are written here over the 5.4 calls.
//
// Lua raises errors with longjmp. Under Mono a longjmp over managed frames leaves the runtime's
// frame records stale and crashes it later, so no error may unwind through C#: lua_error,
// luaL_error and luaL_checktype throw LuaRaise instead (the error value on top of the stack),
// lua_call runs as a protected call that throws LuaRaise on error, and every C function pushed
// through lua_pushcfunction runs guarded: a LuaRaise (or any exception) ends it normally with a
// marker and the error value, and the small Lua function it is wrapped in raises that value as a
// Lua error (see InstallGuard). Lua's pcall, lua_pcall and the message handler then see an
// ordinary Lua error.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    /// <summary>Pseudo-indices of Lua 5.4.</summary>
    public class LuaIndexes
    {
        // -LUAI_MAXSTACK - 1000, with the default LUAI_MAXSTACK of 1000000.
        public static int LUA_REGISTRYINDEX = -1001000;
    }

    /// <summary>A Lua error travelling through C#; its value is on top of the Lua stack.</summary>
    public class LuaRaise : Exception
    {
        public LuaRaise(string message) : base(message)
        {
        }

        /// <summary>The message alone, so a binding that reports e.ToString() passes the Lua message on.</summary>
        public override string ToString()
        {
            return Message;
        }
    }

    public class LuaDLL
    {
        const string LUADLL = "lua54";

        public const int LUA_MULTRET = -1;
        // Registry slot of the main thread (LUA_RIDX_MAINTHREAD).
        public const int LUA_RIDX_MAINTHREAD = 1;

        #region native
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr luaL_newstate();
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void luaL_openlibs(IntPtr L);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_gettop(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_absindex(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_checkstack(IntPtr L, int n);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_type")]
        static extern int lua_type_native(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_isnumber")]
        static extern int lua_isnumber_native(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_isstring")]
        static extern int lua_isstring_native(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_isinteger")]
        static extern int lua_isinteger_native(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern double lua_tonumberx(IntPtr L, int idx, out int isnum);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern long lua_tointegerx(IntPtr L, int idx, out int isnum);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_toboolean")]
        static extern int lua_toboolean_native(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_topointer(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_rawequal(IntPtr L, int idx1, int idx2);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr lua_rawlen(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushnil(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushcclosure")]
        static extern void lua_pushcclosure_native(IntPtr L, IntPtr fn, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushboolean")]
        static extern void lua_pushboolean_native(IntPtr L, int b);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_gettable(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_getfield")]
        static extern int lua_getfield_native(IntPtr L, int idx, byte[] k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_rawget(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_getmetatable(IntPtr L, int objindex);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_setglobal")]
        static extern void lua_setglobal_native(IntPtr L, byte[] name);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_setfield")]
        static extern void lua_setfield_native(IntPtr L, int idx, byte[] k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_setmetatable(IntPtr L, int objindex);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        static extern void lua_callk(IntPtr L, int nargs, int nresults, IntPtr ctx, IntPtr k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_next(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_concat(IntPtr L, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_gc")]
        static extern int lua_gc_native(IntPtr L, int what, int data);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void luaL_unref(IntPtr L, int t, int r);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, byte[] name, IntPtr mode);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr lua_typename(IntPtr L, int tp);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void luaL_where(IntPtr L, int lvl);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "luaL_traceback")]
        static extern void luaL_traceback_native(IntPtr L, IntPtr L1, byte[] msg, int level);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "luaL_tolstring")]
        static extern IntPtr luaL_tolstring_native(IntPtr L, int idx, out UIntPtr len);
        #endregion

        #region strings
        static readonly Encoding utf8 = new UTF8Encoding(false);

        /// <summary>UTF-8 bytes of s with a closing zero, for the const char* parameters.</summary>
        internal static byte[] CString(string s)
        {
            var n = utf8.GetByteCount(s);
            var b = new byte[n + 1];
            utf8.GetBytes(s, 0, s.Length, b, 0);
            return b;
        }

        internal static string PtrToString(IntPtr p, int len)
        {
            if (p == IntPtr.Zero) { return null; }
            if (len == 0) { return string.Empty; }
            var b = new byte[len];
            Marshal.Copy(p, b, 0, len);
            return utf8.GetString(b);
        }

        internal static byte[] PtrToBytes(IntPtr p, int len)
        {
            var b = new byte[len];
            if (len > 0) { Marshal.Copy(p, b, 0, len); }
            return b;
        }
        #endregion

        #region C functions
        // Native Lua keeps only the function pointer of a pushed delegate, so the guard made for
        // each delegate is kept here for the life of the process. Equal delegates (same method and
        // target) share the first guard, so pushing a method group again and again does not grow
        // the list.
        static readonly Dictionary<LuaCSFunction, IntPtr> functionPointers = new Dictionary<LuaCSFunction, IntPtr>();
        static readonly List<LuaCSFunction> guards = new List<LuaCSFunction>();

        // The marker a guarded function returns before the error value (a unique address).
        static readonly IntPtr raiseMarker = Marshal.AllocHGlobal(1);
        const string GuardKey = "SLua.guard";
        const string GuardChunk = @"
local marker = ...
local rawequal, error = rawequal, error
local function check(first, ...)
    if rawequal(first, marker) then error((...), 0) end
    return first, ...
end
return function(f)
    return function(...) return check(f(...)) end
end";

        /// <summary>The native entry of f, run guarded (see the file header).</summary>
        internal static IntPtr FunctionPointer(LuaCSFunction f)
        {
            lock (functionPointers)
            {
                IntPtr p;
                if (!functionPointers.TryGetValue(f, out p))
                {
                    LuaCSFunction guard = l =>
                    {
                        try
                        {
                            return f(l);
                        }
                        catch (LuaRaise)
                        {
                        }
                        catch (Exception e)
                        {
                            lua_pushstring(l, e.ToString());
                        }
                        lua_pushlightuserdata(l, raiseMarker);
                        lua_insert(l, -2);
                        return 2;
                    };
                    guards.Add(guard);
                    p = Marshal.GetFunctionPointerForDelegate(guard);
                    functionPointers.Add(f, p);
                }
                return p;
            }
        }

        /// <summary>Stores the wrapper maker of guarded functions in the registry of a new state.</summary>
        internal static void InstallGuard(IntPtr L)
        {
            var b = utf8.GetBytes(GuardChunk);
            if (luaL_loadbufferx(L, b, new UIntPtr((uint)b.Length), CString("=[C#]"), IntPtr.Zero) != 0)
            {
                throw new LuaRaise(lua_tostring(L, -1));
            }
            lua_pushlightuserdata(L, raiseMarker);
            lua_call(L, 1, 1);
            lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, GuardKey);
        }

        /// <summary>Pushes f as a Lua function (guarded, so errors it raises reach Lua as Lua errors).</summary>
        public static void lua_pushcfunction(IntPtr L, LuaCSFunction f)
        {
            if (lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, GuardKey) != (int)LuaTypes.LUA_TFUNCTION)
            {
                lua_pop(L, 1);
                lua_pushcclosure_native(L, FunctionPointer(f), 0);
                return;
            }
            lua_pushcclosure_native(L, FunctionPointer(f), 0);
            lua_callk(L, 1, 1, IntPtr.Zero, IntPtr.Zero);
        }
        #endregion

        #region stack
        public static void lua_pop(IntPtr L, int n)
        {
            lua_settop(L, -n - 1);
        }

        public static void lua_insert(IntPtr L, int idx)
        {
            lua_rotate(L, idx, 1);
        }

        public static void lua_remove(IntPtr L, int idx)
        {
            lua_rotate(L, idx, -1);
            lua_pop(L, 1);
        }

        public static void lua_newtable(IntPtr L)
        {
            lua_createtable(L, 0, 0);
        }
        #endregion

        #region types
        public static LuaTypes lua_type(IntPtr L, int idx)
        {
            return (LuaTypes)lua_type_native(L, idx);
        }

        public static bool lua_isnil(IntPtr L, int idx)
        {
            return lua_type_native(L, idx) == (int)LuaTypes.LUA_TNIL;
        }

        public static bool lua_isnoneornil(IntPtr L, int idx)
        {
            return lua_type_native(L, idx) <= 0;
        }

        public static bool lua_istable(IntPtr L, int idx)
        {
            return lua_type_native(L, idx) == (int)LuaTypes.LUA_TTABLE;
        }

        public static bool lua_isfunction(IntPtr L, int idx)
        {
            return lua_type_native(L, idx) == (int)LuaTypes.LUA_TFUNCTION;
        }

        /// <summary>True for numbers and for strings that convert to one.</summary>
        public static bool lua_isnumber(IntPtr L, int idx)
        {
            return lua_isnumber_native(L, idx) != 0;
        }

        /// <summary>True for strings and numbers.</summary>
        public static bool lua_isstring(IntPtr L, int idx)
        {
            return lua_isstring_native(L, idx) != 0;
        }

        public static bool lua_isinteger(IntPtr L, int idx)
        {
            return lua_isinteger_native(L, idx) != 0;
        }
        #endregion

        #region reads
        public static double lua_tonumber(IntPtr L, int idx)
        {
            int isnum;
            return lua_tonumberx(L, idx, out isnum);
        }

        /// <summary>
        /// Lua 5.1 semantics: a float (or numeric string) is truncated toward zero, where 5.4's own
        /// lua_tointeger would give 0 for a value with a fraction.
        /// </summary>
        public static int lua_tointeger(IntPtr L, int idx)
        {
            return (int)lua_tolong(L, idx);
        }

        public static long lua_tolong(IntPtr L, int idx)
        {
            int isnum;
            long v = lua_tointegerx(L, idx, out isnum);
            if (isnum != 0) { return v; }
            double d = lua_tonumberx(L, idx, out isnum);
            if (isnum == 0 || double.IsNaN(d)) { return 0; }
            return (long)d;
        }

        public static bool lua_toboolean(IntPtr L, int idx)
        {
            return lua_toboolean_native(L, idx) != 0;
        }

        /// <summary>A string or number as text (numbers are converted in place, as in C); else null.</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            UIntPtr len;
            var p = lua_tolstring(L, idx, out len);
            return PtrToString(p, (int)len.ToUInt64());
        }

        /// <summary>The raw bytes of a string or number; else null.</summary>
        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            UIntPtr len;
            var p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero) { return null; }
            return PtrToBytes(p, (int)len.ToUInt64());
        }

        /// <summary>Any value as text, through __tostring where there is one; the text is not left on the stack.</summary>
        public static string luaL_tolstring(IntPtr L, int idx)
        {
            UIntPtr len;
            var p = luaL_tolstring_native(L, idx, out len);
            var s = PtrToString(p, (int)len.ToUInt64());
            lua_pop(L, 1);
            return s;
        }
        #endregion

        #region pushes
        /// <summary>Pushes s; a null string pushes nil.</summary>
        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            var b = utf8.GetBytes(s);
            lua_pushlstring(L, b, new UIntPtr((uint)b.Length));
        }

        public static void lua_pushbytes(IntPtr L, byte[] b)
        {
            if (b == null) { lua_pushnil(L); return; }
            lua_pushlstring(L, b, new UIntPtr((uint)b.Length));
        }

        public static void lua_pushboolean(IntPtr L, bool b)
        {
            lua_pushboolean_native(L, b ? 1 : 0);
        }
        #endregion

        #region tables
        public static int lua_getfield(IntPtr L, int idx, string k)
        {
            return lua_getfield_native(L, idx, CString(k));
        }

        public static void lua_setfield(IntPtr L, int idx, string k)
        {
            lua_setfield_native(L, idx, CString(k));
        }

        public static void lua_setglobal(IntPtr L, string name)
        {
            lua_setglobal_native(L, CString(name));
        }
        #endregion

        #region calls
        /// <summary>Calls like lua_call; an error in the call is thrown as LuaRaise (its value on top).</summary>
        public static void lua_call(IntPtr L, int nargs, int nresults)
        {
            if (lua_pcallk(L, nargs, nresults, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                throw new LuaRaise(luaL_tolstring(L, -1));
            }
        }

        public static int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc)
        {
            return lua_pcallk(L, nargs, nresults, errfunc, IntPtr.Zero, IntPtr.Zero);
        }

        public static int lua_gc(IntPtr L, LuaGCOptions what, int data)
        {
            return lua_gc_native(L, (int)what, data);
        }

        public static int luaL_loadbuffer(IntPtr L, byte[] buff, int size, string name)
        {
            return luaL_loadbufferx(L, buff, new UIntPtr((uint)size), CString(name), IntPtr.Zero);
        }

        /// <summary>Loads a chunk from text; like luaL_loadstring, the text is its own chunk name.</summary>
        public static int luaL_loadstring(IntPtr L, string chunk)
        {
            var b = utf8.GetBytes(chunk);
            return luaL_loadbufferx(L, b, new UIntPtr((uint)b.Length), CString(chunk), IntPtr.Zero);
        }

        /// <summary>Raises "bad argument" unless the value at arg has type t.</summary>
        public static void luaL_checktype(IntPtr L, int arg, LuaTypes t)
        {
            var actual = lua_type(L, arg);
            if (actual != t)
            {
                luaL_error(L, "bad argument #{0} ({1} expected, got {2})", arg, typeName(L, t), actual == LuaTypes.LUA_TNONE ? "no value" : typeName(L, actual));
            }
        }

        static string typeName(IntPtr L, LuaTypes t)
        {
            var p = lua_typename(L, (int)t);
            return Marshal.PtrToStringAnsi(p);
        }

        /// <summary>Raises the value on top of the stack as a Lua error (thrown as LuaRaise).</summary>
        public static int lua_error(IntPtr L)
        {
            throw new LuaRaise(luaL_tolstring(L, -1));
        }

        /// <summary>Pushes the traceback of L1 (from level on) after msg.</summary>
        public static void luaL_traceback(IntPtr L, IntPtr L1, string msg, int level)
        {
            luaL_traceback_native(L, L1, msg == null ? null : CString(msg), level);
        }

        /// <summary>
        /// Raises a Lua error with the message (string.Format of fmt and args when args are given),
        /// prefixed with the position of the Lua code that called the C function, as luaL_error
        /// does (level 2: level 1 is the function's guard wrapper).
        /// </summary>
        public static int luaL_error(IntPtr L, string fmt, params object[] args)
        {
            var message = (args == null || args.Length == 0) ? fmt : string.Format(fmt, args);
            luaL_where(L, 2);
            lua_pushstring(L, message);
            lua_concat(L, 2);
            throw new LuaRaise(lua_tostring(L, -1));
        }
        #endregion
    }
}
