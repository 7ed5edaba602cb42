/*
 * Exposes the UITimer countdown to Lua. The five methods are thin wrappers that take the timer
 * from slot 1, read float arguments from the following slots and return nothing to Lua. TimeScale
 * and CurrentTime can be read and written as floats. ChangeHandler accepts a Lua function as an
 * Action<float>. Every failure is rethrown into Lua as an error with the exception text.
 */
using System;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Lua binding for the UITimer countdown; ChangeHandler is write-only, as a delegate is.
/// </summary>
public class Lua_UITimer : LuaObject {
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int StartCount(IntPtr l) {
		try {
			// The count includes self at index 1, so timer:StartCount(5) gives 2 and calls
			// StartCount(5f), while timer:StartCount(5,1) gives 3 and calls the two-float
			// overload.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(argc==2){
				UITimer self=(UITimer)checkSelf(l);
				System.Single a1;
				checkType(l,2,out a1);
				self.StartCount(a1);
				return 0;
			}
			else if(argc==3){
				UITimer self=(UITimer)checkSelf(l);
				System.Single a1;
				checkType(l,2,out a1);
				System.Single a2;
				checkType(l,3,out a2);
				self.StartCount(a1,a2);
				return 0;
			}
			// Any other count, for example a call with no arguments (argc 1), ends here as a Lua
			// error.
			lua.LuaDLL.luaL_error(l,"No matched override function StartCount to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int PauseCount(IntPtr l) {
		try {
			UITimer self=(UITimer)checkSelf(l);
			self.PauseCount();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int StopCount(IntPtr l) {
		try {
			UITimer self=(UITimer)checkSelf(l);
			self.StopCount();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetTime(IntPtr l) {
		try {
			UITimer self=(UITimer)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			self.SetTime(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetSliderValue(IntPtr l) {
		try {
			UITimer self=(UITimer)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			self.SetSliderValue(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_ChangeHandler(IntPtr l) {
		try {
			UITimer self=(UITimer)checkSelf(l);
			System.Action<float> v;
			// checkDelegate picks the operation: 0 replaces the handler, 1 adds to it and 2
			// removes from it. Any other value leaves the handler unchanged and still returns 0.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			switch(op){
			case 0:
				self.ChangeHandler=v;
				break;
			case 1:
				self.ChangeHandler+=v;
				break;
			case 2:
				self.ChangeHandler-=v;
				break;
			}
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_TimeScale(IntPtr l) {
		try {
			UITimer self=(UITimer)checkSelf(l);
			pushValue(l,self.TimeScale);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_TimeScale(IntPtr l) {
		try {
			UITimer self=(UITimer)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.TimeScale=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_CurrentTime(IntPtr l) {
		try {
			UITimer self=(UITimer)checkSelf(l);
			pushValue(l,self.CurrentTime);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_CurrentTime(IntPtr l) {
		try {
			UITimer self=(UITimer)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.CurrentTime=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"UITimer");
		// Without a name argument, each method is registered under the name of its callback.
		addMember(l,StartCount);
		addMember(l,PauseCount);
		addMember(l,StopCount);
		addMember(l,SetTime);
		addMember(l,SetSliderValue);
		// ChangeHandler has no getter, so Lua can only assign, add or remove a handler, never read
		// it back.
		addMember(l,"ChangeHandler",null,set_ChangeHandler,true);
		addMember(l,"TimeScale",get_TimeScale,set_TimeScale,true);
		addMember(l,"CurrentTime",get_CurrentTime,set_CurrentTime,true);
		// Parent type MonoBehaviour lets members that are not registered here resolve through its
		// binding.
		createTypeMetatable(l,null, typeof(UITimer),typeof(UnityEngine.MonoBehaviour));
	}
}
