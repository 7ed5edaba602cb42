// SLua stand-in (LuaObject): the statics the generated bindings call to register C# types in Lua
// and to move values between the Lua stack and C#.
//
// A bound type is a Lua table at its dotted name (statics, constructor through __call) and an
// instance metatable whose __index/__newindex reach the instance methods and properties, then the
// parent types' ones. A C# object is a full userdata holding an int handle; a weak registry table
// maps handles to userdata so one object is one userdata while Lua holds it. Enums are numbers,
// vectors and colours are tables {x,y,z[,w]} / {r,g,b,a}, byte[] is a Lua string; an array
// argument may be given as a Lua table (a sequence).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LuaInterface;
using UnityEngine;

namespace SLua
{
    public class LuaObject
    {
        // Builds the Lua side of a bound type. Called with the class records table, it returns
        // the builder: (meta, statics, methods, getters, setters, sgetters, ssetters, ctor, bases,
        // luaName, key). Lookups walk from the type to its parents; a parent is found by the full
        // C# names in bases, the first bound one being used, whenever it is bound.
        const string ClassBuilder = @"
local classes = ...
local rawget, rawset, setmetatable, error, tostring, format = rawget, rawset, setmetatable, error, tostring, string.format
local function parentOf(c)
    local bases = c.bases
    for i = 1, #bases do
        local p = classes[bases[i]]
        if p then return p end
    end
    return nil
end
return function(M, S, methods, getters, setters, sgetters, ssetters, ctor, bases, luaName, key)
    local c = { methods = methods, getters = getters, setters = setters, sgetters = sgetters,
        ssetters = ssetters, statics = S, bases = bases, name = luaName }
    classes[key] = c
    M.__name = luaName
    M.__index = function(o, k)
        local x = c
        repeat
            local g = x.getters[k]
            if g then return g(o) end
            local f = x.methods[k]
            if f ~= nil then return f end
            x = parentOf(x)
        until x == nil
        return nil
    end
    M.__newindex = function(o, k, v)
        local x = c
        repeat
            local s = x.setters[k]
            if s then s(o, v) return end
            if x.getters[k] or x.methods[k] ~= nil then break end
            x = parentOf(x)
        until x == nil
        error(format('%s: member %s cannot be set', luaName, tostring(k)), 2)
    end
    local SM = {}
    SM.__index = function(t, k)
        local x = c
        repeat
            local g = x.sgetters[k]
            if g then return g(t) end
            if x ~= c then
                local f = rawget(x.statics, k)
                if f ~= nil then return f end
            end
            local f = x.methods[k]
            if f ~= nil then return f end
            x = parentOf(x)
        until x == nil
        return nil
    end
    SM.__newindex = function(t, k, v)
        local x = c
        repeat
            local s = x.ssetters[k]
            if s then s(t, v) return end
            x = parentOf(x)
        until x == nil
        rawset(t, k, v)
    end
    SM.__call = ctor
    setmetatable(S, SM)
end
";

        const int LUA_RIDX_GLOBALS = 2;

        static LuaCSFunction gcFunction = new LuaCSFunction(collectObject);
        static LuaCSFunction toStringFunction = new LuaCSFunction(objectToString);

        /// <summary>Members gathered between getTypeTable and createTypeMetatable.</summary>
        class Registration
        {
            public string name;
            public readonly List<KeyValuePair<string, LuaCSFunction>> methods = new List<KeyValuePair<string, LuaCSFunction>>();
            public readonly List<KeyValuePair<string, LuaCSFunction>> statics = new List<KeyValuePair<string, LuaCSFunction>>();
            public readonly List<KeyValuePair<string, LuaCSFunction>> getters = new List<KeyValuePair<string, LuaCSFunction>>();
            public readonly List<KeyValuePair<string, LuaCSFunction>> setters = new List<KeyValuePair<string, LuaCSFunction>>();
            public readonly List<KeyValuePair<string, LuaCSFunction>> sgetters = new List<KeyValuePair<string, LuaCSFunction>>();
            public readonly List<KeyValuePair<string, LuaCSFunction>> ssetters = new List<KeyValuePair<string, LuaCSFunction>>();
        }

        static Registration current;

        #region state setup
        /// <summary>Creates the per-state tables: object cache, class records, builder, default metatable.</summary>
        internal static void init(LuaState state)
        {
            var l = state.L;
            var top = LuaDLL.lua_gettop(l);

            // handle -> userdata, with weak values so a userdata Lua no longer holds can go.
            LuaDLL.lua_newtable(l);
            LuaDLL.lua_newtable(l);
            LuaDLL.lua_pushstring(l, "v");
            LuaDLL.lua_setfield(l, -2, "__mode");
            LuaDLL.lua_setmetatable(l, -2);
            state.cacheRef = LuaDLL.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX);

