/*
 * Lets Lua scripts add, remove and fire listeners on UnityEvent<BaseEventData> and
 * UnityEvent<Vector2> objects. Each wrapper method takes the event from the self slot, converts
 * argument 2 and forwards to the event's own method. The private checkType turns a Lua function
 * into a UnityAction and caches that delegate on the LuaDelegate, so later conversions of the same
 * LuaDelegate return the same delegate object. RemoveListener depends on this to find the listener
 * that AddListener registered. Both classes register under their own full name with UnityEventBase
 * as the parent type.
 */
using System;

namespace SLua
{
    public class LuaUnityEvent_UnityEngine_EventSystems_BaseEventData : LuaObject
    {
        public LuaUnityEvent_UnityEngine_EventSystems_BaseEventData() { }

        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        static public int AddListener(IntPtr l)
        {
            try
            {
                // checkSelf takes the event from stack position 1, so the listener function is
                // argument 2.
                UnityEngine.Events.UnityEvent<UnityEngine.EventSystems.BaseEventData> self = checkSelf<UnityEngine.Events.UnityEvent<UnityEngine.EventSystems.BaseEventData>>(l);
                UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> a1;
                // This resolves to the private checkType overload below, which wraps the Lua
                // function in a cached UnityAction.
                checkType(l, 2, out a1);
                self.AddListener(a1);
                return 0;
            }
            catch (Exception e)
            {
                LuaInterface.LuaDLL.luaL_error(l, e.ToString());
                return 0;
            }
        }

        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        static public int RemoveListener(IntPtr l)
        {
            try
            {
                UnityEngine.Events.UnityEvent<UnityEngine.EventSystems.BaseEventData> self = checkSelf<UnityEngine.Events.UnityEvent<UnityEngine.EventSystems.BaseEventData>>(l);
                UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> a1;
                checkType(l, 2, out a1);
                // UnityEvent matches listeners by delegate equality, so this removal finds its
                // target only because checkType returns the delegate cached by the earlier
                // AddListener for the same Lua function.
                self.RemoveListener(a1);
                return 0;
            }
            catch (Exception e)
            {
                LuaInterface.LuaDLL.luaL_error(l, e.ToString());
                return 0;
            }
        }

        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        static public int Invoke(IntPtr l)
        {
            try
            {
                UnityEngine.Events.UnityEvent<UnityEngine.EventSystems.BaseEventData> self = checkSelf<UnityEngine.Events.UnityEvent<UnityEngine.EventSystems.BaseEventData>>(l);
                UnityEngine.EventSystems.BaseEventData a1;
                checkType<UnityEngine.EventSystems.BaseEventData>(l, 2, out a1);
                // Calls the event's listeners with a1, including Lua functions wrapped by
                // checkType.
                self.Invoke(a1);
                return 0;
            }
            catch (Exception e)
            {
                LuaInterface.LuaDLL.luaL_error(l, e.ToString());
                return 0;
            }
        }

        static public void reg(IntPtr l)
        {
            getTypeTable(l, typeof(LuaUnityEvent_UnityEngine_EventSystems_BaseEventData).FullName);
            addMember(l, AddListener);
            addMember(l, RemoveListener);
            addMember(l, Invoke);
            // Passing UnityEventBase as the parent type links this table to the metatable
            // registered for that base class.
            createTypeMetatable(l, null, typeof(LuaUnityEvent_UnityEngine_EventSystems_BaseEventData), typeof(UnityEngine.Events.UnityEventBase));
        }

