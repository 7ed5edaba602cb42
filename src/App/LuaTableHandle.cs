/*
 * Wraps a single SLua Lua state so C# can load Lua script modules from resource bundles, build
 * per-module table instances held through registry references, read numbers, strings and lists
 * from them by dotted path, and call their functions. Static entry points push SLua's error
 * handler, run a C callback with lua_pcall and restore the stack top afterwards. The callbacks do
 * the stack work and raise Lua errors on bad state. StartLuaServer must run first: the other
 * static entries return early while state is null, and the instance methods use state without a
 * check.
 */
namespace App
{
    /// <summary>
    /// The SLua export attribute lets handle objects pass into Lua as userdata; GetProxyTarget
    /// turns such a userdata back into the table it references.
    /// </summary>
    [SLua.CustomLuaClass]
    public class LuaTableHandle
    {
        #region priavte
        /// <summary>
        /// Equals luaL_ref's "no reference" result. GetExistingHandle returns it as the auxiliary
        /// reference for a handle that owns only a registry reference, and luaL_unref ignores it
        /// because it is negative.
        /// </summary>
        private const int NoAuxRef = -2;
        /// <summary>
        /// Equals luaL_ref's result for a nil value; the loaders never build a handle that holds
        /// it.
        /// </summary>
        private const int NilRef = -1;
        private const string GTableKey = "__internal_gtable__";
        private const string FunctionKey = "__internal_function__";
        private const string DefaultProxyKey = "__internal_default_proxy__";
        private const string NeverReloadKey = "__internal_never_reload__";
        private const string BaseModuleKey = "__internal_base_module__";
        private const string BaseTableKey = "__internal_base_table__";
        private const string DerivedTableKey = "__internal_derived_table__";
        private const string ProxyTargetKey = "__internal_proxy_target__";
        private const string ProxyMetatableKey = "__internal_proxy_metatable__";
        private const string ProxyFunctionKey = "__internal_proxy_function__";
        /// <summary>
        /// Lua source returning a metatable whose __index and __newindex forward every read and
        /// write on a table to the table stored in that table's __internal_proxy_target__ field.
        /// </summary>
        private const string ProxyMetatableScript = "\r\n    local prxoy_mt = {}\r\n    prxoy_mt.__index = function(t, k)\r\n        return t.__internal_proxy_target__[k]\r\n    end\r\n    prxoy_mt.__newindex = function(t, k, v)\r\n        t.__internal_proxy_target__[k] = v\r\n    end\r\n    return prxoy_mt";
        /// <summary>
        /// Lua chunk taking (t, p, pmt) that raises an error unless all three are tables. It stores
        /// t as p's proxy target, gives p the metatable pmt and returns p, so p forwards to t when
        /// pmt comes from ProxyMetatableScript.
        /// </summary>
        private const string ProxySetupScript = "\r\n    local t, p, pmt = ...\r\n    if type(p) ~= 'table' or type(t) ~= 'table' or type(pmt) ~= 'table' then\r\n        error('p and t must be table')\r\n    end\r\n    p.__internal_proxy_target__ = t\r\n    setmetatable(p, pmt)\r\n    return p";

        /// <summary>
        /// Module name passed to the callbacks that look up and release this handle's references;
        /// also used in the CallFunction error log.
        /// </summary>
        private readonly string moduleName;
        /// <summary>
        /// Registry reference to the instance table; every reader and GetProxyTarget push it with
        /// lua_rawgeti.
        /// </summary>
        private readonly int tableRef;
        /// <summary>
        /// For a handle from CreateHandle, an integer key in the module's own table that holds the
        /// same instance; for a handle from GetExistingHandle, NoAuxRef.
        /// </summary>
        private readonly int auxRef;
        #endregion

        #region private static
        /// <summary>
        /// Created once by StartLuaServer and shared by all handles; state stays null until then.
        /// </summary>
        static SLua.LuaSvr server;
        static SLua.LuaState state;
        /// <summary>
        /// Real time of the last accepted ThrottledGcStep call; starts at zero.
        /// </summary>
        static float lastGcStepTime;
        #endregion

        #region private 
        /// <summary>
        /// Only the two loaders call this, after checking the returned references, so tableRef is
        /// never NilRef or NoAuxRef.
        /// </summary>
        private LuaTableHandle(string name, int tableReference, int auxReference)
        {
            moduleName = name;
            tableRef = tableReference;
            auxRef = auxReference;
        }

        /// <summary>
        /// The callback delegates are held in static fields so the garbage collector cannot reclaim
        /// them while native Lua code holds their function pointers. The MonoPInvokeCallback
        /// attribute on each target lets it be marshaled on ahead-of-time compiled platforms.
        /// </summary>
        private static LuaInterface.LuaCSFunction logGcCountFunction = new LuaInterface.LuaCSFunction(LogGcCount);
        private static LuaInterface.LuaCSFunction collectGarbageFunction = new LuaInterface.LuaCSFunction(CollectGarbage);
        private static LuaInterface.LuaCSFunction gcStepFunction = new LuaInterface.LuaCSFunction(GcStep);
        private static LuaInterface.LuaCSFunction bootstrapFunction = new LuaInterface.LuaCSFunction(Bootstrap);
        private static LuaInterface.LuaCSFunction requireFunction = new LuaInterface.LuaCSFunction(Require);
        private static LuaInterface.LuaCSFunction attachDerivedFunction = new LuaInterface.LuaCSFunction(AttachDerivedTable);
        private static LuaInterface.LuaCSFunction reloadFunction = new LuaInterface.LuaCSFunction(Reload);
        private static LuaInterface.LuaCSFunction loadBaseModuleFunction = new LuaInterface.LuaCSFunction(LoadBaseModule);
        private static LuaInterface.LuaCSFunction createHandleFunction = new LuaInterface.LuaCSFunction(CreateHandle);
        private static LuaInterface.LuaCSFunction releaseRefsFunction = new LuaInterface.LuaCSFunction(ReleaseRefs);
        private static LuaInterface.LuaCSFunction getExistingHandleFunction = new LuaInterface.LuaCSFunction(GetExistingHandle);
        private static LuaInterface.LuaCSFunction releaseRefsNoResultFunction = new LuaInterface.LuaCSFunction(ReleaseRefsNoResult);
        private static LuaInterface.LuaCSFunction proxyTargetFunction = new LuaInterface.LuaCSFunction(GetProxyTarget);
        #endregion

