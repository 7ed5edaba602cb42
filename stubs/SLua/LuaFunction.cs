// SLua stand-in (LuaVar, LuaFunction, LuaTable, LuaDelegate, LuaOut): C# handles on Lua values,
// held through registry references.
using System;
using LuaInterface;

namespace SLua
{
    /// <summary>A Lua value kept alive in the registry until Dispose.</summary>
    public class LuaVar : IDisposable
    {
        protected IntPtr L;
        protected int valueref;

        public LuaVar(IntPtr l, int r)
        {
            var state = LuaState.get(l);
            L = state != null ? state.L : l;
            valueref = r;
        }

        /// <summary>Pushes the value on l.</summary>
        public void push(IntPtr l)
        {
            LuaDLL.lua_rawgeti(l, LuaIndexes.LUA_REGISTRYINDEX, valueref);
        }

        public virtual void Dispose()
        {
            if (valueref > 0)
            {
                LuaDLL.luaL_unref(L, LuaIndexes.LUA_REGISTRYINDEX, valueref);
                valueref = 0;
            }
        }
    }

    /// <summary>A Lua function that C# calls.</summary>
    public class LuaFunction : LuaVar
    {
        /// <summary>Takes over r, a registry reference to the function.</summary>
        public LuaFunction(IntPtr l, int r) : base(l, r)
        {
        }

        /// <summary>
        /// Calls the function with args (as pushValue pushes them) under lua_pcall with
        /// LuaState.errorFunc. Gives the first result, or null when there is none or the call
        /// failed (the error is reported by errorFunc).
        /// </summary>
        public object call(params object[] args)
        {
            var top = LuaDLL.lua_gettop(L);
            LuaDLL.lua_pushcfunction(L, LuaState.errorFunc);
            var errfunc = LuaDLL.lua_gettop(L);
            push(L);
            var n = args == null ? 0 : args.Length;
            LuaDLL.lua_checkstack(L, n + 1);
            for (int i = 0; i < n; ++i) { LuaObject.pushVar(L, args[i]); }
            object result = null;
            if (LuaDLL.lua_pcall(L, n, 1, errfunc) == 0)
            {
                result = LuaObject.checkVar(L, -1);
            }
            LuaDLL.lua_settop(L, top);
            return result;
        }
    }

    /// <summary>A Lua table passed to C#.</summary>
    public class LuaTable : LuaVar
    {
        public LuaTable(IntPtr l, int r) : base(l, r)
        {
        }
    }

    /// <summary>
    /// A Lua function behind a C# delegate. checkType gives one LuaDelegate per Lua function, and
    /// d keeps the delegate made from it, so the same function always turns into the same delegate
    /// (what removing a handler with -= needs).
    /// </summary>
    public class LuaDelegate : LuaFunction
    {
        public Delegate d;

        public LuaDelegate(IntPtr l, int r) : base(l, r)
        {
        }

        /// <summary>
        /// Calls the function with the nargs values on top of the stack, under lua_pcall with the
        /// message handler at errfunc. The results (all of them) are left above errfunc.
        /// </summary>
        public bool pcall(int nargs, int errfunc)
        {
            push(L);
            LuaDLL.lua_insert(L, -(nargs + 1));
            return LuaDLL.lua_pcall(L, nargs, LuaDLL.LUA_MULTRET, errfunc) == 0;
        }

        /// <summary>Delegates live as long as C# may call them, so the function is never released.</summary>
        public override void Dispose()
        {
        }
    }

    /// <summary>Marks an out parameter in matchType: any Lua value (or none) fills its place.</summary>
    public class LuaOut
    {
    }
}
