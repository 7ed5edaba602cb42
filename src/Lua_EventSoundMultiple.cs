/// <summary>
/// Exposes EventSoundMultiple, another AudioBase subtype, to Lua. It offers three pointer-event
/// handlers, a PlayCustom that takes no argument, IsSelectEventType and the soundClassGroupList
/// property. The drag and drop callbacks each read a PointerEventData from stack index 2, forward
/// it to the matching instance method and return nothing, so Lua code can relay UI events it
/// receives to this object.
/// </summary>
public class Lua_EventSoundMultiple : SLua.LuaObject {
	public Lua_EventSoundMultiple() {}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(System.IntPtr l) {
		try {
			EventSoundMultiple o=new EventSoundMultiple();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int OnBeginDrag(System.IntPtr l) {
		try {
			EventSoundMultiple self=(EventSoundMultiple)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			// checkType with the generic PointerEventData form fetches the C# object wrapped at
			// index 2 and casts it to PointerEventData.
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l,2,out a1);
			self.OnBeginDrag(a1);
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int OnEndDrag(System.IntPtr l) {
		try {
			EventSoundMultiple self=(EventSoundMultiple)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l,2,out a1);
			// OnEndDrag and OnDrop follow the same shape as OnBeginDrag, differing only in the
			// instance method called.
			self.OnEndDrag(a1);
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int OnDrop(System.IntPtr l) {
		try {
			EventSoundMultiple self=(EventSoundMultiple)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l,2,out a1);
			self.OnDrop(a1);
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int PlayCustom(System.IntPtr l) {
		try {
			EventSoundMultiple self=(EventSoundMultiple)SLua.LuaObject.checkSelf(l);
			// Unlike EventSound.PlayCustom, this one reads no argument, so anything Lua passes
			// after self is not looked at.
			self.PlayCustom();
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
			EventSoundMultiple self=(EventSoundMultiple)SLua.LuaObject.checkSelf(l);
			SoundEventType a1;
			// This is the same enum-to-SoundClass query as in EventSound: the SoundEventType comes
			// from index 2 and one SoundClass is pushed back.
			SLua.LuaObject.checkEnum<SoundEventType>(l,2,out a1);
			SoundClass o=self.IsSelectEventType(a1);
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_soundClassGroupList(System.IntPtr l) {
		try {
			EventSoundMultiple self=(EventSoundMultiple)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.soundClassGroupList);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_soundClassGroupList(System.IntPtr l) {
		try {
			EventSoundMultiple self=(EventSoundMultiple)SLua.LuaObject.checkSelf(l);
			System.Collections.Generic.List<SoundClassGroup> v;
			// Expects a List of SoundClassGroup at index 2 and assigns that list object wholesale,
			// replacing the previous reference.
			SLua.LuaObject.checkType<System.Collections.Generic.List<SoundClassGroup>>(l,2,out v);
			self.soundClassGroupList=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"EventSoundMultiple");
		// Methods are registered by delegate name, so these keep their C# names in Lua; none ends
		// in _s, so all are instance methods.
		SLua.LuaObject.addMember(l,OnBeginDrag);
		SLua.LuaObject.addMember(l,OnEndDrag);
		SLua.LuaObject.addMember(l,OnDrop);
		SLua.LuaObject.addMember(l,PlayCustom);
		SLua.LuaObject.addMember(l,IsSelectEventType);
		SLua.LuaObject.addMember(l,"soundClassGroupList",get_soundClassGroupList,set_soundClassGroupList,true);
		// Must follow every addMember call, since it completes the type table; the constructor and
		// the AudioBase parent are linked here.
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(EventSoundMultiple),typeof(AudioBase));
	}
}