        #region I
        internal int GetTableRef() { return tableRef; }

        /// <summary>
        /// Looks up functionName on the instance table and calls it with args only; the table is
        /// not pushed as a first argument. A missing table is logged as an error, while a missing
        /// or non-function member is skipped silently with the stack restored.
        /// </summary>
        internal void CallFunction(string functionName, params object[] args)
        {
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);

            LuaInterface.LuaDLL.lua_rawgeti(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, tableRef);

            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                UnityEngine.Debug.LogErrorFormat(Localization.StringTable.hvw(), moduleName, functionName);
                LuaInterface.LuaDLL.lua_settop(L, top);
                return;
            }

            // 获取成员函数
            LuaInterface.LuaDLL.lua_getfield(L, -1, functionName);
            // luaL_ref below pops the function into the registry, which leaves the table on top to
            // be popped. The stack is therefore back at its entry height before the call runs.
            if (false == LuaInterface.LuaDLL.lua_isfunction(L, -1))
            {
                LuaInterface.LuaDLL.lua_settop(L, top);
                return;
            }

            // 函数签名
            var functionRef = LuaInterface.LuaDLL.luaL_ref(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX);

            // 弹出成员表
            LuaInterface.LuaDLL.lua_pop(L, 1);

            // 创建成员函数调用
            var f = new SLua.LuaFunction(L, functionRef);

            // 调用成员函数
            f.call(args);

