/*
 * Binds DragData for Lua. It provides a constructor plus one bool property, editorCardWithGroup,
 * which is read and written through getter and setter callbacks, with ClickData registered as the
 * parent type so ClickData members stay reachable from Lua.
 */
using App.Clicks;
using App.Drags;

public class Lua_DragData : SLua.LuaObject {
	public Lua_DragData() {}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(System.IntPtr l) {
		try {
			DragData o=new DragData();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_editorCardWithGroup(System.IntPtr l) {
		try {
			DragData self=(DragData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.editorCardWithGroup);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_editorCardWithGroup(System.IntPtr l) {
		try {
			DragData self=(DragData)SLua.LuaObject.checkSelf(l);
			bool v;
			// Reads the new flag from stack index 2; the setter pushes nothing, so it returns 0.
			SLua.LuaObject.checkType(l,2,out v);
			self.editorCardWithGroup=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"DragData");
		SLua.LuaObject.addMember(l,"editorCardWithGroup",get_editorCardWithGroup,set_editorCardWithGroup,true);
		// Runs after addMember so the property is already on the type table when the metatable is
		// created.
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(DragData),typeof(ClickData));
	}
}
