/*
 * Each checkDelegate overload follows one pattern. checkOp reads the op and the LuaDelegate, a
 * delegate of the wanted type already cached on ld.d is handed back as is, and otherwise a lambda
 * is built, cached on ld.d and returned with the op for the caller to set, add or remove. Every
 * lambda keeps the same stack discipline: pushTry places the error handler and gives its index,
 * the arguments go above it in order, ld.pcall runs the function with that many arguments, and
 * lua_settop(error - 1) drops the handler and any results. The overloads that return a value read
 * the first result at error + 1 before that reset and fall back to a default when the call fails.
 */
using System;
using LuaInterface;

namespace SLua
{
    /// <summary>
    /// Turns Lua functions into the delegate types the bindings take. The value at p is a function
    /// (op 0: set), a table { "+=", function } (op 1: add) or { "-=", function } (op 2: remove), or
    /// nil (op 0 with a null delegate). One Lua function gives one delegate (kept on its
    /// LuaDelegate), so removing it with -= finds the one added with +=. The delegate calls the
    /// function under lua_pcall with LuaState.errorFunc, so a Lua error is reported, not thrown
    /// into the C# caller.
    /// </summary>
    public class LuaDelegation : LuaObject
    {
        /// <summary>Reads the op and the function of the value at p; ld is null for nil.</summary>
        static int checkOp(IntPtr l, int p, out LuaDelegate ld)
        {
            ld = null;
            // The index is made absolute because the lua_rawgeti pushes below shift relative
            // indices. For example, p = -1 would point at the pushed t[1] instead of at the table.
            p = LuaDLL.lua_absindex(l, p);
            var t = LuaDLL.lua_type(l, p);
            // A nil or absent argument gives op 0 with a null ld, and every overload turns that
            // into a null delegate, which clears the target.
            if (t == LuaTypes.LUA_TNIL || t == LuaTypes.LUA_TNONE) { return 0; }
            if (t != LuaTypes.LUA_TTABLE)
            {
                // A bare function is a plain assignment (op 0). checkType wraps it in its
                // LuaDelegate.
                checkType(l, p, out ld);
                return 0;
            }
            LuaDLL.lua_rawgeti(l, p, 1);
            var s = LuaDLL.lua_tostring(l, -1);
            LuaDLL.lua_pop(l, 1);
            // Only the exact strings in t[1] count. {"+=", f} gives 1 and {"-=", f} gives 2, while
            // anything else, including a missing t[1], gives -1 and the error below.
            int op = s == "+=" ? 1 : s == "-=" ? 2 : -1;
            // The doubled braces are string.Format escapes and print as single braces. p is
            // already absolute here, so the message names the real stack slot.
            if (op < 0) { LuaDLL.luaL_error(l, string.Format("bad argument #{0} (function, {{\"+=\", function}} or {{\"-=\", function}} expected)", p)); }
            LuaDLL.lua_rawgeti(l, p, 2);
            // t[2] is converted like a bare function, and the pop leaves the stack as checkOp
            // found it.
            checkType(l, -1, out ld);
            LuaDLL.lua_pop(l, 1);
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out System.Action ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            // Handing back the cached delegate is what lets "-=" remove the exact instance "+="
            // added. ld.d holds one delegate, so a function used for two delegate types keeps only
            // the latest one.
            if (ld.d is System.Action) { ua = (System.Action)ld.d; return op; }
            // The delegate runs later, outside this call, so it captures the LuaState's own L
            // instead of the l this call came in on.
            l = LuaState.get(l).L;
            ua = () =>
            {
                // pushTry returns the handler's index. For example, if the handler lands at 5 and
                // the function leaves results at 6 and up, lua_settop(4) restores the stack to its
                // size before the call.
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        /// <summary>A one-argument action; the argument is pushed by its run-time type.</summary>
        static internal int checkDelegate<T>(IntPtr l, int p, out System.Action<T> ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is System.Action<T>) { ua = (System.Action<T>)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (T v0) =>
            {
                int error = pushTry(l);
                // v0 goes through pushValue(object), so its run-time type picks how it appears in
                // Lua. A value type is boxed first.
                pushValue(l, v0);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out Callbacks.IntAction ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is Callbacks.IntAction) { ua = (Callbacks.IntAction)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (int v0) =>
            {
                int error = pushTry(l);
                // The int reaches Lua as a number, the same as Action<int> would give.
                pushValue(l, v0);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out System.Action<UnityEngine.GameObject> ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is System.Action<UnityEngine.GameObject>) { ua = (System.Action<UnityEngine.GameObject>)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (UnityEngine.GameObject v0) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out Callbacks.GameObjectAction ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is Callbacks.GameObjectAction) { ua = (Callbacks.GameObjectAction)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (UnityEngine.GameObject v0) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out Callbacks.GameObjectPointerEventAction ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is Callbacks.GameObjectPointerEventAction) { ua = (Callbacks.GameObjectPointerEventAction)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (UnityEngine.GameObject v0, UnityEngine.EventSystems.PointerEventData v1) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                // The pointer data follows the object in slot order, so the Lua function receives
                // (go, eventData).
                pushValue(l, v1);
                ld.pcall(2, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out Callbacks.AssetLoadCallback ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is Callbacks.AssetLoadCallback) { ua = (Callbacks.AssetLoadCallback)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (UnityEngine.Object v0, object v1) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                // v1 is typed object, so what the function sees depends on the value passed at run
                // time.
                pushValue(l, v1);
                ld.pcall(2, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out Callbacks.ReleaseCallback ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is Callbacks.ReleaseCallback) { ua = (Callbacks.ReleaseCallback)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (SoundClass v0) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out Callbacks.ClipLengthCallback ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is Callbacks.ClipLengthCallback) { ua = (Callbacks.ClipLengthCallback)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (SoundClass v0, float v1) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                pushValue(l, v1);
                ld.pcall(2, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out Game.Core.ShareManager.ShareResponseHandler ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is Game.Core.ShareManager.ShareResponseHandler) { ua = (Game.Core.ShareManager.ShareResponseHandler)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (int v0, int v1, int v2, string v3) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                pushValue(l, v1);
                pushValue(l, v2);
                pushValue(l, v3);
                // The four values arrive in the handler's parameter order, the three ints first
                // and the string last.
                ld.pcall(4, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out SpringPosition.FinishedCallback ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is SpringPosition.FinishedCallback) { ua = (SpringPosition.FinishedCallback)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = () =>
            {
                int error = pushTry(l);
                // The callback has no arguments, so pcall is given 0 and only the handler sits on
                // the stack.
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        static internal int checkDelegate(IntPtr l, int p, out System.Xml.Schema.ValidationEventHandler ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is System.Xml.Schema.ValidationEventHandler) { ua = (System.Xml.Schema.ValidationEventHandler)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (object v0, System.Xml.Schema.ValidationEventArgs v1) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                pushValue(l, v1);
                ld.pcall(2, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return op;
        }

        /// <summary>The function's result is the char to insert: a number (its code) or a string's first character; anything else, or an error, gives '\0'.</summary>
        static internal int checkDelegate(IntPtr l, int p, out UnityEngine.UI.InputField.OnValidateInput ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is UnityEngine.UI.InputField.OnValidateInput) { ua = (UnityEngine.UI.InputField.OnValidateInput)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (string v0, int v1, char v2) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                pushValue(l, v1);
                // The char is passed as its code, so typing 'a' gives the function 97.
                pushValue(l, (int)v2);
                char ret = '\0';
                // The function has to succeed and leave at least one value above the handler. The
                // first result is then at error + 1.
                if (ld.pcall(3, error) && LuaDLL.lua_gettop(l) > error)
                {
                    if (LuaDLL.lua_type(l, error + 1) == LuaTypes.LUA_TNUMBER)
                    {
                        // A number becomes the char with that code. For example, returning 65
                        // inserts 'A' and returning 0 inserts nothing.
                        ret = (char)LuaDLL.lua_tointeger(l, error + 1);
                    }
                    else if (LuaDLL.lua_type(l, error + 1) == LuaTypes.LUA_TSTRING)
                    {
                        var s = LuaDLL.lua_tostring(l, error + 1);
                        // "xyz" inserts 'x', and an empty string gives '\0'.
                        ret = s.Length > 0 ? s[0] : '\0';
                    }
                }
                LuaDLL.lua_settop(l, error - 1);
                return ret;
            };
            ld.d = ua;
            return op;
        }

        /// <summary>The function's result: true when it returns a true value (an error gives false).</summary>
        static internal int checkDelegate<T>(IntPtr l, int p, out System.Predicate<T> ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is System.Predicate<T>) { ua = (System.Predicate<T>)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (T v0) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                // Lua truth is applied: nil and false give false, and every other value, 0
                // included, gives true. No result at all reads as false.
                bool ret = ld.pcall(1, error) && LuaDLL.lua_toboolean(l, error + 1);
                LuaDLL.lua_settop(l, error - 1);
                return ret;
            };
            ld.d = ua;
            return op;
        }

        /// <summary>The function's result: the number it returns, as an int (an error gives 0).</summary>
        static internal int checkDelegate<T>(IntPtr l, int p, out System.Comparison<T> ua)
        {
            LuaDelegate ld;
            int op = checkOp(l, p, out ld);
            if (ld == null) { ua = null; return op; }
            if (ld.d is System.Comparison<T>) { ua = (System.Comparison<T>)ld.d; return op; }
            l = LuaState.get(l).L;
            ua = (T v0, T v1) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                pushValue(l, v1);
                // The usual sign convention applies, negative for v0 first, 0 for equal and
                // positive for v1 first. A result that cannot be converted to a number reads as 0,
                // as does a failed call.
                int ret = ld.pcall(2, error) ? LuaDLL.lua_tointeger(l, error + 1) : 0;
                LuaDLL.lua_settop(l, error - 1);
                return ret;
            };
            ld.d = ua;
            return op;
        }
    }
}