            // 释放函数签名
            f.Dispose(); 
        }

        /// <summary>
        /// Walks a dotted path from the instance table with one lua_getfield per segment, leaving
        /// each intermediate value on the stack until lua_settop. For "a.b" the stack gains t, t.a
        /// and t.a.b; if t.a is nil the loop stops and the nil fails the number test.
        /// </summary>
        internal bool TryGetInt(string path, ref int value, int defaultValue = 0)
        {
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            bool found = false;

            LuaInterface.LuaDLL.lua_rawgeti(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, tableRef);

            if (true == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                var names = path.Split('.');
                for (int i = 0; i < names.Length; ++i)
                {
                    LuaInterface.LuaDLL.lua_getfield(L, -1, names[i]);
                    if (true == LuaInterface.LuaDLL.lua_isnil(L, -1)) { break; }
                }

                // lua_isnumber also accepts numeric strings, so a Lua value "42" yields 42.
                if (true == LuaInterface.LuaDLL.lua_isnumber(L, -1))
                {
                    value = LuaInterface.LuaDLL.lua_tointeger(L, -1);
                    LuaInterface.LuaDLL.lua_settop(L, top);
                    found = true;
                }
            }

            if (found)
            {
                return true; 
            }
            // Reached when the instance table is gone, a segment is nil or the final value is not
            // numeric; the caller's value is overwritten with defaultValue, not left unchanged.
            value = defaultValue;
            LuaInterface.LuaDLL.lua_settop(L, top);
            return false;
        }

        /// <summary>
        /// Same path walk as TryGetInt, but reads with lua_tonumber and narrows to float, so Lua
        /// numbers beyond float precision are rounded.
        /// </summary>
        internal bool TryGetFloat(string path, ref float value, float defaultValue = 0.0f)
        {
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            bool found = false;

            LuaInterface.LuaDLL.lua_rawgeti(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, tableRef);

            if (true == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                var names = path.Split('.');
                for (int i = 0; i < names.Length; ++i)
                {
                    LuaInterface.LuaDLL.lua_getfield(L, -1, names[i]);
                    if (true == LuaInterface.LuaDLL.lua_isnil(L, -1)) { break; }
                }

                if (true == LuaInterface.LuaDLL.lua_isnumber(L, -1))
                {
                    value = (float)LuaInterface.LuaDLL.lua_tonumber(L, -1);
                    LuaInterface.LuaDLL.lua_settop(L, top);
                    found = true;
                }
            }

            if (found)
            {
                return true;
            }
            value = defaultValue;
            LuaInterface.LuaDLL.lua_settop(L, top);
            return false;
        }

        /// <summary>
        /// Same path walk. lua_isstring is also true for numbers, so a numeric value is returned in
        /// its string form rather than treated as missing.
        /// </summary>
        internal bool TryGetString(string path, ref string value, string defaultValue = "")
        {
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            bool found = false;

            LuaInterface.LuaDLL.lua_rawgeti(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, tableRef);
            if (true == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                var names = path.Split('.');
                for (int i = 0; i < names.Length; ++i)
                {
                    LuaInterface.LuaDLL.lua_getfield(L, -1, names[i]);
                    if (true == LuaInterface.LuaDLL.lua_isnil(L, -1)) { break; }
                }

                if (true == LuaInterface.LuaDLL.lua_isstring(L, -1))
                {
                    value = LuaInterface.LuaDLL.lua_tostring(L, -1);
                    LuaInterface.LuaDLL.lua_settop(L, top);
                    found = true;
                }
            }

            if (found)
            {
                return true;
            }
            value = defaultValue;
            LuaInterface.LuaDLL.lua_settop(L, top);
            return false;
        }

        /// <summary>
        /// Fills values with the numeric entries of the table at the end of the path, converted
        /// with lua_tointeger; other entries are skipped. Entries arrive in lua_next order, which
        /// is not array order. values is cleared only once a table is found, so on false the
        /// collection keeps its earlier contents.
        /// </summary>
        internal bool TryGetFloatList(string path, System.Collections.Generic.ICollection<int> values)
        {
            var L = state.L;
            bool found = false;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_rawgeti(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, tableRef);

            if (true == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                var names = path.Split('.');
                for (int i = 0; i < names.Length; ++i)
                {
                    LuaInterface.LuaDLL.lua_getfield(L, -1, names[i]);
                    if (true == LuaInterface.LuaDLL.lua_isnil(L, -1)) { break; }
                }

                if (true == LuaInterface.LuaDLL.lua_istable(L, -1))
                {
                    values.Clear();
                    // The nil key starts the traversal. With it pushed, the table sits at -2,
                    // where lua_next reads it, and each step pushes a key and a value.
                    LuaInterface.LuaDLL.lua_pushnil(L);
                    while (0 != LuaInterface.LuaDLL.lua_next(L, -2))
                    {
                        // The value is tested and converted through a copy. Popping the copy and
                        // the value leaves only the key, which lua_next needs to find the next
                        // entry.
                        LuaInterface.LuaDLL.lua_pushvalue(L, -1);
                        if (LuaInterface.LuaDLL.lua_isnumber(L, -1)) { values.Add(LuaInterface.LuaDLL.lua_tointeger(L, -1)); }
                        LuaInterface.LuaDLL.lua_pop(L, 2);
                    }
                    LuaInterface.LuaDLL.lua_settop(L, top);

                    found = true;
                }
            }

            if (found)
            {
                return true;
            }

            LuaInterface.LuaDLL.lua_settop(L, top);
            return false;
        }

        /// <summary>
        /// Float variant of the list reader: entries that pass lua_isnumber are narrowed from
        /// lua_tonumber to float. Clearing, order and skipping work as in the integer overload.
        /// </summary>
        internal bool TryGetFloatList(string path, System.Collections.Generic.ICollection<float> values)
        {
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            bool found = false;

            LuaInterface.LuaDLL.lua_rawgeti(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, tableRef);

            if (true == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                var names = path.Split('.');
                for (int i = 0; i < names.Length; ++i)
                {
                    LuaInterface.LuaDLL.lua_getfield(L, -1, names[i]);
                    if (true == LuaInterface.LuaDLL.lua_isnil(L, -1)) { break; }
                }

                if (true == LuaInterface.LuaDLL.lua_istable(L, -1))
                {
                    values.Clear();
                    LuaInterface.LuaDLL.lua_pushnil(L);
                    while (0 != LuaInterface.LuaDLL.lua_next(L, -2))
                    {
                        LuaInterface.LuaDLL.lua_pushvalue(L, -1);
                        if (LuaInterface.LuaDLL.lua_isnumber(L, -1)) { values.Add((float)LuaInterface.LuaDLL.lua_tonumber(L, -1)); }
                        LuaInterface.LuaDLL.lua_pop(L, 2);
                    }
                    LuaInterface.LuaDLL.lua_settop(L, top);

                    found = true;
                }
            }

            if (found)
            {
                return true;
            }

            LuaInterface.LuaDLL.lua_settop(L, top);
            return false;
        }

        /// <summary>
        /// String variant of the list reader. lua_isstring accepts numbers, so numeric entries are
        /// added in their string form.
        /// </summary>
        internal bool TryGetFloatList(string path, System.Collections.Generic.ICollection<string> values)
        {
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            bool found = false;

            LuaInterface.LuaDLL.lua_rawgeti(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, tableRef);

            if (true == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                var names = path.Split('.');
                for (int i = 0; i < names.Length; ++i)
                {
                    LuaInterface.LuaDLL.lua_getfield(L, -1, names[i]);
                    if (true == LuaInterface.LuaDLL.lua_isnil(L, -1)) { break; }
                }

                if (true == LuaInterface.LuaDLL.lua_istable(L, -1))
                {
                    values.Clear();
                    LuaInterface.LuaDLL.lua_pushnil(L);
                    while (0 != LuaInterface.LuaDLL.lua_next(L, -2))
                    {
                        LuaInterface.LuaDLL.lua_pushvalue(L, -1);
                        if (LuaInterface.LuaDLL.lua_isstring(L, -1)) { values.Add(LuaInterface.LuaDLL.lua_tostring(L, -1)); }
                        LuaInterface.LuaDLL.lua_pop(L, 2);
                    }
                    LuaInterface.LuaDLL.lua_settop(L, top);

                    found = true;
                }
            }

            if (found)
            {
                return true;
            }

            LuaInterface.LuaDLL.lua_settop(L, top);
            return false;
        }
        
        /// <summary>
        /// Runs LogGcCount through lua_pcall with SLua's handler at a recorded index, so a Lua
        /// error goes to the handler instead of unwinding into C#. The pop and settop then drop the
        /// handler and any error message. The other static entries use the same pattern.
        /// </summary>
        internal static void LogMemory()
        {
            if (state == null) { return; }
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, logGcCountFunction);
            LuaInterface.LuaDLL.lua_pcall(L, 0, 0, errfunc);
            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);
        }

        /// <summary>
        /// Same protected-call pattern around CollectGarbage, which logs memory before and after a
        /// full collection.
        /// </summary>
        internal static void CollectGarbageAndLog()
        {
            if (state == null) { return; }
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, collectGarbageFunction);
            LuaInterface.LuaDLL.lua_pcall(L, 0, 0, errfunc);
            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);
        }

        /// <summary>
        /// Requests at most one incremental GC step per half second of real time. Calls at 1.0, 1.3
        /// and 1.6 seconds step at 1.0, skip 1.3 (0.3 elapsed) and step at 1.6 (0.6 elapsed). The
        /// timestamp advances even when state is null, and calls in the first half second skip.
        /// </summary>
        internal static void ThrottledGcStep()
        {
            var now = UnityEngine.Time.realtimeSinceStartup;
            if (now - lastGcStepTime < 0.5f) { return; }
            lastGcStepTime = now;

            if (state == null) { return; }
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, gcStepFunction);
            LuaInterface.LuaDLL.lua_pcall(L, 0, 0, errfunc);
            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);
        }

        /// <summary>
        /// Creates the SLua server, keeps its state in the shared field and runs Bootstrap under a
        /// protected call, logging the real time before and after.
        /// </summary>
        internal static void StartLuaServer()
        {
            UnityEngine.Debug.LogFormat(Localization.StringTable.hvx(), UnityEngine.Time.realtimeSinceStartup);

            server = new SLua.LuaSvr();
            state = server.luaState;
            if (state == null) { return; }

            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, bootstrapFunction);
            LuaInterface.LuaDLL.lua_pcall(L, 0, 0, errfunc);
            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);

            UnityEngine.Debug.LogFormat(Localization.StringTable.hvy(), UnityEngine.Time.realtimeSinceStartup);
        }

        /// <summary>
        /// Runs CreateHandle for name, which builds a fresh instance and returns two reference
        /// numbers. A handle is made only when both are numbers and neither is NoAuxRef nor NilRef.
        /// </summary>
        internal static LuaTableHandle LoadTableHandle(string name)
        {
            if (state == null) { return null; }
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);

            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, createHandleFunction);
            LuaInterface.LuaDLL.lua_pushstring(L, name);

            // 处理错误
            if (0 != LuaInterface.LuaDLL.lua_pcall(L, 1, 2, errfunc))
            {
                // After a failed lua_pcall the stack holds the handler and the error message,
                // hence two pops.
                LuaInterface.LuaDLL.lua_pop(L, 2);
                LuaInterface.LuaDLL.lua_settop(L, top);
                return null;
            }

            bool found = false;
            LuaTableHandle handle = null;
            if (LuaInterface.LuaDLL.lua_isnumber(L, -2) && LuaInterface.LuaDLL.lua_isnumber(L, -1))
            {
                int tableReference = LuaInterface.LuaDLL.lua_tointeger(L, -2);
                int auxReference = LuaInterface.LuaDLL.lua_tointeger(L, -1);
                if (tableReference != NoAuxRef && tableReference != NilRef && auxReference != NoAuxRef && auxReference != NilRef)
                {
                    handle = new LuaTableHandle(name, tableReference, auxReference);
                    // Pops the handler and both results, so settop leaves the stack exactly at its
                    // entry height.
                    LuaInterface.LuaDLL.lua_pop(L, 3);
                    LuaInterface.LuaDLL.lua_settop(L, top);
                    found = true;
                }
            }

            if (found)
            {
                return handle;
            }

            // Rejected results may still be live references, so they are released. The callback
            // and name are rotated under the two results: [handler, a, b, fn, name] becomes
            // [handler, name, a, b, fn] after the first insert and [handler, fn, name, a, b] after
            // the second, so ReleaseRefs receives (name, a, b).
            LuaInterface.LuaDLL.lua_pushcfunction(L, releaseRefsFunction);
            LuaInterface.LuaDLL.lua_pushstring(L, name);
            LuaInterface.LuaDLL.lua_insert(L, -4);
            LuaInterface.LuaDLL.lua_insert(L, -4);
            LuaInterface.LuaDLL.lua_pcall(L, 3, 0, errfunc);

            // Pops the handler, or the error message if the release failed; settop clears whatever
            // remains.
            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);

            return null;
        }

        /// <summary>
        /// Frees the handle's registry reference and its module-table reference through
        /// ReleaseRefs. The handle object itself is not changed, and luaL_ref may reissue its freed
        /// numbers, so it must not be used afterwards.
        /// </summary>
        internal static void UnloadHandle(LuaTableHandle handle)
        {
            if (state == null) { return; }

            var L = state.L;
            int top = LuaInterface.LuaDLL.lua_gettop(L);

            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, releaseRefsFunction);
            LuaInterface.LuaDLL.lua_pushstring(L, handle.moduleName);
            LuaInterface.LuaDLL.lua_pushinteger(L, handle.tableRef);
            LuaInterface.LuaDLL.lua_pushinteger(L, handle.auxRef);
            LuaInterface.LuaDLL.lua_pcall(L, 3, 0, errfunc);
            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);
        }

        /// <summary>
        /// Like LoadTableHandle, but runs GetExistingHandle, which references the derived table
        /// already cached on the module instead of building one. A result is accepted only when the
        /// auxiliary value is exactly NoAuxRef; anything else is released with the same two
        /// inserts.
        /// </summary>
        internal static LuaTableHandle LoadExistingHandle(string name)
        {
            if (state == null) { return null; }
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);

            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, getExistingHandleFunction);
            LuaInterface.LuaDLL.lua_pushstring(L, name);

            // 处理错误
            if (0 != LuaInterface.LuaDLL.lua_pcall(L, 1, 2, errfunc))
            {
                LuaInterface.LuaDLL.lua_pop(L, 2);
                LuaInterface.LuaDLL.lua_settop(L, top);
                return null;
            }

            bool found = false;
            LuaTableHandle handle = null;
            if (LuaInterface.LuaDLL.lua_isnumber(L, -2) && LuaInterface.LuaDLL.lua_isnumber(L, -1))
            {
                int tableReference = LuaInterface.LuaDLL.lua_tointeger(L, -2);
                int auxReference = LuaInterface.LuaDLL.lua_tointeger(L, -1);
                if (tableReference != NoAuxRef && tableReference != NilRef && auxReference == NoAuxRef)
                {
                    handle = new LuaTableHandle(name, tableReference, auxReference);
                    LuaInterface.LuaDLL.lua_pop(L, 3);
                    LuaInterface.LuaDLL.lua_settop(L, top);
                    found = true;
                }
            }

            if (found)
            {
                return handle;
            }

            LuaInterface.LuaDLL.lua_pushcfunction(L, releaseRefsNoResultFunction);
            LuaInterface.LuaDLL.lua_pushstring(L, name);
            LuaInterface.LuaDLL.lua_insert(L, -4);
            LuaInterface.LuaDLL.lua_insert(L, -4);
            LuaInterface.LuaDLL.lua_pcall(L, 3, 0, errfunc);

            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);

            return null;
        }

        /// <summary>
        /// Same release as UnloadHandle. For a handle from LoadExistingHandle, the NoAuxRef value
        /// is ignored by luaL_unref, so only the registry reference is freed.
        /// </summary>
        internal static void ReleaseHandle(LuaTableHandle handle)
        {
            if (state == null) { return; }

            var L = state.L;
            int top = LuaInterface.LuaDLL.lua_gettop(L);

            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, releaseRefsNoResultFunction);
            LuaInterface.LuaDLL.lua_pushstring(L, handle.moduleName);
            LuaInterface.LuaDLL.lua_pushinteger(L, handle.tableRef);
            LuaInterface.LuaDLL.lua_pushinteger(L, handle.auxRef);
            LuaInterface.LuaDLL.lua_pcall(L, 3, 0, errfunc);
            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);
        }

        /// <summary>
        /// Runs the Reload callback, not Require. A module not yet registered is required, and a
        /// registered one is re-executed unless the hxb field on its stored context is truthy.
        /// Errors go only to the handler.
        /// </summary>
        internal static void RequireScript(string name)
        {
            if (state == null) { return; }
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);

            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, reloadFunction);
            LuaInterface.LuaDLL.lua_pushstring(L, name);

            LuaInterface.LuaDLL.lua_pcall(L, 1, 0, errfunc);
            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);
        }

        /// <summary>
        /// Re-runs the base module bundle that Bootstrap runs last, through LoadBaseModule under a
        /// protected call.
        /// </summary>
        internal static void RunBootstrapScript()
        {
            if (state == null) { return; }
            var L = state.L;
            var top = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, SLua.LuaState.errorFunc);
            var errfunc = LuaInterface.LuaDLL.lua_gettop(L);
            LuaInterface.LuaDLL.lua_pushcfunction(L, loadBaseModuleFunction);
            LuaInterface.LuaDLL.lua_pcall(L, 0, 0, errfunc);
            LuaInterface.LuaDLL.lua_pop(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, top);
        }
        #endregion

        #region C
        /// <summary>
        /// C callback run by LogMemory; logs the heap size and returns no Lua values.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int LogGcCount(System.IntPtr L)
        {
            // LUA_GCCOUNT gives whole kilobytes and LUA_GCCOUNTB the leftover bytes, so the sum is
            // megabytes: 2048 KB plus 512 bytes gives 2 + 512/1048576, about 2.0005.
            float count = LuaInterface.LuaDLL.lua_gc(L, LuaInterface.LuaGCOptions.LUA_GCCOUNT, 0) / 1024.0f + LuaInterface.LuaDLL.lua_gc(L, LuaInterface.LuaGCOptions.LUA_GCCOUNTB, 0) / 1048576.0f;
            UnityEngine.Debug.LogFormat(Localization.StringTable.hvz(), count);
            return 0;
        }

        /// <summary>
        /// Logs the megabyte size, computed as in LogGcCount, before and after one full
        /// LUA_GCCOLLECT cycle.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int CollectGarbage(System.IntPtr L)
        {
            float first = LuaInterface.LuaDLL.lua_gc(L, LuaInterface.LuaGCOptions.LUA_GCCOUNT, 0) / 1024.0f + LuaInterface.LuaDLL.lua_gc(L, LuaInterface.LuaGCOptions.LUA_GCCOUNTB, 0) / 1048576.0f;
            LuaInterface.LuaDLL.lua_gc(L, LuaInterface.LuaGCOptions.LUA_GCCOLLECT, 0);
            float second = LuaInterface.LuaDLL.lua_gc(L, LuaInterface.LuaGCOptions.LUA_GCCOUNT, 0) / 1024.0f + LuaInterface.LuaDLL.lua_gc(L, LuaInterface.LuaGCOptions.LUA_GCCOUNTB, 0) / 1048576.0f;
            UnityEngine.Debug.LogFormat(Localization.StringTable.hwa(), first, second);
            return 0;
        }

        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int GcStep(System.IntPtr L)
        {
            // LUA_GCSTEP with size 2 performs one incremental step, not a full collection.
            LuaInterface.LuaDLL.lua_gc(L, LuaInterface.LuaGCOptions.LUA_GCSTEP, 2);
            return 0;
        }

        /// <summary>
        /// Runs a startup script, clears four globals and installs Require, AttachDerivedTable,
        /// Reload and GetProxyTarget as globals under names from the string table. It then creates
        /// the module table and runs the base module bundle. Any failure raises a Lua error caught
        /// by StartLuaServer's protected call.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int Bootstrap(System.IntPtr L)
        {
            state.doString(Localization.StringTable.hwb());
                        
            // Discards whatever doString left, so the fixed offsets below start from an empty
            // stack.
            LuaInterface.LuaDLL.lua_settop(L, 0);

            LuaInterface.LuaDLL.lua_pushnil(L);
            LuaInterface.LuaDLL.lua_setglobal(L, Localization.StringTable.hwc());
            LuaInterface.LuaDLL.lua_pushnil(L);
            LuaInterface.LuaDLL.lua_setglobal(L, Localization.StringTable.hwd());
            LuaInterface.LuaDLL.lua_pushnil(L);
            LuaInterface.LuaDLL.lua_setglobal(L, Localization.StringTable.hwe());
            LuaInterface.LuaDLL.lua_pushnil(L);
            LuaInterface.LuaDLL.lua_setglobal(L, Localization.StringTable.hwf());

            LuaInterface.LuaDLL.lua_pushcfunction(L, requireFunction);
            LuaInterface.LuaDLL.lua_setglobal(L, Localization.StringTable.hwg());
            LuaInterface.LuaDLL.lua_pushcfunction(L, attachDerivedFunction);
            LuaInterface.LuaDLL.lua_setglobal(L, Localization.StringTable.hwh());
            LuaInterface.LuaDLL.lua_pushcfunction(L, reloadFunction);
            LuaInterface.LuaDLL.lua_setglobal(L, Localization.StringTable.hwi());
            LuaInterface.LuaDLL.lua_pushcfunction(L, proxyTargetFunction);
            LuaInterface.LuaDLL.lua_setglobal(L, Localization.StringTable.hwj());

            // The module table, called G in these comments: one copy goes into the registry under
            // hwk, where every callback finds modules by name, and the other stays on the stack
            // for the setfield calls below.
            LuaInterface.LuaDLL.lua_newtable(L);
            LuaInterface.LuaDLL.lua_pushvalue(L, -1);
            LuaInterface.LuaDLL.lua_setfield(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, Localization.StringTable.hwk());

            // The hwl chunk is run and its single result stored in G under hwm; CreateDerivedTable
            // and Reload require it to be a table and pass it as the derivation function's third
            // argument.
            if (LuaInterface.LuaDLL.luaL_loadstring(L, Localization.StringTable.hwl()) != 0) { LuaInterface.LuaDLL.lua_error(L); }
            LuaInterface.LuaDLL.lua_call(L, 0, 1);
            LuaInterface.LuaDLL.lua_setfield(L, -2, Localization.StringTable.hwm());

            // The hwn chunk is stored uncalled under hwo; it is the derivation function that
            // CreateDerivedTable and Reload call as (context, derived table, G.hwm).
            if (LuaInterface.LuaDLL.luaL_loadstring(L, Localization.StringTable.hwn()) != 0) { LuaInterface.LuaDLL.lua_error(L); }
            LuaInterface.LuaDLL.lua_setfield(L, -2, Localization.StringTable.hwo());
            
            LuaInterface.LuaDLL.lua_pop(L, 1);

            // Runs the hwp bundle as LoadBaseModule does; a missing bundle raises a Lua error
            // naming it.
            var data = Game.Core.ResourceLoader.Instance.GetBundleBytes(Localization.StringTable.hwp());
            if (null == data) { LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwq(), Localization.StringTable.hwp()); }
            if (LuaInterface.LuaDLL.luaL_loadbuffer(L, data, data.Length, Localization.StringTable.hwp()) != 0) { LuaInterface.LuaDLL.lua_error(L); }
            LuaInterface.LuaDLL.lua_call(L, 0, 0);                
            
            LuaInterface.LuaDLL.lua_settop(L, 0);

            return 0;
        }

        /// <summary>
        /// Global callback taking a module name and returning its derived table. A registered
        /// module returns its cached derived table without rerunning anything. Otherwise the bundle
        /// is loaded, a base table B is registered in G under the name, and the chunk is stored in
        /// B under hwu and called with the name to produce a context. A derived table built from
        /// that context is cached in B under hws.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int Require(System.IntPtr L)
        {
            LuaInterface.LuaDLL.luaL_checktype(L, 1, LuaInterface.LuaTypes.LUA_TSTRING);
            var name = LuaInterface.LuaDLL.lua_tostring(L, 1);

            LuaInterface.LuaDLL.lua_settop(L, 1);
            LuaInterface.LuaDLL.lua_getfield(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, Localization.StringTable.hwk());
            LuaInterface.LuaDLL.lua_getfield(L, -1, name);
            // A non-table entry under the name is an error; nil means not loaded yet.
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1) && false == LuaInterface.LuaDLL.lua_isnil(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwr(), name);
            }
            if (LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hws());
                if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
                {
                    LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwt(), name);
                }
                return 1;
            }
            LuaInterface.LuaDLL.lua_pop(L, 1);

            var data = Game.Core.ResourceLoader.Instance.GetBundleBytes(name);
            if (null == data) { LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwq(), name); }
            if (LuaInterface.LuaDLL.luaL_loadbuffer(L, data, data.Length, name) != 0) { LuaInterface.LuaDLL.lua_error(L); }
                        
            // The stack here is [name, G, chunk]. B is registered in G before the chunk runs, so a
            // chunk that calls AttachDerivedTable for its own name during its run finds B.
            LuaInterface.LuaDLL.lua_newtable(L); // 基表

            LuaInterface.LuaDLL.lua_pushvalue(L, -1);
            LuaInterface.LuaDLL.lua_setfield(L, -4, name); // 登记到全局表
            LuaInterface.LuaDLL.lua_pushvalue(L, -2);
            LuaInterface.LuaDLL.lua_setfield(L, -2, Localization.StringTable.hwu());

            // Moves B under the chunk, giving [name, G, B, chunk]; the call then replaces the
            // chunk and name with the context: [name, G, B, context].
            LuaInterface.LuaDLL.lua_insert(L, -2);
            LuaInterface.LuaDLL.lua_pushstring(L, name);
            LuaInterface.LuaDLL.lua_call(L, 1, 1);
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1)) // context
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwv(), name);
            }

            // B has a derived table here only if the chunk attached one during its run. Its hww
            // field must then be the very context the chunk returned, by raw equality, and that
            // attached table is returned.
            LuaInterface.LuaDLL.lua_getfield(L, -2, Localization.StringTable.hws());
            if (LuaInterface.LuaDLL.lua_istable(L, -1))
            {// 返回缓存的派生表
                LuaInterface.LuaDLL.lua_pushvalue(L, -2);
                LuaInterface.LuaDLL.lua_getfield(L, -2, Localization.StringTable.hww());

                // 比较
                if (LuaInterface.LuaDLL.lua_rawequal(L, -1, -2) != 1)
                {
                    LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwx(), name);
                }

                LuaInterface.LuaDLL.lua_pop(L, 2);
                return 1;
            }
            // Drops the nil, restoring [name, G, B, context] with G at -3, the layout
            // CreateDerivedTable requires.
            LuaInterface.LuaDLL.lua_pop(L, 1);

            // 生成派生表
            CreateDerivedTable(L, name);

            // 记录到context
            LuaInterface.LuaDLL.lua_pushvalue(L, -1);
            // Caches the derived table in B under hws while the copy left on top is returned.
            LuaInterface.LuaDLL.lua_setfield(L, -3, Localization.StringTable.hws());
                        
            return 1;
        }

        /// <summary>
        /// Global callback taking (name, context table) that builds a derived table for a
        /// registered module from a context supplied by Lua. If the module already has a derived
        /// table, that table is kept and the call does nothing. Returns no values.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int AttachDerivedTable(System.IntPtr L)
        {
            LuaInterface.LuaDLL.luaL_checktype(L, 1, LuaInterface.LuaTypes.LUA_TSTRING);
            LuaInterface.LuaDLL.luaL_checktype(L, 2, LuaInterface.LuaTypes.LUA_TTABLE);
            var name = LuaInterface.LuaDLL.lua_tostring(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, 2);

            LuaInterface.LuaDLL.lua_getfield(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, Localization.StringTable.hwk());
            LuaInterface.LuaDLL.lua_getfield(L, -1, name);
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwy(), name);
            }

            LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hws());
            if (false == LuaInterface.LuaDLL.lua_isnil(L, -1))
            {
                if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
                {
                    LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwz(), name);
                }
                return 0;
            }
            LuaInterface.LuaDLL.lua_pop(L, 1);

            // Copies the context to the top of [name, context, G, B], which puts G at -3 as
            // CreateDerivedTable needs; the result replaces the copy and is stored in B under hws.
            LuaInterface.LuaDLL.lua_pushvalue(L, -3);
            CreateDerivedTable(L, name);
            LuaInterface.LuaDLL.lua_setfield(L, -2, Localization.StringTable.hws());

            return 0;
        }

        /// <summary>
        /// Global callback that re-executes a registered module's bundle in place. The fresh chunk
        /// replaces B.hwu and is called with the name for a new context. The derivation function is
        /// then called as (new context, existing derived table, G.hwm), so the same derived table
        /// object, and every reference to it, is updated rather than replaced.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int Reload(System.IntPtr L)
        {
            LuaInterface.LuaDLL.luaL_checktype(L, 1, LuaInterface.LuaTypes.LUA_TSTRING);
            var name = LuaInterface.LuaDLL.lua_tostring(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, 1);

            LuaInterface.LuaDLL.lua_getfield(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, Localization.StringTable.hwk());
            LuaInterface.LuaDLL.lua_getfield(L, -1, name);

            // Not registered yet: calls Require with no results instead.
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.lua_pushcfunction(L, requireFunction);
                LuaInterface.LuaDLL.lua_pushstring(L, name);
                LuaInterface.LuaDLL.lua_call(L, 1, 0);
                return 0;
            }

            // Checks that B holds its chunk, its derived table and the hww table on that; each
            // missing piece raises the same error.
            LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hwu());
            if (false == LuaInterface.LuaDLL.lua_isfunction(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxa(), name);
            }
            LuaInterface.LuaDLL.lua_pop(L, 1);

            LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hws());
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxa(), name);
            }
            LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hww());
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxa(), name);
            }
            LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hxb());
            // A truthy hxb field on the hww table stops the reload before the bundle is read
            // again.
            if (LuaInterface.LuaDLL.lua_toboolean(L, -1))
            {
                return 0;
            }
                                
            // Drops the flag, the hww table and the derived table, back to [name, G, B].
            LuaInterface.LuaDLL.lua_pop(L, 3);
            LuaInterface.LuaDLL.lua_settop(L, 3);

            var data = Game.Core.ResourceLoader.Instance.GetBundleBytes(name);
            if (null == data) { LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwq(), name); }
            if (LuaInterface.LuaDLL.luaL_loadbuffer(L, data, data.Length, name) != 0) { LuaInterface.LuaDLL.lua_error(L); }
            // The new chunk replaces B.hwu, so later CreateHandle calls run the reloaded code.
            LuaInterface.LuaDLL.lua_pushvalue(L, -1);
            LuaInterface.LuaDLL.lua_setfield(L, -3, Localization.StringTable.hwu()); // 重设重载函数

            LuaInterface.LuaDLL.lua_pushstring(L, name);
            LuaInterface.LuaDLL.lua_call(L, 1, 1); //获取context
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwv(), name);
            }
            // Builds [name, G, B, context, D, G.hwm, fn]. The insert moves fn under its three
            // arguments, and the single result is left on the stack, which returning 0 discards.
            LuaInterface.LuaDLL.lua_getfield(L, -2, Localization.StringTable.hws());

            LuaInterface.LuaDLL.lua_getfield(L, -4, Localization.StringTable.hwm());
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxc(), name);
            }
            LuaInterface.LuaDLL.lua_getfield(L, -5, Localization.StringTable.hwo()); 
            if (false == LuaInterface.LuaDLL.lua_isfunction(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxd(), name);
            }
           
            LuaInterface.LuaDLL.lua_insert(L, -4);
            LuaInterface.LuaDLL.lua_call(L, 3, 1);
            return 0;
        }
        
        /// <summary>
        /// Runs the hwp bundle from an emptied stack; a missing bundle or a load error raises a Lua
        /// error.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int LoadBaseModule(System.IntPtr L)
        {            
            LuaInterface.LuaDLL.lua_settop(L, 0);
            
            var data = Game.Core.ResourceLoader.Instance.GetBundleBytes(Localization.StringTable.hwp());
            if (null == data) { LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwq(), Localization.StringTable.hwp()); }
            if (LuaInterface.LuaDLL.luaL_loadbuffer(L, data, data.Length, Localization.StringTable.hwp()) != 0) { LuaInterface.LuaDLL.lua_error(L); }
            LuaInterface.LuaDLL.lua_call(L, 0, 0);    // 加载base module

            return 0;
        }

        /// <summary>
        /// Builds a new instance of a registered module. B.hwu is called with the name for a fresh
        /// context, which may be linked to a fresh context of another module. A new derived table
        /// is built from it and referenced twice, in the registry and under an integer key in B.
        /// Returns both numbers, which LoadTableHandle then owns.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int CreateHandle(System.IntPtr L)
        {
            LuaInterface.LuaDLL.luaL_checktype(L, 1, LuaInterface.LuaTypes.LUA_TSTRING);
            var name = LuaInterface.LuaDLL.lua_tostring(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, 1);

            LuaInterface.LuaDLL.lua_getfield(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, Localization.StringTable.hwk());
            LuaInterface.LuaDLL.lua_getfield(L, -1, name);
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwy(), name);
            }

            LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hwu());
            if (false == LuaInterface.LuaDLL.lua_isfunction(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxe(), name);
            }
            LuaInterface.LuaDLL.lua_pushstring(L, name);
            LuaInterface.LuaDLL.lua_call(L, 1, 1);
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwv(), name);
            }
            // If the context's hxf field is a string or a number, it names another registered
            // module P, whose hwu chunk is called with that name for P's own fresh context.
            LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hxf());
            if (LuaInterface.LuaDLL.lua_isstring(L, -1))
            {
                // From [name, G, B, ctx, s], pushing G and s and indexing yields P; each failure
                // message includes both module names.
                LuaInterface.LuaDLL.lua_pushvalue(L, -4);
                LuaInterface.LuaDLL.lua_pushvalue(L, -2);
                LuaInterface.LuaDLL.lua_gettable(L, -2);
                if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
                {
                    LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxg(), name, LuaInterface.LuaDLL.lua_tostring(L, -3));
                }
                LuaInterface.LuaDLL.lua_remove(L, -2);
                LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hwu());
                if (false == LuaInterface.LuaDLL.lua_isfunction(L, -1))
                {
                    LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxh(), name, LuaInterface.LuaDLL.lua_tostring(L, -3));
                }
                LuaInterface.LuaDLL.lua_remove(L, -2);
                LuaInterface.LuaDLL.lua_pushvalue(L, -2);
                LuaInterface.LuaDLL.lua_call(L, 1, 1);
                if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
                {
                    LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxi(), name, LuaInterface.LuaDLL.lua_tostring(L, -2));
                }
                // With [.., ctx, pctx] on top, the two copies and setfield calls set ctx.hxj =
                // pctx and then pctx.hxk = ctx, linking the contexts both ways.
                LuaInterface.LuaDLL.lua_remove(L, -2);
                LuaInterface.LuaDLL.lua_pushvalue(L, -2);
                LuaInterface.LuaDLL.lua_pushvalue(L, -2);
                LuaInterface.LuaDLL.lua_setfield(L, -2, Localization.StringTable.hxj());
                LuaInterface.LuaDLL.lua_setfield(L, -2, Localization.StringTable.hxk());

                // A new table with hxl = pctx becomes ctx's metatable, replacing any metatable the
                // chunk set, and the stack returns to [name, G, B, ctx].
                LuaInterface.LuaDLL.lua_newtable(L);
                LuaInterface.LuaDLL.lua_insert(L, -2);
                LuaInterface.LuaDLL.lua_setfield(L, -2, Localization.StringTable.hxl());
                LuaInterface.LuaDLL.lua_setmetatable(L, -2);
            }
            else
            {
                // No hxf link: drops the field, leaving the same [name, G, B, ctx] layout.
                LuaInterface.LuaDLL.lua_pop(L, 1);
            }
                          
            // G is at -3, so the derived table replaces ctx: [name, G, B, derived].
            CreateDerivedTable(L, name);
                                    
            LuaInterface.LuaDLL.lua_pushvalue(L, -1);
            // luaL_ref pops the copy into the registry. The second luaL_ref resolves -2 to B
            // before popping, so the original is stored in B, not in G.
            int registryRef = LuaInterface.LuaDLL.luaL_ref(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX); // 生成新的引用
            int gtableRef = LuaInterface.LuaDLL.luaL_ref(L, -2);
                        
            LuaInterface.LuaDLL.lua_pushinteger(L, registryRef);
            LuaInterface.LuaDLL.lua_pushinteger(L, gtableRef);
            return 2;
        }

        /// <summary>
        /// Takes (name, registry reference, module-table reference), requires the module to still
        /// be registered in G, and frees both. The second is freed from B, where CreateHandle
        /// stored it. Negative values are ignored by luaL_unref.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int ReleaseRefs(System.IntPtr L)
        {
            LuaInterface.LuaDLL.luaL_checktype(L, 1, LuaInterface.LuaTypes.LUA_TSTRING);
            LuaInterface.LuaDLL.luaL_checktype(L, 2, LuaInterface.LuaTypes.LUA_TNUMBER);
            LuaInterface.LuaDLL.luaL_checktype(L, 3, LuaInterface.LuaTypes.LUA_TNUMBER);
            var name = LuaInterface.LuaDLL.lua_tostring(L, 1);
            var registryRef = LuaInterface.LuaDLL.lua_tointeger(L, 2);
            var gtableRef = LuaInterface.LuaDLL.lua_tointeger(L, 3);
            LuaInterface.LuaDLL.lua_settop(L, 3);

            LuaInterface.LuaDLL.lua_getfield(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, Localization.StringTable.hwk());
            LuaInterface.LuaDLL.lua_getfield(L, -1, name);
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwy(), name);
            }

            LuaInterface.LuaDLL.luaL_unref(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, registryRef);
            // -1 here is B, the table G[name] just pushed.
            LuaInterface.LuaDLL.luaL_unref(L, -1, gtableRef);

            return 0;
        }

        /// <summary>
        /// Returns a new registry reference to the derived table that Require or AttachDerivedTable
        /// cached in B, plus NoAuxRef. Each call makes another reference, so every handle built
        /// from it needs its own release. Raises an error if the module or its derived table is
        /// missing.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int GetExistingHandle(System.IntPtr L)
        {
            LuaInterface.LuaDLL.luaL_checktype(L, 1, LuaInterface.LuaTypes.LUA_TSTRING);
            var name = LuaInterface.LuaDLL.lua_tostring(L, 1);
            LuaInterface.LuaDLL.lua_settop(L, 1);

            LuaInterface.LuaDLL.lua_getfield(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, Localization.StringTable.hwk());
            LuaInterface.LuaDLL.lua_getfield(L, -1, name);
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hwy(), name);
            }
            LuaInterface.LuaDLL.lua_getfield(L, -1, Localization.StringTable.hws());
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxm(), name);
            }
            // luaL_ref pops the derived table, so the two integers pushed next are the top two
            // values returned.
            int registryRef = LuaInterface.LuaDLL.luaL_ref(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX);
            int gtableRef = NoAuxRef;
            LuaInterface.LuaDLL.lua_pushinteger(L, registryRef);
            LuaInterface.LuaDLL.lua_pushinteger(L, gtableRef);
            return 2;
        }

        /// <summary>
        /// Forwards to ReleaseRefs; both return no Lua values.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int ReleaseRefsNoResult(System.IntPtr L)
        {
            ReleaseRefs(L);
            return 0;
        }

        /// <summary>
        /// Global callback that turns a LuaTableHandle passed from Lua as userdata into its
        /// instance table. A userdata that SLua does not convert to a handle yields nil. A handle
        /// whose registry slot no longer holds a table raises an error naming the reference number.
        /// </summary>
        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        private static int GetProxyTarget(System.IntPtr L)
        {
            LuaInterface.LuaDLL.luaL_checktype(L, 1, LuaInterface.LuaTypes.LUA_TUSERDATA);
            LuaInterface.LuaDLL.lua_settop(L, 1);
            LuaInterface.LuaDLL.lua_pushvalue(L, 1);
            LuaTableHandle handle;
            SLua.LuaObject.checkType(L, 1, out handle);
            if (null == handle)
            {
                LuaInterface.LuaDLL.lua_pushnil(L);
                return 1;
            }
            LuaInterface.LuaDLL.lua_rawgeti(L, LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, handle.GetTableRef());
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxn(), handle.GetTableRef());
            }
            return 1;
        }
        #endregion     

        /// <summary>
        /// Replaces the context on top of the stack with the result of G.hwo(context, {}, G.hwm),
        /// and requires G at -3 on entry. From [.., G, B, ctx] it builds [.., G, B, ctx, {},
        /// hwm-value, fn], and the insert places fn under its arguments. The call then leaves [..,
        /// G, B, result].
        /// </summary>
        private static void CreateDerivedTable(System.IntPtr L, string name)
        {
            LuaInterface.LuaDLL.lua_newtable(L);

            LuaInterface.LuaDLL.lua_getfield(L, -4, Localization.StringTable.hwm());
            if (false == LuaInterface.LuaDLL.lua_istable(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxc(), name);
            }
            LuaInterface.LuaDLL.lua_getfield(L, -5, Localization.StringTable.hwo());
            if (false == LuaInterface.LuaDLL.lua_isfunction(L, -1))
            {
                LuaInterface.LuaDLL.luaL_error(L, Localization.StringTable.hxd(), name);
            }

            LuaInterface.LuaDLL.lua_insert(L, -4);
            LuaInterface.LuaDLL.lua_call(L, 3, 1);
        }
    }
}
