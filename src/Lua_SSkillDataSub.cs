/*
 * Exposes SSkillDataSub to Lua scripts through SLua as a type that Lua can construct and whose
 * fields Lua can read but not assign. reg builds the Lua-side type: it opens the type table by
 * name, attaches one getter callback per field with no setter, and then creates the metatable that
 * ties in the constructor and the C# type. Member registration therefore has to happen between
 * those two calls. Every callback has the same shape: it takes the instance from the Lua stack,
 * pushes one value and reports one result. Any .NET exception is turned into a Lua error so it
 * does not cross the native boundary.
 */
using System;
using LuaInterface;
using SLua;
using UnityEngine;
/// <summary>
/// Holds only static callbacks and no state of its own, so all data lives on the SSkillDataSub
/// instances that Lua passes in.
/// </summary>
public class Lua_SSkillDataSub : LuaObject {
	/// <summary>
	/// The attribute marks the method as a native callback target, which ahead-of-time platforms
	/// require before a managed static method can be handed to Lua as a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// Uses the parameterless constructor, so any arguments supplied from Lua are ignored
			// and every field starts at its default value.
			SSkillDataSub o = new SSkillDataSub();
			// pushValue places the new object on the Lua stack; returning 1 tells Lua that exactly
			// one result was pushed.
			pushValue(l, o);
			return 1;
		}
		catch(Exception e) {
			// Converts the exception into a Lua error, using ToString so the message carries the
			// stack trace; the failure then surfaces in the calling script instead of escaping
			// through native code.
			LuaDLL.luaL_error(l, e.ToString());
			// Reports zero results on the error path.
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDSkillSub(IntPtr l) {
		try {
			// checkSelf takes the instance from the first stack slot, which is the receiver in a
			// Lua expression like obj.IDSkillSub. If that object is not an SSkillDataSub, the cast
			// throws and the catch below reports it as a Lua error.
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			// The field is read at call time, so Lua always sees the current value rather than a
			// copy taken at registration.
			pushValue(l,self.IDSkillSub);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SkillType(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			// Same pattern as get_IDSkillSub: one field pushed, one result reported.
			pushValue(l,self.SkillType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CoolDownTime(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			// Whatever type CoolDownTime has, pushValue picks the matching Lua representation;
			// this wrapper does no conversion or range check of its own.
			pushValue(l,self.CoolDownTime);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDName(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PrefabName(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.PrefabName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDIntro(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDIntro);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SkillIcon(IntPtr l) {
		try {
			// SkillIcon, SkillGrayIcon and WholeIcon are three separate fields with three separate
			// getters, and no fallback from one to another happens here.
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.SkillIcon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SkillGrayIcon(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.SkillGrayIcon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_WholeIcon(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.WholeIcon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CanUseToEnemy(IntPtr l) {
		try {
			// CanUseToEnemy, CanUseToNeutral and CanUseToFriend are exposed independently, so any
			// rule combining them has to live in the Lua caller.
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.CanUseToEnemy);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CanUseToNeutral(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.CanUseToNeutral);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CanUseToFriend(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.CanUseToFriend);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NeedTarget(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.NeedTarget);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LookAtTarget(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.LookAtTarget);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AttackDistance(IntPtr l) {
		try {
			// Pushed exactly as stored, with no unit conversion or clamping.
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.AttackDistance);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ActionName(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.ActionName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamage1(IntPtr l) {
		try {
			// The damage, bullet and shoot-time values come in eight numbered triples, each field
			// with its own getter, so Lua cannot index them by number and must name each one.
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDDamage1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BulletName1(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.BulletName1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShootTime1(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.ShootTime1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamage2(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDDamage2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BulletName2(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.BulletName2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShootTime2(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.ShootTime2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamage3(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDDamage3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BulletName3(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.BulletName3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShootTime3(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.ShootTime3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamage4(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDDamage4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BulletName4(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.BulletName4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShootTime4(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.ShootTime4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamage5(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDDamage5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BulletName5(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.BulletName5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShootTime5(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.ShootTime5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamage6(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDDamage6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BulletName6(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.BulletName6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShootTime6(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.ShootTime6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamage7(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDDamage7);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BulletName7(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.BulletName7);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShootTime7(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.ShootTime7);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamage8(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.IDDamage8);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BulletName8(IntPtr l) {
		try {
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.BulletName8);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShootTime8(IntPtr l) {
		try {
			// Last of the numbered triples; a new slot needs both a getter like this one and a
			// matching addMember line in reg.
			SSkillDataSub self=(SSkillDataSub)checkSelf(l);
			pushValue(l,self.ShootTime8);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// Opens the type table under this name, which is the name Lua code uses for the type; the
		// addMember calls that follow fill this table.
		getTypeTable(l,"SLua.SSkillDataSub");
		// The third argument is the getter and the fourth a null setter, so assignment from Lua
		// has no handler. The final true registers the member on instances, so it is read through
		// an object rather than through the type itself.
		addMember(l,"IDSkillSub",get_IDSkillSub,null,true);
		addMember(l,"SkillType",get_SkillType,null,true);
		addMember(l,"CoolDownTime",get_CoolDownTime,null,true);
		addMember(l,"IDName",get_IDName,null,true);
		addMember(l,"PrefabName",get_PrefabName,null,true);
		addMember(l,"IDIntro",get_IDIntro,null,true);
		addMember(l,"SkillIcon",get_SkillIcon,null,true);
		addMember(l,"SkillGrayIcon",get_SkillGrayIcon,null,true);
		addMember(l,"WholeIcon",get_WholeIcon,null,true);
		addMember(l,"CanUseToEnemy",get_CanUseToEnemy,null,true);
		addMember(l,"CanUseToNeutral",get_CanUseToNeutral,null,true);
		addMember(l,"CanUseToFriend",get_CanUseToFriend,null,true);
		addMember(l,"NeedTarget",get_NeedTarget,null,true);
		addMember(l,"LookAtTarget",get_LookAtTarget,null,true);
		addMember(l,"AttackDistance",get_AttackDistance,null,true);
		addMember(l,"ActionName",get_ActionName,null,true);
		// The numbered fields are registered in the same order their getters appear above; each
		// name string must match the field name Lua scripts use.
		addMember(l,"IDDamage1",get_IDDamage1,null,true);
		addMember(l,"BulletName1",get_BulletName1,null,true);
		addMember(l,"ShootTime1",get_ShootTime1,null,true);
		addMember(l,"IDDamage2",get_IDDamage2,null,true);
		addMember(l,"BulletName2",get_BulletName2,null,true);
		addMember(l,"ShootTime2",get_ShootTime2,null,true);
		addMember(l,"IDDamage3",get_IDDamage3,null,true);
		addMember(l,"BulletName3",get_BulletName3,null,true);
		addMember(l,"ShootTime3",get_ShootTime3,null,true);
		addMember(l,"IDDamage4",get_IDDamage4,null,true);
		addMember(l,"BulletName4",get_BulletName4,null,true);
		addMember(l,"ShootTime4",get_ShootTime4,null,true);
		addMember(l,"IDDamage5",get_IDDamage5,null,true);
		addMember(l,"BulletName5",get_BulletName5,null,true);
		addMember(l,"ShootTime5",get_ShootTime5,null,true);
		addMember(l,"IDDamage6",get_IDDamage6,null,true);
		addMember(l,"BulletName6",get_BulletName6,null,true);
		addMember(l,"ShootTime6",get_ShootTime6,null,true);
		addMember(l,"IDDamage7",get_IDDamage7,null,true);
		addMember(l,"BulletName7",get_BulletName7,null,true);
		addMember(l,"ShootTime7",get_ShootTime7,null,true);
		addMember(l,"IDDamage8",get_IDDamage8,null,true);
		addMember(l,"BulletName8",get_BulletName8,null,true);
		addMember(l,"ShootTime8",get_ShootTime8,null,true);
		// Must come after every addMember call. It turns the table into the type's metatable,
		// attaches the constructor so that calling the type from Lua creates a new SSkillDataSub,
		// and associates the table with the C# type.
		createTypeMetatable(l,constructor, typeof(SSkillDataSub));
	}
}
