/*
 * Exposes DialogData to Lua scripts through SLua. reg builds the Lua type table named DialogData,
 * attaches a getter and setter pair for each of its six fields, and then creates the metatable
 * that links the constructor and the CameraDataBase parent. Every callback follows the same
 * protocol. The object sits at stack index 1 and any argument at index 2. The return value is the
 * count of values pushed back, and a C# exception becomes a Lua error instead of escaping into
 * native code.
 */
using App.Clicks;
using Game.Core;

public class Lua_DialogData : SLua.LuaObject {
	public Lua_DialogData() {}
	/// <summary>
	/// The MonoPInvokeCallback attribute lets this static method be handed to native Lua code as a
	/// LuaCSFunction, which ahead-of-time builds require; every callback in these bindings carries
	/// it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(System.IntPtr l) {
		try {
			// Creates a DialogData with its parameterless constructor; the one pushed value is
			// what a Lua call of DialogData() receives, hence the return of 1.
			DialogData o=new DialogData();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_personName(System.IntPtr l) {
		try {
			// checkSelf reads the object at stack index 1, the one the field was accessed on; if
			// it is not a DialogData the cast throws and the catch reports that as a Lua error.
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.personName);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_personName(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			string v;
			// The new value arrives at stack index 2, after self at index 1; setters push nothing
			// and so return 0.
			SLua.LuaObject.checkType(l,2,out v);
			self.personName=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_personIcon(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.personIcon);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_personIcon(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			string v;
			SLua.LuaObject.checkType(l,2,out v);
			self.personIcon=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_meg(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.meg);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_meg(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			string v;
			SLua.LuaObject.checkType(l,2,out v);
			self.meg=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_isLeft(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.isLeft);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_isLeft(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			bool v;
			// isLeft and single are read as bool at index 2, unlike the four string fields.
			SLua.LuaObject.checkType(l,2,out v);
			self.isLeft=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_audioName(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.audioName);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_audioName(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			string v;
			SLua.LuaObject.checkType(l,2,out v);
			self.audioName=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_single(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.single);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_single(System.IntPtr l) {
		try {
			DialogData self=(DialogData)SLua.LuaObject.checkSelf(l);
			bool v;
			SLua.LuaObject.checkType(l,2,out v);
			self.single=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"DialogData");
		// Each addMember call binds a Lua field name to its getter and setter; the final true
		// registers it as an instance member, so it is read on DialogData objects rather than on
		// the type.
		SLua.LuaObject.addMember(l,"personName",get_personName,set_personName,true);
		SLua.LuaObject.addMember(l,"personIcon",get_personIcon,set_personIcon,true);
		SLua.LuaObject.addMember(l,"meg",get_meg,set_meg,true);
		SLua.LuaObject.addMember(l,"isLeft",get_isLeft,set_isLeft,true);
		SLua.LuaObject.addMember(l,"audioName",get_audioName,set_audioName,true);
		SLua.LuaObject.addMember(l,"single",get_single,set_single,true);
		// Must come last, because it completes the type table built above. It sets the constructor
		// called from Lua and names CameraDataBase as the parent, so inherited members resolve
		// through its metatable.
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(DialogData),typeof(CameraDataBase));
	}
}
