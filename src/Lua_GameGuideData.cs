/*
 * Exposes Game.Core.GuideManager to Lua under the name GameGuideData: instance methods, the static
 * Instance, callback fields that Lua can assign but not read, and two boolean properties routed
 * through getter and setter methods. Instance wrappers fetch their target with checkSelf from
 * stack index 1 and read arguments from index 2 on. Lua must therefore call them on a GuideManager
 * object, as with colon syntax. reg fills the table and then attaches the GuideManager metatable
 * and constructor.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_GameGuideData : LuaObject {
	public Lua_GameGuideData() {}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Game.Core.GuideManager o;
			o=new Game.Core.GuideManager();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MoveCamera(IntPtr l) {
		try {
			// checkSelf takes the object from index 1, and the cast requires it to be a
			// GuideManager. The Vector3 and Single follow at indices 2 and 3 and are passed in
			// that order.
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			UnityEngine.Vector3 a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			self.MoveCamera(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LockCamera(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			// The Boolean read from index 2 goes straight to LockCamera; GuideLockCamera below is
			// read and set through different methods.
			self.LockCamera(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClickUICallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			UnityEngine.GameObject a1;
			// Index 2 must convert to a UnityEngine.GameObject before ClickUICallBack runs.
			checkType(l,2,out a1);
			self.ClickUICallBack(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Click3DCallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			// Parameterless wrappers like this one read only the object at index 1, and any extra
			// Lua arguments are ignored.
			self.Click3DCallBack();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DragUICallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			self.DragUICallBack();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DragScreenCallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			self.DragScreenCallBack();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MoveCameraCallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			self.MoveCameraCallBack();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int BaseBuildHalfHpCallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			self.BaseBuildHalfHpCallBack();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Instance(IntPtr l) {
		try {
			// Reads the static Instance on every access, so Lua sees whatever object it holds at
			// that moment.
			pushValue(l,Game.Core.GuideManager.Instance);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_clickUICallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Action<UnityEngine.GameObject> v;
			// checkDelegate converts index 2 to Action<GameObject>. It returns 0 to replace the
			// field, 1 to add v and 2 to remove v; any other code leaves the field as it was. The
			// six setters below follow the same scheme with the parameterless Action.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			// Assigning with op 0 drops every handler already attached, including any added from
			// C#.
			if(op==0) self.clickUICallBack=v;
			else if(op==1) self.clickUICallBack+=v;
			else if(op==2) self.clickUICallBack-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_click3dCallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.click3dCallBack=v;
			else if(op==1) self.click3dCallBack+=v;
			else if(op==2) self.click3dCallBack-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dragUICallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.dragUICallBack=v;
			else if(op==1) self.dragUICallBack+=v;
			else if(op==2) self.dragUICallBack-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dragScreenCallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.dragScreenCallBack=v;
			else if(op==1) self.dragScreenCallBack+=v;
			else if(op==2) self.dragScreenCallBack-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_moveCameraCallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.moveCameraCallBack=v;
			else if(op==1) self.moveCameraCallBack+=v;
			else if(op==2) self.moveCameraCallBack-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_baseBuildHalfHpCallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.baseBuildHalfHpCallBack=v;
			else if(op==1) self.baseBuildHalfHpCallBack+=v;
			else if(op==2) self.baseBuildHalfHpCallBack-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_baseDeathCallBack(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.baseDeathCallBack=v;
			else if(op==1) self.baseDeathCallBack+=v;
			else if(op==2) self.baseDeathCallBack-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsSelectCard(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			// IsSelectCard is a Lua-side property backed by GetIsSelectCard and SetIsSelectCard,
			// so every read and write calls those methods.
			pushValue(l,self.GetIsSelectCard());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsSelectCard(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Boolean v;
			// The assigned value sits at index 2 and must convert to Boolean.
			checkType(l,2,out v);
			self.SetIsSelectCard(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GuideLockCamera(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			// GuideLockCamera is read through GetGuideLockCamera, a separate call from the
			// LockCamera method wrapped above.
			pushValue(l,self.GetGuideLockCamera());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GuideLockCamera(IntPtr l) {
		try {
			Game.Core.GuideManager self=(Game.Core.GuideManager)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.SetGuideLockCamera(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// Opens the GameGuideData table that every addMember below writes into, so
		// createTypeMetatable must come last.
		getTypeTable(l,"GameGuideData");
		addMember(l,MoveCamera);
		addMember(l,LockCamera);
		addMember(l,ClickUICallBack);
		addMember(l,Click3DCallBack);
		addMember(l,DragUICallBack);
		addMember(l,DragScreenCallBack);
		addMember(l,MoveCameraCallBack);
		addMember(l,BaseBuildHalfHpCallBack);
		// The false flag marks Instance as static, and its null setter makes it read-only.
		addMember(l,"Instance",get_Instance,null,false);
		// Each callback field gets a null getter, so Lua can only assign it. The true flag marks
		// it as an instance member reached through a GuideManager object.
		addMember(l,"clickUICallBack",null,set_clickUICallBack,true);
		addMember(l,"click3dCallBack",null,set_click3dCallBack,true);
		addMember(l,"dragUICallBack",null,set_dragUICallBack,true);
		addMember(l,"dragScreenCallBack",null,set_dragScreenCallBack,true);
		addMember(l,"moveCameraCallBack",null,set_moveCameraCallBack,true);
		addMember(l,"baseBuildHalfHpCallBack",null,set_baseBuildHalfHpCallBack,true);
		addMember(l,"baseDeathCallBack",null,set_baseDeathCallBack,true);
		// IsSelectCard and GuideLockCamera are the only members here with both a getter and a
		// setter.
		addMember(l,"IsSelectCard",get_IsSelectCard,set_IsSelectCard,true);
		addMember(l,"GuideLockCamera",get_GuideLockCamera,set_GuideLockCamera,true);
		// Binds the table to Game.Core.GuideManager and registers constructor for Lua calls to
		// GameGuideData.
		createTypeMetatable(l,constructor, typeof(Game.Core.GuideManager));
	}
}
