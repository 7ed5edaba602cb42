/*
 * Exposes SSkillDataDamage objects to Lua scripts. reg builds a type table named
 * SLua.SSkillDataDamage, attaches one getter per data member and installs a metatable whose
 * constructor makes a new instance with the parameterless constructor. Every getter takes the same
 * path: checkSelf reads the C# object from the first Lua stack slot, pushValue converts the member
 * to a Lua value, and the method returns 1, the number of results left on the stack. Any exception
 * from those steps is turned into a Lua error carrying the exception's full ToString text.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for SSkillDataDamage. Every field is read-only to scripts, as the setters are not
/// public.
/// </summary>
public class Lua_SSkillDataDamage : LuaObject {
	/// <summary>
	/// Reads nothing from the stack, so any values a script passes to the constructor are ignored.
	/// It returns 1 because exactly one value, the new object, is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		// The try block stops CLR exceptions from leaving a callback that native Lua invokes; the
		// catch reports them through luaL_error instead.
		try {
			SSkillDataDamage o=new SSkillDataDamage();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			// On this path the 0 states that no results were pushed.
			return 0;
		}
	}
	/// <summary>
	/// This is the shape every get_ method below shares. checkSelf takes the instance from stack
	/// slot 1, and the cast throws InvalidCastException if that slot holds some other bound type.
	/// That exception is reported through the catch like any other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamage(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			// The pushValue overload is chosen at compile time from the static type of IDDamage.
			// If that member's type changes, what Lua receives changes once this file is
			// recompiled.
			pushValue(l,self.IDDamage);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamageName(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDDamageName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDDamageIcon(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDDamageIcon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CalcType(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.CalcType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ActObj(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.ActObj);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectTime(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.EffectTime);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsAvail(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IsAvail);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_OverLayer(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.OverLayer);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_StatusEffectUIName(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.StatusEffectUIName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_StatusEffectName(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.StatusEffectName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SingPlace(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.SingPlace);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The eight IDEffectN getters and the eight EffectLevelN getters from here down are listed in
	/// pairs with matching N. Each is registered in reg under its name without the get_ prefix.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDEffect1(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDEffect1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectLevel1(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.EffectLevel1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDEffect2(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDEffect2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectLevel2(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.EffectLevel2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDEffect3(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDEffect3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectLevel3(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.EffectLevel3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDEffect4(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDEffect4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectLevel4(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.EffectLevel4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDEffect5(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDEffect5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectLevel5(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.EffectLevel5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDEffect6(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDEffect6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectLevel6(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.EffectLevel6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDEffect7(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDEffect7);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectLevel7(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.EffectLevel7);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDEffect8(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.IDEffect8);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectLevel8(IntPtr l) {
		try {
			SSkillDataDamage self=(SSkillDataDamage)checkSelf(l);
			pushValue(l,self.EffectLevel8);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Registration order matters here. getTypeTable opens the table for the Lua-side name, each
	/// addMember attaches a property, and createTypeMetatable then binds the constructor and the
	/// CLR type SSkillDataDamage to that table.
	/// </summary>
	static public void reg(IntPtr l) {
		// Scripts reach the type only by this string, so renaming it breaks every script that
		// refers to SLua.SSkillDataDamage.
		getTypeTable(l,"SLua.SSkillDataDamage");
		// Every setter argument is null, so no assignment handler is registered for any of these
		// members. The getter is chosen by the delegate, not by the string, so a misspelled name
		// still compiles and only fails when a script indexes it.
		addMember(l,"IDDamage",get_IDDamage,null,true);
		addMember(l,"IDDamageName",get_IDDamageName,null,true);
		addMember(l,"IDDamageIcon",get_IDDamageIcon,null,true);
		addMember(l,"CalcType",get_CalcType,null,true);
		addMember(l,"ActObj",get_ActObj,null,true);
		addMember(l,"EffectTime",get_EffectTime,null,true);
		addMember(l,"IsAvail",get_IsAvail,null,true);
		addMember(l,"OverLayer",get_OverLayer,null,true);
		addMember(l,"StatusEffectUIName",get_StatusEffectUIName,null,true);
		addMember(l,"StatusEffectName",get_StatusEffectName,null,true);
		addMember(l,"SingPlace",get_SingPlace,null,true);
		addMember(l,"IDEffect1",get_IDEffect1,null,true);
		addMember(l,"EffectLevel1",get_EffectLevel1,null,true);
		addMember(l,"IDEffect2",get_IDEffect2,null,true);
		addMember(l,"EffectLevel2",get_EffectLevel2,null,true);
		addMember(l,"IDEffect3",get_IDEffect3,null,true);
		addMember(l,"EffectLevel3",get_EffectLevel3,null,true);
		addMember(l,"IDEffect4",get_IDEffect4,null,true);
		addMember(l,"EffectLevel4",get_EffectLevel4,null,true);
		addMember(l,"IDEffect5",get_IDEffect5,null,true);
		addMember(l,"EffectLevel5",get_EffectLevel5,null,true);
		addMember(l,"IDEffect6",get_IDEffect6,null,true);
		addMember(l,"EffectLevel6",get_EffectLevel6,null,true);
		addMember(l,"IDEffect7",get_IDEffect7,null,true);
		addMember(l,"EffectLevel7",get_EffectLevel7,null,true);
		addMember(l,"IDEffect8",get_IDEffect8,null,true);
		addMember(l,"EffectLevel8",get_EffectLevel8,null,true);
		// Comes after every addMember, so all the properties above are already on the table when
		// the constructor and the type are bound.
		createTypeMetatable(l,constructor, typeof(SSkillDataDamage));
	}
}
