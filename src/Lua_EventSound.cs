/// <summary>
/// Exposes EventSound, an AudioBase subtype, to Lua. It offers a constructor, PlayCustom taking a
/// string, IsSelectEventType mapping a SoundEventType to a SoundClass, and the soundClassList
/// property; reg builds the table and the metatable with AudioBase as parent.
/// </summary>
public class Lua_EventSound : SLua.LuaObject {
	public Lua_EventSound() {}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(System.IntPtr l) {
		try {
			EventSound o=new EventSound();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int PlayCustom(System.IntPtr l) {
		try {
			EventSound self=(EventSound)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l,2,out a1);
			self.PlayCustom(a1);
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int IsSelectEventType(System.IntPtr l) {
		try {
			EventSound self=(EventSound)SLua.LuaObject.checkSelf(l);
			SoundEventType a1;
			// checkEnum reads the SoundEventType from stack index 2 as an integer, so scripts pass
			// the enum's numeric value rather than its name.
			SLua.LuaObject.checkEnum<SoundEventType>(l,2,out a1);
			SoundClass o=self.IsSelectEventType(a1);
			// The SoundClass result is pushed as the single return value of the Lua call.
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_soundClassList(System.IntPtr l) {
		try {
			EventSound self=(EventSound)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.soundClassList);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_soundClassList(System.IntPtr l) {
		try {
			EventSound self=(EventSound)SLua.LuaObject.checkSelf(l);
			System.Collections.Generic.List<SoundClass> v;
			SLua.LuaObject.checkType<System.Collections.Generic.List<SoundClass>>(l,2,out v);
			// Assigns the list object obtained from Lua in place of the current one; nothing is
			// merged with the old list.
			self.soundClassList=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"EventSound");
		SLua.LuaObject.addMember(l,PlayCustom);
		SLua.LuaObject.addMember(l,IsSelectEventType);
		SLua.LuaObject.addMember(l,"soundClassList",get_soundClassList,set_soundClassList,true);
		// AudioBase as parent lets Lua find members registered on AudioBase through EventSound
		// objects.
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(EventSound),typeof(AudioBase));
	}
}
