/*
 * Binds SBaseCardData into Lua so scripts can create instances and read twenty of its fields, none
 * of which can be assigned from Lua. reg opens the "SBaseCardData" type table, adds each getter
 * under the name of the field it reads, then finishes the table with createTypeMetatable. At run
 * time Lua calls a getter with the object as receiver, and the getter casts it, pushes that
 * field's value and returns the count of pushed results. Every callback catches exceptions and
 * re-raises them as Lua errors.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_SBaseCardData : LuaObject {
	public Lua_SBaseCardData() {}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			SBaseCardData o = new SBaseCardData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// ToString keeps the stack trace in the message. luaL_error does not return normally,
			// so this return 0 is never seen by Lua as a result count.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDCard(IntPtr l) {
		try {
			// If the receiver is not an SBaseCardData, the cast throws InvalidCastException, which
			// the catch reports to the script as a Lua error instead of letting it pass into
			// native code.
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			// The pushValue overload is picked from the field's C# type, and the value is read at
			// the moment of each call, so nothing is cached between reads.
			pushValue(l,self.IDCard);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CardType(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.CardType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RareLevel(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.RareLevel);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Cost(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.Cost);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BornRange(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.BornRange);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NpcId(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.NpcId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GroupId(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.GroupId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SkillId(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.SkillId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CompositeCost(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.CompositeCost);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DestroyCost(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.DestroyCost);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectRange(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.EffectRange);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectType(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.EffectType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AreaSizeX(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			// AreaSizeX and AreaSizeZ are separate getters, so a script reads the pair with two
			// member accesses.
			pushValue(l,self.AreaSizeX);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AreaSizeZ(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.AreaSizeZ);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TechnoIdLv1(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			// The four TechnoIdLv getters share this pattern, and each is registered by name in
			// reg. Adding a fifth level needs both a new getter and its own addMember line.
			pushValue(l,self.TechnoIdLv1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TechnoIdLv2(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.TechnoIdLv2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TechnoIdLv3(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.TechnoIdLv3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TechnoIdLv4(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.TechnoIdLv4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Order(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			pushValue(l,self.Order);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsOpen(IntPtr l) {
		try {
			SBaseCardData self=(SBaseCardData)checkSelf(l);
			// This wrapper adds no check of its own, so a script gets the stored IsOpen value as
			// it is, false included.
			pushValue(l,self.IsOpen);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// getTypeTable has to run first, because the addMember calls below attach to the table it
		// opens. createTypeMetatable at the end finishes that table.
		getTypeTable(l,"SBaseCardData");
		// Passing null as the setter registers no write path, so assigning IDCard from Lua has no
		// setter to call; the same holds for every member registered here.
		addMember(l,"IDCard",get_IDCard,null,true);
		addMember(l,"CardType",get_CardType,null,true);
		addMember(l,"RareLevel",get_RareLevel,null,true);
		addMember(l,"Cost",get_Cost,null,true);
		addMember(l,"BornRange",get_BornRange,null,true);
		addMember(l,"NpcId",get_NpcId,null,true);
		addMember(l,"GroupId",get_GroupId,null,true);
		addMember(l,"SkillId",get_SkillId,null,true);
		addMember(l,"CompositeCost",get_CompositeCost,null,true);
		addMember(l,"DestroyCost",get_DestroyCost,null,true);
		addMember(l,"EffectRange",get_EffectRange,null,true);
		addMember(l,"EffectType",get_EffectType,null,true);
		addMember(l,"AreaSizeX",get_AreaSizeX,null,true);
		addMember(l,"AreaSizeZ",get_AreaSizeZ,null,true);
		addMember(l,"TechnoIdLv1",get_TechnoIdLv1,null,true);
		addMember(l,"TechnoIdLv2",get_TechnoIdLv2,null,true);
		addMember(l,"TechnoIdLv3",get_TechnoIdLv3,null,true);
		addMember(l,"TechnoIdLv4",get_TechnoIdLv4,null,true);
		addMember(l,"Order",get_Order,null,true);
		addMember(l,"IsOpen",get_IsOpen,null,true);
		// Binds constructor as the function Lua calls to create an SBaseCardData and ties the
		// table to typeof(SBaseCardData).
		createTypeMetatable(l,constructor, typeof(SBaseCardData));
	}
}