            LuaDLL.lua_newtable(l);
            LuaDLL.lua_pushvalue(l, -1);
            state.classesRef = LuaDLL.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX);
            if (LuaDLL.luaL_loadbuffer(l, System.Text.Encoding.UTF8.GetBytes(ClassBuilder), System.Text.Encoding.UTF8.GetByteCount(ClassBuilder), "=SLua.LuaObject") != 0)
            {
                throw new InvalidOperationException(LuaDLL.lua_tostring(l, -1));
            }
            LuaDLL.lua_insert(l, -2);
            LuaDLL.lua_call(l, 1, 1);
            state.builderRef = LuaDLL.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX);

            newMetatable(state, l, "System.Object");
            state.defaultMetaRef = LuaDLL.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX);

            LuaDLL.lua_settop(l, top);
        }

        /// <summary>Pushes a new instance metatable with __gc and __tostring, known as one of ours.</summary>
        static void newMetatable(LuaState state, IntPtr l, string name)
        {
            LuaDLL.lua_newtable(l);
            LuaDLL.lua_pushstring(l, name);
            LuaDLL.lua_setfield(l, -2, "__name");
            LuaDLL.lua_pushcfunction(l, gcFunction);
            LuaDLL.lua_setfield(l, -2, "__gc");
            LuaDLL.lua_pushcfunction(l, toStringFunction);
            LuaDLL.lua_setfield(l, -2, "__tostring");
            state.instanceMetas.Add(LuaDLL.lua_topointer(l, -1));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int collectObject(IntPtr l)
        {
            var p = LuaDLL.lua_touserdata(l, 1);
            if (p != IntPtr.Zero)
            {
                var state = LuaState.get(l);
                if (state != null) { state.freeHandle(Marshal.ReadInt32(p)); }
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int objectToString(IntPtr l)
        {
            object o;
            string s = null;
            if (tryGetObject(l, 1, out o) && o != null)
            {
                try { s = o.ToString(); }
                catch (Exception) { s = o.GetType().FullName; }
            }
            LuaDLL.lua_pushstring(l, s ?? "null");
            return 1;
        }
        #endregion

        #region registration
        /// <summary>Pushes the table at a dotted global name (a.b.c), creating the missing levels.</summary>
        static void pushPathTable(IntPtr l, string name)
        {
            LuaDLL.lua_rawgeti(l, LuaIndexes.LUA_REGISTRYINDEX, LUA_RIDX_GLOBALS);
            foreach (var part in name.Split('.'))
            {
                LuaDLL.lua_pushstring(l, part);
                LuaDLL.lua_rawget(l, -2);
                if (!LuaDLL.lua_istable(l, -1))
                {
                    LuaDLL.lua_pop(l, 1);
                    LuaDLL.lua_newtable(l);
                    LuaDLL.lua_pushstring(l, part);
                    LuaDLL.lua_pushvalue(l, -2);
                    LuaDLL.lua_rawset(l, -4);
                }
                LuaDLL.lua_remove(l, -2);
            }
        }

        /// <summary>Starts the registration of a type whose Lua table is at name (dotted).</summary>
        public static void getTypeTable(IntPtr l, string name)
        {
            current = new Registration();
            current.name = name;
        }

        /// <summary>Pushes the enum table at name (dotted); addMember(l, value, name) fills it.</summary>
        public static void getEnumTable(IntPtr l, string name)
        {
            pushPathTable(l, name);
        }

        /// <summary>
        /// A method: its Lua name is the C# method's name; a name ending in _s is a static function
        /// (on the type table, without the suffix), any other an instance method.
        /// </summary>
        public static void addMember(IntPtr l, LuaCSFunction func)
        {
            var name = func.Method.Name;
            if (name.EndsWith("_s", StringComparison.Ordinal))
            {
                current.statics.Add(new KeyValuePair<string, LuaCSFunction>(name.Substring(0, name.Length - 2), func));
            }
            else
            {
                current.methods.Add(new KeyValuePair<string, LuaCSFunction>(name, func));
            }
        }

        /// <summary>A property: getter and/or setter, of instances or of the type.</summary>
        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            if (get != null) { (instance ? current.getters : current.sgetters).Add(new KeyValuePair<string, LuaCSFunction>(name, get)); }
            if (set != null) { (instance ? current.setters : current.ssetters).Add(new KeyValuePair<string, LuaCSFunction>(name, set)); }
        }

        /// <summary>An enum member on the enum table at the top of the stack.</summary>
        public static void addMember(IntPtr l, int v, string name)
        {
            LuaDLL.lua_pushinteger(l, v);
            LuaDLL.lua_setfield(l, -2, name);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        /// <summary>
        /// Ends the registration begun by getTypeTable: builds the instance metatable of self and
        /// the type table (statics, constructor con through __call, parent lookups).
        /// </summary>
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            var reg = current;
            current = null;
            var state = LuaState.get(l);
            var top = LuaDLL.lua_gettop(l);
            LuaDLL.lua_checkstack(l, 16);

            LuaDLL.lua_rawgeti(l, LuaIndexes.LUA_REGISTRYINDEX, state.builderRef);

            int metaRef;
            if (state.metaRefs.TryGetValue(self, out metaRef))
            {
                LuaDLL.lua_rawgeti(l, LuaIndexes.LUA_REGISTRYINDEX, metaRef);
            }
            else
            {
                newMetatable(state, l, reg.name);
                LuaDLL.lua_pushvalue(l, -1);
                state.metaRefs[self] = LuaDLL.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX);
            }
            // A type bound now may be nearer to a pushed type than the one found before.
            state.resolvedMeta.Clear();

            pushPathTable(l, reg.name);
            foreach (var f in reg.statics)
            {
                LuaDLL.lua_pushstring(l, f.Key);
                LuaDLL.lua_pushcfunction(l, f.Value);
                LuaDLL.lua_rawset(l, -3);
            }
            pushFunctionTable(l, reg.methods);
            pushFunctionTable(l, reg.getters);
            pushFunctionTable(l, reg.setters);
            pushFunctionTable(l, reg.sgetters);
            pushFunctionTable(l, reg.ssetters);
            if (con != null) { LuaDLL.lua_pushcfunction(l, con); } else { LuaDLL.lua_pushnil(l); }

            // The parent chain by full C# name, nearest first: the parent given, then its bases.
            LuaDLL.lua_newtable(l);
            var n = 0;
            for (var t = parent ?? self.BaseType; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                LuaDLL.lua_pushstring(l, t.FullName);
                LuaDLL.lua_rawseti(l, -2, ++n);
            }
            LuaDLL.lua_pushstring(l, reg.name);
            LuaDLL.lua_pushstring(l, self.FullName);
            LuaDLL.lua_call(l, 11, 0);
            LuaDLL.lua_settop(l, top);
        }

        static void pushFunctionTable(IntPtr l, List<KeyValuePair<string, LuaCSFunction>> functions)
        {
            LuaDLL.lua_createtable(l, 0, functions.Count);
            foreach (var f in functions)
            {
                LuaDLL.lua_pushstring(l, f.Key);
                LuaDLL.lua_pushcfunction(l, f.Value);
                LuaDLL.lua_rawset(l, -3);
            }
        }
        #endregion

        #region objects
        /// <summary>Pushes the instance metatable for type t: its own, or the nearest bound base's.</summary>
        static void pushMetatable(LuaState state, IntPtr l, Type t)
        {
            int r;
            if (!state.resolvedMeta.TryGetValue(t, out r))
            {
                r = state.defaultMetaRef;
                for (var b = t; b != null; b = b.BaseType)
                {
                    int found;
                    if (state.metaRefs.TryGetValue(b, out found)) { r = found; break; }
                }
                state.resolvedMeta[t] = r;
            }
            LuaDLL.lua_rawgeti(l, LuaIndexes.LUA_REGISTRYINDEX, r);
        }

        /// <summary>Pushes o as userdata: the userdata Lua already has for it, else a new one.</summary>
        static void pushObject(IntPtr l, object o)
        {
            var state = LuaState.get(l);
            int h;
            if (state.handles.TryGetValue(o, out h))
            {
                LuaDLL.lua_rawgeti(l, LuaIndexes.LUA_REGISTRYINDEX, state.cacheRef);
                LuaDLL.lua_rawgeti(l, -1, h);
                if (LuaDLL.lua_type(l, -1) == LuaTypes.LUA_TUSERDATA)
                {
                    LuaDLL.lua_remove(l, -2);
                    return;
                }
                LuaDLL.lua_pop(l, 2);
            }
            // A userdata gone from the cache may still wait for its __gc, which frees its own
            // handle only: the new userdata gets a new one.
            h = state.newHandle(o);
            var p = LuaDLL.lua_newuserdatauv(l, new UIntPtr(4), 0);
            Marshal.WriteInt32(p, h);
            pushMetatable(state, l, o.GetType());
            LuaDLL.lua_setmetatable(l, -2);
            LuaDLL.lua_rawgeti(l, LuaIndexes.LUA_REGISTRYINDEX, state.cacheRef);
            LuaDLL.lua_pushvalue(l, -2);
            LuaDLL.lua_rawseti(l, -2, h);
            LuaDLL.lua_pop(l, 1);
        }

        /// <summary>The C# object of the userdata at p, if it is one of ours.</summary>
        static bool tryGetObject(IntPtr l, int p, out object o)
        {
            o = null;
            if (LuaDLL.lua_type(l, p) != LuaTypes.LUA_TUSERDATA) { return false; }
            if (LuaDLL.lua_getmetatable(l, p) == 0) { return false; }
            var state = LuaState.get(l);
            var meta = LuaDLL.lua_topointer(l, -1);
            LuaDLL.lua_pop(l, 1);
            if (!state.instanceMetas.Contains(meta)) { return false; }
            var h = Marshal.ReadInt32(LuaDLL.lua_touserdata(l, p));
            return state.objects.TryGetValue(h, out o);
        }

        static string typeName(IntPtr l, int p)
        {
            object o;
            if (tryGetObject(l, p, out o)) { return o == null ? "null" : o.GetType().FullName; }
            switch (LuaDLL.lua_type(l, p))
            {
                case LuaTypes.LUA_TNONE: return "no value";
                case LuaTypes.LUA_TNIL: return "nil";
                case LuaTypes.LUA_TBOOLEAN: return "boolean";
                case LuaTypes.LUA_TLIGHTUSERDATA: return "light userdata";
                case LuaTypes.LUA_TNUMBER: return "number";
                case LuaTypes.LUA_TSTRING: return "string";
                case LuaTypes.LUA_TTABLE: return "table";
                case LuaTypes.LUA_TFUNCTION: return "function";
                case LuaTypes.LUA_TTHREAD: return "thread";
                default: return "userdata";
            }
        }

        /// <summary>Raises the Lua error for argument p not being what was expected.</summary>
        static void argError(IntPtr l, int p, string expected)
        {
            LuaDLL.luaL_error(l, string.Format("bad argument #{0} ({1} expected, got {2})", p, expected, typeName(l, p)));
        }
        #endregion

        #region checks
        /// <summary>The C# object the method or property was called on (argument 1).</summary>
        public static object checkSelf(IntPtr l)
        {
            // A string is a Lua string, not a userdata.
            if (LuaDLL.lua_type(l, 1) == LuaTypes.LUA_TSTRING) { return LuaDLL.lua_tostring(l, 1); }
            object o;
            if (!tryGetObject(l, 1, out o) || o == null)
            {
                LuaDLL.luaL_error(l, string.Format("bad self ({0}); call the method with ':'", typeName(l, 1)));
            }
            return o;
        }

        public static T checkSelf<T>(IntPtr l)
        {
            var o = checkSelf(l);
            if (!(o is T)) { argError(l, 1, typeof(T).FullName); }
            return (T)o;
        }

        static double checkNumber(IntPtr l, int p)
        {
            if (!LuaDLL.lua_isnumber(l, p)) { argError(l, p, "number"); }
            return LuaDLL.lua_tonumber(l, p);
        }

        static long checkInteger(IntPtr l, int p)
        {
            if (!LuaDLL.lua_isnumber(l, p)) { argError(l, p, "number"); }
            return LuaDLL.lua_tolong(l, p);
        }

        public static bool checkType(IntPtr l, int p, out int v) { v = (int)checkInteger(l, p); return true; }
        public static bool checkType(IntPtr l, int p, out uint v) { v = (uint)checkInteger(l, p); return true; }
        public static bool checkType(IntPtr l, int p, out short v) { v = (short)checkInteger(l, p); return true; }
        public static bool checkType(IntPtr l, int p, out ushort v) { v = (ushort)checkInteger(l, p); return true; }
        public static bool checkType(IntPtr l, int p, out byte v) { v = (byte)checkInteger(l, p); return true; }
        public static bool checkType(IntPtr l, int p, out long v) { v = checkInteger(l, p); return true; }
        public static bool checkType(IntPtr l, int p, out float v) { v = (float)checkNumber(l, p); return true; }
        public static bool checkType(IntPtr l, int p, out double v) { v = checkNumber(l, p); return true; }

        /// <summary>A boolean; nil (or no value) reads as false.</summary>
        public static bool checkType(IntPtr l, int p, out bool v)
        {
            var t = LuaDLL.lua_type(l, p);
            if (t != LuaTypes.LUA_TBOOLEAN && t != LuaTypes.LUA_TNIL && t != LuaTypes.LUA_TNONE) { argError(l, p, "boolean"); }
            v = LuaDLL.lua_toboolean(l, p);
            return true;
        }

        /// <summary>A string (numbers as their text); nil reads as null.</summary>
        public static bool checkType(IntPtr l, int p, out string v)
        {
            if (LuaDLL.lua_isnoneornil(l, p)) { v = null; return true; }
            if (!LuaDLL.lua_isstring(l, p)) { argError(l, p, "string"); }
            v = LuaDLL.lua_tostring(l, p);
            return true;
        }

        /// <summary>A char: a number (its code) or the first character of a string.</summary>
        public static bool checkType(IntPtr l, int p, out char v)
        {
            if (LuaDLL.lua_type(l, p) == LuaTypes.LUA_TSTRING)
            {
                var s = LuaDLL.lua_tostring(l, p);
                v = s.Length > 0 ? s[0] : '\0';
                return true;
            }
            v = (char)checkInteger(l, p);
            return true;
        }

        static float field(IntPtr l, int p, string name, int index)
        {
            LuaDLL.lua_getfield(l, p, name);
            if (LuaDLL.lua_isnil(l, -1))
            {
                LuaDLL.lua_pop(l, 1);
                LuaDLL.lua_rawgeti(l, p, index);
            }
            var v = LuaDLL.lua_isnumber(l, -1) ? (float)LuaDLL.lua_tonumber(l, -1) : 0f;
            LuaDLL.lua_pop(l, 1);
            return v;
        }

        /// <summary>Reads a struct kept in a table (by field names, else by position) or boxed in a userdata.</summary>
        static bool checkStruct<T>(IntPtr l, int p, string[] names, Func<float[], T> make, out T v) where T : struct
        {
            p = LuaDLL.lua_absindex(l, p);
            if (LuaDLL.lua_istable(l, p))
            {
                var f = new float[names.Length];
                for (int i = 0; i < names.Length; ++i) { f[i] = field(l, p, names[i], i + 1); }
                v = make(f);
                return true;
            }
            object o;
            if (tryGetObject(l, p, out o) && o is T)
            {
                v = (T)o;
                return true;
            }
            argError(l, p, typeof(T).Name);
            v = default(T);
            return false;
        }

        static readonly string[] xy = { "x", "y" };
        static readonly string[] xyz = { "x", "y", "z" };
        static readonly string[] xyzw = { "x", "y", "z", "w" };
        static readonly string[] rgba = { "r", "g", "b", "a" };

        public static bool checkType(IntPtr l, int p, out Vector2 v) { return checkStruct(l, p, xy, f => new Vector2(f[0], f[1]), out v); }
        public static bool checkType(IntPtr l, int p, out Vector3 v) { return checkStruct(l, p, xyz, f => new Vector3(f[0], f[1], f[2]), out v); }
        public static bool checkType(IntPtr l, int p, out Vector4 v) { return checkStruct(l, p, xyzw, f => new Vector4(f[0], f[1], f[2], f[3]), out v); }
        public static bool checkType(IntPtr l, int p, out Quaternion v) { return checkStruct(l, p, xyzw, f => new Quaternion(f[0], f[1], f[2], f[3]), out v); }
        public static bool checkType(IntPtr l, int p, out Color v) { return checkStruct(l, p, rgba, f => new Color(f[0], f[1], f[2], f[3]), out v); }

        /// <summary>The LuaDelegate of the Lua function at p: one per function.</summary>
        public static bool checkType(IntPtr l, int p, out LuaDelegate f)
        {
            if (LuaDLL.lua_type(l, p) != LuaTypes.LUA_TFUNCTION) { argError(l, p, "function"); }
            var state = LuaState.get(l);
            var key = LuaDLL.lua_topointer(l, p);
            if (!state.delegates.TryGetValue(key, out f))
            {
                LuaDLL.lua_pushvalue(l, p);
                f = new LuaDelegate(l, LuaDLL.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX));
                state.delegates[key] = f;
            }
            return true;
        }

        /// <summary>
        /// A reference type: nil reads as null, a bound object must be a T; object takes any Lua
        /// value, byte[] also a string.
        /// </summary>
        public static bool checkType<T>(IntPtr l, int p, out T v) where T : class
        {
            if (LuaDLL.lua_isnoneornil(l, p)) { v = null; return true; }
            object o;
            if (tryGetObject(l, p, out o))
            {
                v = o as T;
                if (v == null) { argError(l, p, typeof(T).FullName); }
                return true;
            }
            if (typeof(T) == typeof(byte[]) && LuaDLL.lua_type(l, p) == LuaTypes.LUA_TSTRING)
            {
                v = (T)(object)LuaDLL.lua_tobytes(l, p);
                return true;
            }
            if (typeof(T).IsArray && LuaDLL.lua_istable(l, p))
            {
                v = (T)(object)checkArray(l, p, typeof(T).GetElementType());
                return true;
            }
            v = checkVar(l, p) as T;
            if (v == null) { argError(l, p, typeof(T).FullName); }
            return true;
        }

        /// <summary>An array of t from the sequence 1..#table of the Lua table at p.</summary>
        static Array checkArray(IntPtr l, int p, Type t)
        {
            p = LuaDLL.lua_absindex(l, p);
            var n = (int)LuaDLL.lua_rawlen(l, p).ToUInt32();
            var a = Array.CreateInstance(t, n);
            for (int i = 0; i < n; ++i)
            {
                LuaDLL.lua_rawgeti(l, p, i + 1);
                a.SetValue(checkValue(l, LuaDLL.lua_gettop(l), t), i);
                LuaDLL.lua_pop(l, 1);
            }
            return a;
        }

        /// <summary>The value at p as a t, by the checkType rules of that type.</summary>
        public static object checkValue(IntPtr l, int p, Type t)
        {
            if (t.IsEnum) { return Enum.ToObject(t, checkInteger(l, p)); }
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Boolean: { bool v; checkType(l, p, out v); return v; }
                case TypeCode.Char: { char v; checkType(l, p, out v); return v; }
                case TypeCode.String: { string v; checkType(l, p, out v); return v; }
                case TypeCode.SByte: return (sbyte)checkInteger(l, p);
                case TypeCode.Byte: return (byte)checkInteger(l, p);
                case TypeCode.Int16: return (short)checkInteger(l, p);
                case TypeCode.UInt16: return (ushort)checkInteger(l, p);
                case TypeCode.Int32: return (int)checkInteger(l, p);
                case TypeCode.UInt32: return (uint)checkInteger(l, p);
                case TypeCode.Int64: return checkInteger(l, p);
                case TypeCode.UInt64: return (ulong)checkInteger(l, p);
                case TypeCode.Single: return (float)checkNumber(l, p);
                case TypeCode.Double: return checkNumber(l, p);
            }
            if (LuaDLL.lua_isnoneornil(l, p) && !t.IsValueType) { return null; }
            if (t.IsArray && LuaDLL.lua_istable(l, p)) { return checkArray(l, p, t.GetElementType()); }
            var o = checkVar(l, p);
            if (o == null || !t.IsInstanceOfType(o)) { argError(l, p, t.FullName); }
            return o;
        }

        /// <summary>A struct boxed in a userdata (vectors and colours also from their tables).</summary>
        public static bool checkValueType<T>(IntPtr l, int p, out T v) where T : struct
        {
            object o;
            if (tryGetObject(l, p, out o) && o is T)
            {
                v = (T)o;
                return true;
            }
            if (LuaDLL.lua_istable(l, p))
            {
                object read = null;
                if (typeof(T) == typeof(Vector2)) { Vector2 x; checkType(l, p, out x); read = x; }
                else if (typeof(T) == typeof(Vector3)) { Vector3 x; checkType(l, p, out x); read = x; }
                else if (typeof(T) == typeof(Vector4)) { Vector4 x; checkType(l, p, out x); read = x; }
                else if (typeof(T) == typeof(Quaternion)) { Quaternion x; checkType(l, p, out x); read = x; }
                else if (typeof(T) == typeof(Color)) { Color x; checkType(l, p, out x); read = x; }
                if (read != null) { v = (T)read; return true; }
            }
            argError(l, p, typeof(T).FullName);
            v = default(T);
            return false;
        }

        /// <summary>An enum value from its number (or a boxed enum).</summary>
        public static bool checkEnum<T>(IntPtr l, int p, out T v) where T : struct
        {
            object o;
            if (tryGetObject(l, p, out o) && o is T)
            {
                v = (T)o;
                return true;
            }
            v = (T)Enum.ToObject(typeof(T), checkInteger(l, p));
            return true;
        }

        /// <summary>The values from p to the top, as C# values.</summary>
        public static bool checkParams(IntPtr l, int p, out object[] pars)
        {
            var top = LuaDLL.lua_gettop(l);
            pars = new object[Math.Max(0, top - p + 1)];
            for (int i = p; i <= top; ++i) { pars[i - p] = checkVar(l, i); }
            return true;
        }

        /// <summary>
        /// The values from p to the top as a T[]; a single table there is the array itself.
        /// </summary>
        public static bool checkParams<T>(IntPtr l, int p, out T[] pars)
        {
            var top = LuaDLL.lua_gettop(l);
            if (top == p && LuaDLL.lua_istable(l, p))
            {
                pars = (T[])checkArray(l, p, typeof(T));
                return true;
            }
            pars = new T[Math.Max(0, top - p + 1)];
            for (int i = p; i <= top; ++i) { pars[i - p] = (T)checkValue(l, i, typeof(T)); }
            return true;
        }

        /// <summary>
        /// Any Lua value as a C# value: nil null, boolean bool, integer long, float double, string
        /// string, a bound object itself, a table a LuaTable, a function a LuaFunction.
        /// </summary>
        internal static object checkVar(IntPtr l, int p)
        {
            switch (LuaDLL.lua_type(l, p))
            {
                case LuaTypes.LUA_TBOOLEAN:
                    return LuaDLL.lua_toboolean(l, p);
                case LuaTypes.LUA_TNUMBER:
                    if (LuaDLL.lua_isinteger(l, p)) { return LuaDLL.lua_tolong(l, p); }
                    return LuaDLL.lua_tonumber(l, p);
                case LuaTypes.LUA_TSTRING:
                    return LuaDLL.lua_tostring(l, p);
                case LuaTypes.LUA_TUSERDATA:
                    object o;
                    return tryGetObject(l, p, out o) ? o : null;
                case LuaTypes.LUA_TTABLE:
                    LuaDLL.lua_pushvalue(l, p);
                    return new LuaTable(l, LuaDLL.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX));
                case LuaTypes.LUA_TFUNCTION:
                    LuaDLL.lua_pushvalue(l, p);
                    return new LuaFunction(l, LuaDLL.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Whether the values from 'from' on fit types, one each (total is the stack top): numbers
        /// for numeric types and enums, strings for string (or nil), tables for vectors, colours
        /// and arrays, functions for delegates, bound objects of the type (or nil) for classes.
        /// A LuaOut place takes anything.
        /// </summary>
        public static bool matchType(IntPtr l, int total, int from, params Type[] t)
        {
            if (total - from + 1 != t.Length) { return false; }
            for (int i = 0; i < t.Length; ++i)
            {
                if (!matchType(l, from + i, t[i])) { return false; }
            }
            return true;
        }

        static bool matchType(IntPtr l, int p, Type t)
        {
            if (t == typeof(LuaOut) || t == typeof(object)) { return true; }
            switch (LuaDLL.lua_type(l, p))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case LuaTypes.LUA_TNUMBER:
                    return t.IsPrimitive && t != typeof(bool) || t.IsEnum;
                case LuaTypes.LUA_TSTRING:
                    return t == typeof(string) || t == typeof(byte[]) || t == typeof(char);
                case LuaTypes.LUA_TBOOLEAN:
                    return t == typeof(bool);
                case LuaTypes.LUA_TTABLE:
                    return t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Quaternion)
                        || t == typeof(Color) || t == typeof(LuaTable) || t.IsArray;
                case LuaTypes.LUA_TFUNCTION:
                    return typeof(Delegate).IsAssignableFrom(t) || t == typeof(LuaFunction) || t == typeof(LuaDelegate);
                case LuaTypes.LUA_TUSERDATA:
                    object o;
                    return tryGetObject(l, p, out o) && t.IsInstanceOfType(o);
                default:
                    return false;
            }
        }
        #endregion

        #region pushes
        public static void pushValue(IntPtr l, int v) { LuaDLL.lua_pushinteger(l, v); }
        public static void pushValue(IntPtr l, uint v) { LuaDLL.lua_pushinteger(l, v); }
        public static void pushValue(IntPtr l, short v) { LuaDLL.lua_pushinteger(l, v); }
        public static void pushValue(IntPtr l, ushort v) { LuaDLL.lua_pushinteger(l, v); }
        public static void pushValue(IntPtr l, byte v) { LuaDLL.lua_pushinteger(l, v); }
        public static void pushValue(IntPtr l, sbyte v) { LuaDLL.lua_pushinteger(l, v); }
        public static void pushValue(IntPtr l, long v) { LuaDLL.lua_pushinteger(l, v); }
        public static void pushValue(IntPtr l, ulong v) { LuaDLL.lua_pushinteger(l, (long)v); }
        public static void pushValue(IntPtr l, float v) { LuaDLL.lua_pushnumber(l, v); }
        public static void pushValue(IntPtr l, double v) { LuaDLL.lua_pushnumber(l, v); }
        public static void pushValue(IntPtr l, bool v) { LuaDLL.lua_pushboolean(l, v); }
        public static void pushValue(IntPtr l, string v) { LuaDLL.lua_pushstring(l, v); }

        static void pushFields(IntPtr l, string[] names, params float[] values)
        {
            LuaDLL.lua_createtable(l, 0, names.Length);
            for (int i = 0; i < names.Length; ++i)
            {
                LuaDLL.lua_pushnumber(l, values[i]);
                LuaDLL.lua_setfield(l, -2, names[i]);
            }
        }

        public static void pushValue(IntPtr l, Vector2 v) { pushFields(l, xy, v.x, v.y); }
        public static void pushValue(IntPtr l, Vector3 v) { pushFields(l, xyz, v.x, v.y, v.z); }
        public static void pushValue(IntPtr l, Vector4 v) { pushFields(l, xyzw, v.x, v.y, v.z, v.w); }
        public static void pushValue(IntPtr l, Quaternion v) { pushFields(l, xyzw, v.x, v.y, v.z, v.w); }
        public static void pushValue(IntPtr l, Color v) { pushFields(l, rgba, v.r, v.g, v.b, v.a); }

        /// <summary>Any C# value, by its run-time type (see pushVar).</summary>
        public static void pushValue(IntPtr l, object o)
        {
            pushVar(l, o);
        }

        /// <summary>
        /// An engine object (without this overload, its conversion to bool would be picked): nil
        /// when it is null or destroyed, else its userdata.
        /// </summary>
        public static void pushValue(IntPtr l, UnityEngine.Object o)
        {
            if (o == null) { LuaDLL.lua_pushnil(l); return; }
            pushObject(l, o);
        }

        /// <summary>
        /// null nil; numbers, bools and strings as themselves; enums as numbers; vectors and colours
        /// as tables; byte[] as a string; a LuaVar as its value; any other object as its userdata.
        /// </summary>
        internal static void pushVar(IntPtr l, object o)
        {
            if (o == null) { LuaDLL.lua_pushnil(l); return; }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean: LuaDLL.lua_pushboolean(l, (bool)o); return;
                case TypeCode.String: LuaDLL.lua_pushstring(l, (string)o); return;
                case TypeCode.Single: LuaDLL.lua_pushnumber(l, (float)o); return;
                case TypeCode.Double: LuaDLL.lua_pushnumber(l, (double)o); return;
                case TypeCode.Decimal: LuaDLL.lua_pushnumber(l, (double)(decimal)o); return;
                case TypeCode.UInt64: LuaDLL.lua_pushinteger(l, (long)Convert.ToUInt64(o)); return;
                case TypeCode.Char: LuaDLL.lua_pushinteger(l, (char)o); return;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                    // Enums land here too, by their underlying type.
                    LuaDLL.lua_pushinteger(l, Convert.ToInt64(o));
                    return;
            }
            if (o is Vector2) { pushValue(l, (Vector2)o); return; }
            if (o is Vector3) { pushValue(l, (Vector3)o); return; }
            if (o is Vector4) { pushValue(l, (Vector4)o); return; }
            if (o is Quaternion) { pushValue(l, (Quaternion)o); return; }
            if (o is Color) { pushValue(l, (Color)o); return; }
            var bytes = o as byte[];
            if (bytes != null) { LuaDLL.lua_pushbytes(l, bytes); return; }
            var var = o as LuaVar;
            if (var != null) { var.push(l); return; }
            var f = o as LuaCSFunction;
            if (f != null) { LuaDLL.lua_pushcfunction(l, f); return; }
            pushObject(l, o);
        }

        public static void pushEnum(IntPtr l, int e)
        {
            LuaDLL.lua_pushinteger(l, e);
        }

        /// <summary>Pushes LuaState.errorFunc and gives its index, for a following lua_pcall.</summary>
        public static int pushTry(IntPtr l)
        {
            LuaDLL.lua_pushcfunction(l, LuaState.errorFunc);
            return LuaDLL.lua_gettop(l);
        }
        #endregion
    }
}
