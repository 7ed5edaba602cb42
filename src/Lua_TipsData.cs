/*
 * Gives Lua a constructor for the tips type and one read-write property. Both the getter and the
 * setter take the object from stack index 1, and the setter reads the new Vector3 from index 2.
 */
using Localization;
/// <summary>
/// Lua binding for App.Tips.TipsInfo; only the show position is exposed here.
/// </summary>
public class Lua_TipsData : SLua.LuaObject {
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int constructor(System.IntPtr l) {
        try {
            App.Tips.TipsInfo o = new App.Tips.TipsInfo();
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
            App.Tips.TipsInfo self = (App.Tips.TipsInfo)checkSelf(l);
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
            App.Tips.TipsInfo self = (App.Tips.TipsInfo)checkSelf(l);
            UnityEngine.Vector3 v;
            checkType(l, 2, out v);
            self.ShowPos = v;
            return 0;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    public static void reg(System.IntPtr l) {
        getTypeTable(l, StringTable.TipsDataTypeName());
        addMember(l, StringTable.ShowPosFieldName(), get_showPos, set_showPos, true);
        // Like Lua_TipsBaseData, this uses StringTable.ShowPosFieldName for the property and names
        // ClickData as the parent type; only the type name, from TipsDataTypeName, differs.
        createTypeMetatable(l, constructor, typeof(App.Tips.TipsInfo), typeof(App.Clicks.ClickData));
    }
}