        static private bool checkType(IntPtr l, int p, out UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> ua)
        {
            LuaDelegate ld;
            // Raises a Lua error unless the argument is a function, before any wrapping is
            // attempted.
            LuaInterface.LuaDLL.luaL_checktype(l, p, LuaInterface.LuaTypes.LUA_TFUNCTION);
            checkType(l, p, out ld);
            // A delegate already built for this LuaDelegate is reused, which keeps identity stable
            // between AddListener and RemoveListener.
            if (ld.d != null)
            {
                ua = (UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>)ld.d;
                return true;
            }
            // The lambda below captures l, so l is replaced here with the L of the LuaState found
            // for the incoming pointer, not the pointer this call arrived with.
            l = LuaState.get(l).L;
            ua = new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>((v0) =>
            {
                // pushTry places an error handler on the stack and returns its index, and pcall
                // uses that index to catch Lua errors raised inside the listener.
                int error = pushTry(l);
                pushValue(l, v0);
                ld.pcall(1, error);
                // Resets the top to just below the handler, dropping the handler, the argument and
                // anything the call left. For example, if pushTry returns 6, settop(5) restores
                // the stack to its size before the callback ran.
                LuaInterface.LuaDLL.lua_settop(l, error - 1);
            });
            // The delegate is stored so the next conversion of this LuaDelegate takes the cached
            // branch above.
            ld.d = ua;
            return true;
        }
    }

    public class LuaUnityEvent_UnityEngine_Vector2 : LuaObject
    {
        public LuaUnityEvent_UnityEngine_Vector2() { }

        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        static public int AddListener(IntPtr l)
        {
            try
            {
                UnityEngine.Events.UnityEvent<UnityEngine.Vector2> self = checkSelf<UnityEngine.Events.UnityEvent<UnityEngine.Vector2>>(l);
                UnityEngine.Events.UnityAction<UnityEngine.Vector2> a1;
                checkType(l, 2, out a1);
                self.AddListener(a1);
                return 0;
            }
            catch (Exception e)
            {
                LuaInterface.LuaDLL.luaL_error(l, e.ToString());
                return 0;
            }
        }

        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        static public int RemoveListener(IntPtr l)
        {
            try
            {
            	UnityEngine.Events.UnityEvent<UnityEngine.Vector2> self = checkSelf<UnityEngine.Events.UnityEvent<UnityEngine.Vector2>>(l);
                UnityEngine.Events.UnityAction<UnityEngine.Vector2> a1;
                checkType(l, 2, out a1);
                self.RemoveListener(a1);
                return 0;
            }
            catch (Exception e)
            {
                LuaInterface.LuaDLL.luaL_error(l, e.ToString());
                return 0;
            }
        }

        [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
        static public int Invoke(IntPtr l)
        {
            try
            {
            	UnityEngine.Events.UnityEvent<UnityEngine.Vector2> self = checkSelf<UnityEngine.Events.UnityEvent<UnityEngine.Vector2>>(l);
                UnityEngine.Vector2 a1;
                // Uses the Vector2 overload of checkType to read the Lua value into the struct.
                checkType(l, 2, out a1);
                self.Invoke(a1);
                return 0;
            }
            catch (Exception e)
            {
                LuaInterface.LuaDLL.luaL_error(l, e.ToString());
                return 0;
            }
        }

        static public void reg(IntPtr l)
        {
            getTypeTable(l, typeof(LuaUnityEvent_UnityEngine_Vector2).FullName);
            addMember(l, AddListener);
            addMember(l, RemoveListener);
            addMember(l, Invoke);
            // Uses the same parent setup as the BaseEventData wrapper, with UnityEventBase as the
            // base type.
            createTypeMetatable(l, null, typeof(LuaUnityEvent_UnityEngine_Vector2), typeof(UnityEngine.Events.UnityEventBase));
        }

        static private bool checkType(IntPtr l, int p, out UnityEngine.Events.UnityAction<UnityEngine.Vector2> ua)
        {
            LuaDelegate ld;
            LuaInterface.LuaDLL.luaL_checktype(l, p, LuaInterface.LuaTypes.LUA_TFUNCTION);
            checkType(l, p, out ld);
            if (ld.d != null)
            {
                ua = (UnityEngine.Events.UnityAction<UnityEngine.Vector2>)ld.d;
                return true;
            }
            // Rebinds l the same way as the BaseEventData wrapper, for the closure below.
            l = LuaState.get(l).L;
            ua = new UnityEngine.Events.UnityAction<UnityEngine.Vector2>((v0) =>
            {
                int error = pushTry(l);
                pushValue(l, v0);
                ld.pcall(1, error);
                LuaInterface.LuaDLL.lua_settop(l, error - 1);
            });
            ld.d = ua;
            return true;
        }
    }
}
