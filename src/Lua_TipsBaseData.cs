/*
 * Lets Lua construct the object and get or set both properties by name. Getters take the object
 * from stack index 1 and push one value. Setters read the new value from index 2 as a Vector3 or a
 * Single and push nothing. Exceptions become Lua errors carrying the exception text.
 */
using Localization;
/// <summary>
/// Lua binding for App.Tips.TipsBaseInfo, exposing its show position and height.
/// </summary>
public class Lua_TipsBaseData : SLua.LuaObject {
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int constructor(System.IntPtr l) {
        try {
            App.Tips.TipsBaseInfo o = new App.Tips.TipsBaseInfo();
            pushValue(l, o);
            return 1;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_showPos(System.IntPtr l) {
        try {
            App.Tips.TipsBaseInfo self = (App.Tips.TipsBaseInfo)checkSelf(l);
            pushValue(l, self.ShowPos);
            return 1;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_showPos(System.IntPtr l) {
        try {
            App.Tips.TipsBaseInfo self = (App.Tips.TipsBaseInfo)checkSelf(l);
            UnityEngine.Vector3 v;
            // The converted Vector3 replaces ShowPos as a whole; no single component is changed in
            // place here.
            checkType(l, 2, out v);
            self.ShowPos = v;
            return 0;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_height(System.IntPtr l) {
        try {
            App.Tips.TipsBaseInfo self = (App.Tips.TipsBaseInfo)checkSelf(l);
            pushValue(l, self.Height);
            return 1;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_height(System.IntPtr l) {
        try {
            App.Tips.TipsBaseInfo self = (App.Tips.TipsBaseInfo)checkSelf(l);
            System.Single v;
            // Height is read as a Single, so a Lua number is narrowed to float precision before it
            // is stored.
            checkType(l, 2, out v);
            self.Height = v;
            return 0;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    public static void reg(System.IntPtr l) {
        getTypeTable(l, StringTable.TipsBaseDataTypeName());
        addMember(l, StringTable.ShowPosFieldName(), get_showPos, set_showPos, true);
        addMember(l, StringTable.HeightFieldName(), get_height, set_height, true);
        // The names Lua uses come from StringTable, and App.Clicks.ClickData is registered as the
        // parent type of this metatable.
        createTypeMetatable(l, constructor, typeof(App.Tips.TipsBaseInfo), typeof(App.Clicks.ClickData));
    }
}
