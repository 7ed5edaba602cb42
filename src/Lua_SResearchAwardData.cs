/*
 * Exposes SResearchAwardData to Lua as read-only data: a no-argument constructor and nine getters.
 * Each getter takes the instance from slot 1, pushes one field and returns 1. reg passes null for
 * every setter, so assigning a field from Lua has no setter to call.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for SResearchAwardData. Every field is read-only to scripts, as the setters are not
/// public.
/// </summary>
public class Lua_SResearchAwardData : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// A script can call SResearchAwardData(). Because no setters are bound, the new object
			// keeps whatever values its constructor gave it.
			SResearchAwardData o=new SResearchAwardData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PlanID(IntPtr l) {
		try {
			SResearchAwardData self=(SResearchAwardData)checkSelf(l);
			pushValue(l,self.PlanID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SponsorCardType(IntPtr l) {
		try {
			SResearchAwardData self=(SResearchAwardData)checkSelf(l);
			// Each role (sponsor, assist, award) has a separate card-type field and card-count
			// field, so a script reads them as three pairs.
			pushValue(l,self.SponsorCardType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SponsorCardNum(IntPtr l) {
		try {
			SResearchAwardData self=(SResearchAwardData)checkSelf(l);
			pushValue(l,self.SponsorCardNum);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AssistCardType(IntPtr l) {
		try {
			SResearchAwardData self=(SResearchAwardData)checkSelf(l);
			pushValue(l,self.AssistCardType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AssistCardNum(IntPtr l) {
		try {
			SResearchAwardData self=(SResearchAwardData)checkSelf(l);
			pushValue(l,self.AssistCardNum);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AwardCardType(IntPtr l) {
		try {
			SResearchAwardData self=(SResearchAwardData)checkSelf(l);
			pushValue(l,self.AwardCardType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AwardCardNum(IntPtr l) {
		try {
			SResearchAwardData self=(SResearchAwardData)checkSelf(l);
			pushValue(l,self.AwardCardNum);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ElapsedTime(IntPtr l) {
		try {
			SResearchAwardData self=(SResearchAwardData)checkSelf(l);
			// ElapsedTime is pushed as stored, and the binding applies no unit conversion.
			pushValue(l,self.ElapsedTime);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Weight(IntPtr l) {
		try {
			SResearchAwardData self=(SResearchAwardData)checkSelf(l);
			// Weight is also passed through unchanged.
			pushValue(l,self.Weight);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"SResearchAwardData");
		// null in the setter slot makes each field read-only from Lua, and the true flag binds the
		// field to instances.
		addMember(l,"PlanID",get_PlanID,null,true);
		addMember(l,"SponsorCardType",get_SponsorCardType,null,true);
		addMember(l,"SponsorCardNum",get_SponsorCardNum,null,true);
		addMember(l,"AssistCardType",get_AssistCardType,null,true);
		addMember(l,"AssistCardNum",get_AssistCardNum,null,true);
		addMember(l,"AwardCardType",get_AwardCardType,null,true);
		addMember(l,"AwardCardNum",get_AwardCardNum,null,true);
		addMember(l,"ElapsedTime",get_ElapsedTime,null,true);
		addMember(l,"Weight",get_Weight,null,true);
		// The constructor is registered without a base type.
		createTypeMetatable(l,constructor, typeof(SResearchAwardData));
	}
}
