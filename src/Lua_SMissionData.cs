/*
 * Exposes SMissionData to Lua through SLua as a constructor plus nine read-only property getters.
 * RegisterType builds the type table on a Lua state, attaches each getter under its Lua name, and
 * then creates the metatable that binds the constructor to SMissionData. Each callback reads its
 * input from the Lua stack and pushes one value. It returns how many results it pushed, and an
 * exception becomes a Lua error.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_SMissionData : LuaObject {
	public Lua_SMissionData() {
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			SMissionData o;
			o=new SMissionData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// Passes the full exception text, stack trace included, into a Lua error so the script
			// side sees why the call failed.
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MissionID(IntPtr l) {
		try {
			// checkSelf fetches the receiver from the Lua stack. A receiver of another type makes
			// the cast throw, and the catch reports that as a Lua error.
			SMissionData self=(SMissionData)checkSelf(l);
			pushValue(l,self.MissionID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type(IntPtr l) {
		try {
			SMissionData self=(SMissionData)checkSelf(l);
			pushValue(l,self.Type);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MutualExclusion(IntPtr l) {
		try {
			SMissionData self=(SMissionData)checkSelf(l);
			pushValue(l,self.MutualExclusion);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RandomWeight(IntPtr l) {
		try {
			SMissionData self=(SMissionData)checkSelf(l);
			pushValue(l,self.RandomWeight);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Rank(IntPtr l) {
		try {
			SMissionData self=(SMissionData)checkSelf(l);
			pushValue(l,self.Rank);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NameId(IntPtr l) {
		try {
			SMissionData self=(SMissionData)checkSelf(l);
			pushValue(l,self.NameId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ContentId(IntPtr l) {
		try {
			SMissionData self=(SMissionData)checkSelf(l);
			pushValue(l,self.ContentId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AmountNeed(IntPtr l) {
		try {
			SMissionData self=(SMissionData)checkSelf(l);
			pushValue(l,self.AmountNeed);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RewardGold(IntPtr l) {
		try {
			SMissionData self=(SMissionData)checkSelf(l);
			pushValue(l,self.RewardGold);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	static public void RegisterType(IntPtr l) {
		getTypeTable(l,"SMissionData");
		// A null setter leaves the field read-only from Lua, and the true flag registers it as an
		// instance member rather than a static one.
		addMember(l,"MissionID",get_MissionID,null,true);
		addMember(l,"Type",get_Type,null,true);
		addMember(l,"MutualExclusion",get_MutualExclusion,null,true);
		addMember(l,"RandomWeight",get_RandomWeight,null,true);
		addMember(l,"Rank",get_Rank,null,true);
		addMember(l,"NameId",get_NameId,null,true);
		addMember(l,"ContentId",get_ContentId,null,true);
		addMember(l,"AmountNeed",get_AmountNeed,null,true);
		addMember(l,"RewardGold",get_RewardGold,null,true);
		// Runs after every addMember call so that the metatable is built from the finished type
		// table.
		createTypeMetatable(l,constructor, typeof(SMissionData));
	}
}
