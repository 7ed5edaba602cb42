// SLua stand-in (LuaSvr, LuaState): the server that creates the Lua 5.4 state, opens the standard
// libraries and runs every [LuaBinder] class's Bind, and the state with what SLua keeps per state
// (the C# objects pushed to Lua, the type metatables, the delegates made from Lua functions).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using LuaInterface;

namespace SLua
{
    /// <summary>Creates the Lua state and registers the bindings.</summary>
    public class LuaSvr
    {
        public LuaState luaState;

        public LuaSvr()
        {
            luaState = new LuaState();
            bind(luaState.L);
        }

        /// <summary>
        /// Calls the static Bind(IntPtr) of every class marked [LuaBinder], in ascending order of the
        /// attribute's number (by class name within one number).
        /// </summary>
        static void bind(IntPtr l)
        {
            var binders = new List<KeyValuePair<int, Type>>();
            foreach (var t in typeof(LuaSvr).Assembly.GetTypes())
            {
                var a = (LuaBinderAttribute)Attribute.GetCustomAttribute(t, typeof(LuaBinderAttribute), false);
                if (a != null) { binders.Add(new KeyValuePair<int, Type>(a.order, t)); }
            }
            foreach (var b in binders.OrderBy(x => x.Key).ThenBy(x => x.Value.FullName, StringComparer.Ordinal))
            {
                var m = b.Value.GetMethod("Bind", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr) }, null);
                if (m != null) { m.Invoke(null, new object[] { l }); }
            }
        }
    }

    /// <summary>One Lua state and the C# side of its bindings.</summary>
    public class LuaState
    {
        /// <summary>The state's main thread.</summary>
        public IntPtr L;

        /// <summary>
        /// Message handler for lua_pcall: reports the error with a Lua traceback through
        /// Debug.LogError and returns that text as the error value.
        /// </summary>
        public static LuaCSFunction errorFunc = new LuaCSFunction(errorReport);

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static IntPtr lastL;
        static LuaState lastState;

        // C# objects held by Lua: the handle stored in each userdata, and the other way round.
        internal readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        internal readonly Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceComparer.Instance);
        int nextHandle = 1;

        // Registry references: the weak table handle -> userdata, the class records, the class
        // builder (a Lua function, see LuaObject), and the metatable of unbound types.
        internal int cacheRef;
        internal int classesRef;
        internal int builderRef;
        internal int defaultMetaRef;

        // Instance metatables: those of bound types, and the one found for each pushed type.
        internal readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        internal readonly Dictionary<Type, int> resolvedMeta = new Dictionary<Type, int>();
        internal readonly HashSet<IntPtr> instanceMetas = new HashSet<IntPtr>();

        // One LuaDelegate per Lua function (keyed by the function's address).
        internal readonly Dictionary<IntPtr, LuaDelegate> delegates = new Dictionary<IntPtr, LuaDelegate>();

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
            LuaDLL.InstallGuard(L);
            lock (states) { states[L] = this; }
            LuaObject.init(this);
        }

        /// <summary>The LuaState of l, which may be the main thread or a coroutine of it.</summary>
        public static LuaState get(IntPtr l)
        {
            lock (states)
            {
                if (l == lastL && lastState != null) { return lastState; }
                LuaState s;
                if (!states.TryGetValue(l, out s))
                {
                    LuaDLL.lua_rawgeti(l, LuaIndexes.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_MAINTHREAD);
                    var main = LuaDLL.lua_tothread(l, -1);
                    LuaDLL.lua_pop(l, 1);
                    if (!states.TryGetValue(main, out s)) { return null; }
                    states[l] = s;
                }
                lastL = l;
                lastState = s;
                return s;
            }
        }

        /// <summary>
        /// Runs a chunk of Lua source. A syntax or run-time error is reported (as through errorFunc)
        /// and gives null; otherwise the chunk's first result comes back as a C# value.
        /// </summary>
        public object doString(string chunk)
        {
            var top = LuaDLL.lua_gettop(L);
            LuaDLL.lua_pushcfunction(L, errorFunc);
            var errfunc = LuaDLL.lua_gettop(L);
            if (LuaDLL.luaL_loadstring(L, chunk) != 0)
            {
                UnityEngine.Debug.LogError(LuaDLL.luaL_tolstring(L, -1));
                LuaDLL.lua_settop(L, top);
                return null;
            }
            if (LuaDLL.lua_pcall(L, 0, 1, errfunc) != 0)
            {
                LuaDLL.lua_settop(L, top);
                return null;
            }
            var result = LuaObject.checkVar(L, -1);
            LuaDLL.lua_settop(L, top);
            return result;
        }

        internal int newHandle(object o)
        {
            var h = nextHandle++;
            objects[h] = o;
            handles[o] = h;
            return h;
        }

        internal void freeHandle(int h)
        {
            object o;
            if (!objects.TryGetValue(h, out o)) { return; }
            objects.Remove(h);
            int current;
            if (handles.TryGetValue(o, out current) && current == h) { handles.Remove(o); }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int errorReport(IntPtr l)
        {
            var message = LuaDLL.luaL_tolstring(l, 1);
            LuaDLL.luaL_traceback(l, l, message, 2);
            UnityEngine.Debug.LogError(LuaDLL.lua_tostring(l, -1));
            return 1;
        }

        /// <summary>Compares keys by reference, so objects that override Equals stay distinct.</summary>
        internal class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }
    }
}
