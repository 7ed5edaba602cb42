/*
 * Exposes TweenBase, a component deriving from MonoBehaviour, to Lua with three instance methods
 * and two static helpers. Instance wrappers take the component from stack index 1 and their
 * arguments from index 2. The static ones, with the _s suffix, read their arguments from index 1.
 * Wrappers that get a result push it and return 1, and the rest return 0.
 */
using Localization;
public class Lua_TweenBase : SLua.LuaObject {
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int OnEnable(System.IntPtr l) {
        try {
            TweenBase self = (TweenBase)checkSelf(l);
            self.OnEnable();
            return 0;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int SetText(System.IntPtr l) {
        try {
            TweenBase self = (TweenBase)checkSelf(l);
            string a1;
            checkType(l, 2, out a1);
            self.SetText(a1);
            return 0;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int SetTween(System.IntPtr l) {
        try {
            TweenBase self = (TweenBase)checkSelf(l);
            DG.Tweening.Tween a1;
            checkType(l, 2, out a1);
            UITweenClass a2;
            // The UITweenClass argument is read through the generic checkType, as is the callback
            // list in CallBack_s. Whatever SetTween returns is pushed back to Lua.
            checkType<UITweenClass>(l, 3, out a2);
            var ret = self.SetTween(a1,a2);
            pushValue(l, ret);
            return 1;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int CallBack_s(System.IntPtr l) {
        try {
            System.Collections.Generic.List<EventCallBackClass> a1;
            checkType<System.Collections.Generic.List<EventCallBackClass>>(l, 1, out a1);
            TweenBase.CallBack(a1);
            return 0;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int GetValueType_s(System.IntPtr l) {
        try {
            Game.Core.UITweenType a1;
            // checkEnum converts the Lua value at index 1 into a Game.Core.UITweenType before the
            // static lookup.
            checkEnum(l, 1, out a1);
            var ret = TweenBase.GetValueType(a1);
            pushValue(l, ret);
            return 1;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    public static void reg(System.IntPtr l) {
        getTypeTable(l, StringTable.TweenBaseTypeName());
        addMember(l, OnEnable);
        addMember(l, SetText);
        addMember(l, SetTween);
        addMember(l, CallBack_s);
        addMember(l, GetValueType_s);
        // No constructor is registered, so Lua works with TweenBase components supplied from C#.
        // MonoBehaviour is given as the parent type.
        createTypeMetatable(l, null, typeof(TweenBase), typeof(UnityEngine.MonoBehaviour));
    }
}
