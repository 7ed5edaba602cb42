/*
 * Exposes SNPCData to Lua through SLua: a constructor that builds a fresh SNPCData for scripts,
 * and one read-only getter per data field. Each getter is a static callback that Lua calls with
 * the object on its stack. Every callback has the same shape: fetch self with checkSelf, cast it,
 * push one field with pushValue and return 1, or turn any C# exception into a Lua error. reg must
 * run against a Lua state before scripts touch the type. It opens the type table, attaches every
 * getter under a name taken from StringTable, and ends by creating the metatable tied to the
 * constructor and to typeof(SNPCData).
 */
using System;
using Localization;
using LuaInterface;
using SLua;

/// <summary>
/// Uses only static helpers inherited from LuaObject (checkSelf, pushValue, getTypeTable,
/// addMember, createTypeMetatable) and keeps no state of its own, so once reg has run the callbacks
/// do not depend on one another or on the order in which Lua calls them.
/// </summary>
public class Lua_SNPCData : LuaObject
{
	/// <summary>
	/// Lua calls this when a script constructs the type. It never reads arguments from the stack,
	/// so it always builds a default SNPCData holding whatever the parameterless constructor sets.
	/// The MonoPInvokeCallback attribute marks the method as callable from native code, which
	/// ahead-of-time compiled builds need for delegates handed to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		int result;
		// Wrapping the body stops a managed exception from unwinding into the native Lua caller;
		// the handler turns it into a Lua error instead.
		try
		{
			// A new object on every call, with no caching or sharing, so two constructor calls
			// from Lua give two independent SNPCData instances.
			SNPCData o = new SNPCData();
			// Leaves the new object on top of the Lua stack, which is the single result the return
			// count below tells Lua to take.
			LuaObject.pushValue(l, o);
			// By the Lua C function convention, the return value is the number of results left on
			// the stack; here that is just the new object.
			result = 1;
		}
		catch (Exception e)
		{
			// The exception's ToString text becomes the Lua error message, including its type,
			// message and stack trace, so a script-side error shows where it arose in C#.
			LuaDLL.luaL_error(l, e.ToString());
			// Zero results. In standard Lua, luaL_error raises the error rather than returning, so
			// this value only matters if that call comes back.
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pattern for every getter below: Lua passes the SNPCData as self, and the getter returns one
	/// value, the field as it is at call time. Changes made to the object later are seen on the
	/// next read, not cached here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDNPC(IntPtr l)
	{
		int result;
		try
		{
			// checkSelf fetches the object Lua passed as self. The explicit cast throws
			// InvalidCastException when that object is not an SNPCData. A null self passes the
			// cast but throws NullReferenceException at the field access. Both cases end in the
			// catch below.
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			// The pushValue overload is chosen at compile time from the declared type of IDNPC, so
			// changing that type in SNPCData changes what Lua receives once this file is rebuilt.
			LuaObject.pushValue(l, sNPCData.IDNPC);
			result = 1;
		}
		catch (Exception e)
		{
			// A wrong or null self therefore shows up in the script as a Lua error carrying the C#
			// exception text, not as a nil value.
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PrefabName(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.PrefabName);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDName(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDName);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDIntro(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDIntro);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NpcIcon(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.NpcIcon);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NpcIconGray(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.NpcIconGray);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_WholeIcon(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.WholeIcon);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BigType(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.BigType);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_AtkValue(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.AtkValue);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_HPmax(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.HPmax);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_AtkDistance(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.AtkDistance);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_AtkSpeed(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.AtkSpeed);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_UnitNumber(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.UnitNumber);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_MoveSpeed(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.MoveSpeed);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Each skill is exposed as a separate ID getter and level getter. A script that needs both
	/// makes two calls, and each call reads the same object again.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDBornSkill(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDBornSkill);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BornSkillLevel(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.BornSkillLevel);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDDeathSkill(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDDeathSkill);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DeathSkillLevel(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.DeathSkillLevel);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The numbered normal-skill, skill and init-effect slots are separate named fields rather than
	/// a list, so adding a slot needs a new getter here and a matching addMember line in reg.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDNormalSkill1(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDNormalSkill1);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NormalSkillLv1(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.NormalSkillLv1);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDNormalSkill2(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDNormalSkill2);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NormalSkillLv2(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.NormalSkillLv2);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDNormalSkill3(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDNormalSkill3);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NormalSkillLv3(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.NormalSkillLv3);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDSkill1(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDSkill1);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_SkillLv1(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.SkillLv1);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDSkill2(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDSkill2);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_SkillLv2(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.SkillLv2);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDSkill3(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDSkill3);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_SkillLv3(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.SkillLv3);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDSkill4(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDSkill4);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_SkillLv4(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.SkillLv4);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDSkill5(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.IDSkill5);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_SkillLv5(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.SkillLv5);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_InitEffect1(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.InitEffect1);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_InitEffectLevel1(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.InitEffectLevel1);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_InitEffect2(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.InitEffect2);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_InitEffectLevel2(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.InitEffectLevel2);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_InitEffect3(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.InitEffect3);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_InitEffectLevel3(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.InitEffectLevel3);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_SearchRange(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			// This is the only getter that converts before pushing. The cast to int means Lua
			// always receives an integer, whatever SearchRange's declared type. If that type is
			// floating point, the fraction is truncated toward zero: 12.7 becomes 12 and -3.5
			// becomes -3. If it is an enum, Lua gets its underlying number.
			LuaObject.pushValue(l, (int)sNPCData.SearchRange);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ScriptFile(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.ScriptFile);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_LifeCycle(IntPtr l)
	{
		int result;
		try
		{
			SNPCData sNPCData = (SNPCData)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, sNPCData.LifeCycle);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Must run on a Lua state before scripts use the type, and the calls keep a fixed order.
	/// getTypeTable opens the table the members go into. Each addMember adds one entry.
	/// createTypeMetatable comes last, completing the type with the constructor and the CLR type.
	/// </summary>
	public static void reg(IntPtr l)
	{
		// The type's Lua name comes from StringTable rather than a literal, so scripts must use
		// whatever SNPCDataTypeName returns.
		LuaObject.getTypeTable(l, StringTable.SNPCDataTypeName());
		// Each member is registered with a null setter, so Lua gets only a getter. The Lua key is
		// the StringTable name, not the C# method name, so renaming get_IDNPC would not change
		// what scripts write.
		LuaObject.addMember(l, StringTable.IDNPCFieldName(), new LuaCSFunction(Lua_SNPCData.get_IDNPC), null, true);
		LuaObject.addMember(l, StringTable.PrefabNameFieldName(), new LuaCSFunction(Lua_SNPCData.get_PrefabName), null, true);
		LuaObject.addMember(l, StringTable.IDNameFieldName(), new LuaCSFunction(Lua_SNPCData.get_IDName), null, true);
		LuaObject.addMember(l, StringTable.IDIntroFieldName(), new LuaCSFunction(Lua_SNPCData.get_IDIntro), null, true);
		LuaObject.addMember(l, StringTable.NpcIconFieldName(), new LuaCSFunction(Lua_SNPCData.get_NpcIcon), null, true);
		LuaObject.addMember(l, StringTable.NpcIconGrayFieldName(), new LuaCSFunction(Lua_SNPCData.get_NpcIconGray), null, true);
		LuaObject.addMember(l, StringTable.WholeIconFieldName(), new LuaCSFunction(Lua_SNPCData.get_WholeIcon), null, true);
		LuaObject.addMember(l, StringTable.BigTypeFieldName(), new LuaCSFunction(Lua_SNPCData.get_BigType), null, true);
		LuaObject.addMember(l, StringTable.AtkValueFieldName(), new LuaCSFunction(Lua_SNPCData.get_AtkValue), null, true);
		LuaObject.addMember(l, StringTable.HPmaxFieldName(), new LuaCSFunction(Lua_SNPCData.get_HPmax), null, true);
		LuaObject.addMember(l, StringTable.AtkDistanceFieldName(), new LuaCSFunction(Lua_SNPCData.get_AtkDistance), null, true);
		LuaObject.addMember(l, StringTable.AtkSpeedFieldName(), new LuaCSFunction(Lua_SNPCData.get_AtkSpeed), null, true);
		LuaObject.addMember(l, StringTable.UnitNumberFieldName(), new LuaCSFunction(Lua_SNPCData.get_UnitNumber), null, true);
		LuaObject.addMember(l, StringTable.MoveSpeedFieldName(), new LuaCSFunction(Lua_SNPCData.get_MoveSpeed), null, true);
		LuaObject.addMember(l, StringTable.IDBornSkillFieldName(), new LuaCSFunction(Lua_SNPCData.get_IDBornSkill), null, true);
		LuaObject.addMember(l, StringTable.BornSkillLevelFieldName(), new LuaCSFunction(Lua_SNPCData.get_BornSkillLevel), null, true);
		LuaObject.addMember(l, StringTable.IDDeathSkillFieldName(), new LuaCSFunction(Lua_SNPCData.get_IDDeathSkill), null, true);
		LuaObject.addMember(l, StringTable.DeathSkillLevelFieldName(), new LuaCSFunction(Lua_SNPCData.get_DeathSkillLevel), null, true);
		// A getter defined above but never passed to addMember here cannot be reached from Lua. A
		// new field needs both the method and its line in this list.
		LuaObject.addMember(l, StringTable.IDNormalSkill1FieldName(), new LuaCSFunction(Lua_SNPCData.get_IDNormalSkill1), null, true);
		LuaObject.addMember(l, StringTable.NormalSkillLv1FieldName(), new LuaCSFunction(Lua_SNPCData.get_NormalSkillLv1), null, true);
		LuaObject.addMember(l, StringTable.IDNormalSkill2FieldName(), new LuaCSFunction(Lua_SNPCData.get_IDNormalSkill2), null, true);
		LuaObject.addMember(l, StringTable.NormalSkillLv2FieldName(), new LuaCSFunction(Lua_SNPCData.get_NormalSkillLv2), null, true);
		LuaObject.addMember(l, StringTable.IDNormalSkill3FieldName(), new LuaCSFunction(Lua_SNPCData.get_IDNormalSkill3), null, true);
		LuaObject.addMember(l, StringTable.NormalSkillLv3FieldName(), new LuaCSFunction(Lua_SNPCData.get_NormalSkillLv3), null, true);
		LuaObject.addMember(l, StringTable.IDSkill1FieldName(), new LuaCSFunction(Lua_SNPCData.get_IDSkill1), null, true);
		LuaObject.addMember(l, StringTable.SkillLv1FieldName(), new LuaCSFunction(Lua_SNPCData.get_SkillLv1), null, true);
		LuaObject.addMember(l, StringTable.IDSkill2FieldName(), new LuaCSFunction(Lua_SNPCData.get_IDSkill2), null, true);
		LuaObject.addMember(l, StringTable.SkillLv2FieldName(), new LuaCSFunction(Lua_SNPCData.get_SkillLv2), null, true);
		LuaObject.addMember(l, StringTable.IDSkill3FieldName(), new LuaCSFunction(Lua_SNPCData.get_IDSkill3), null, true);
		LuaObject.addMember(l, StringTable.SkillLv3FieldName(), new LuaCSFunction(Lua_SNPCData.get_SkillLv3), null, true);
		LuaObject.addMember(l, StringTable.IDSkill4FieldName(), new LuaCSFunction(Lua_SNPCData.get_IDSkill4), null, true);
		LuaObject.addMember(l, StringTable.SkillLv4FieldName(), new LuaCSFunction(Lua_SNPCData.get_SkillLv4), null, true);
		LuaObject.addMember(l, StringTable.IDSkill5FieldName(), new LuaCSFunction(Lua_SNPCData.get_IDSkill5), null, true);
		LuaObject.addMember(l, StringTable.SkillLv5FieldName(), new LuaCSFunction(Lua_SNPCData.get_SkillLv5), null, true);
		LuaObject.addMember(l, StringTable.InitEffect1FieldName(), new LuaCSFunction(Lua_SNPCData.get_InitEffect1), null, true);
		LuaObject.addMember(l, StringTable.InitEffectLevel1FieldName(), new LuaCSFunction(Lua_SNPCData.get_InitEffectLevel1), null, true);
		LuaObject.addMember(l, StringTable.InitEffect2FieldName(), new LuaCSFunction(Lua_SNPCData.get_InitEffect2), null, true);
		LuaObject.addMember(l, StringTable.InitEffectLevel2FieldName(), new LuaCSFunction(Lua_SNPCData.get_InitEffectLevel2), null, true);
		LuaObject.addMember(l, StringTable.InitEffect3FieldName(), new LuaCSFunction(Lua_SNPCData.get_InitEffect3), null, true);
		LuaObject.addMember(l, StringTable.InitEffectLevel3FieldName(), new LuaCSFunction(Lua_SNPCData.get_InitEffectLevel3), null, true);
		// The key for SearchRange is bound to get_SearchRange, so scripts see the int-cast value,
		// never the raw field.
		LuaObject.addMember(l, StringTable.SearchRangeFieldName(), new LuaCSFunction(Lua_SNPCData.get_SearchRange), null, true);
		LuaObject.addMember(l, StringTable.ScriptFileFieldName(), new LuaCSFunction(Lua_SNPCData.get_ScriptFile), null, true);
		LuaObject.addMember(l, StringTable.LifeCycleFieldName(), new LuaCSFunction(Lua_SNPCData.get_LifeCycle), null, true);
		// Passing constructor here is what lets scripts create SNPCData objects. typeof(SNPCData)
		// ties the metatable to the same type that every getter casts self to.
		LuaObject.createTypeMetatable(l, new LuaCSFunction(Lua_SNPCData.constructor), typeof(SNPCData));
	}
}
