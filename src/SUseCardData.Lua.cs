/*
 * Makes SUseCardData readable from Lua through SLua: a constructor with no arguments and five
 * read-only getters, registered by reg under SLua.SUseCardData. Unlike the other bindings, two
 * getters push enum values as their underlying integers.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_SUseCardData : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            // Lua arguments are ignored. The new object has only the defaults of the parameterless
            // constructor.
            SUseCardData o = new SUseCardData();
            pushValue(l, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_IDCard(IntPtr l)
    {
        try
        {
            // A receiver that is nil or not an SUseCardData throws here, and the catch turns this
            // into a Lua error.
            SUseCardData self = (SUseCardData)checkSelf(l);
            pushValue(l, self.IDCard);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_FrontLineMin(IntPtr l)
    {
        try
        {
            SUseCardData self = (SUseCardData)checkSelf(l);
            pushValue(l, self.FrontLineMin);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_FrontLineMax(IntPtr l)
    {
        try
        {
            SUseCardData self = (SUseCardData)checkSelf(l);
            pushValue(l, self.FrontLineMax);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Target(IntPtr l)
    {
        try
        {
            SUseCardData self = (SUseCardData)checkSelf(l);
            // pushEnum gets the enum cast to int, so Lua receives the underlying number, not the
            // member name. Scripts must compare Target with numbers, and renumbering the enum
            // changes what they see.
            pushEnum(l, (int)self.Target);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_TargetDensity(IntPtr l)
    {
        try
        {
            SUseCardData self = (SUseCardData)checkSelf(l);
            // TargetDensity also reaches Lua as a plain integer, for the same reason.
            pushEnum(l, (int)self.TargetDensity);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// getTypeTable opens the table, the five getters are added without setters, and
    /// createTypeMetatable finishes it.
    /// </summary>
    static public void reg(IntPtr l)
    {
        getTypeTable(l, "SLua.SUseCardData");
        addMember(l, "IDCard", get_IDCard, null, true);
        addMember(l, "FrontLineMin", get_FrontLineMin, null, true);
        addMember(l, "FrontLineMax", get_FrontLineMax, null, true);
        addMember(l, "Target", get_Target, null, true);
        addMember(l, "TargetDensity", get_TargetDensity, null, true);
        createTypeMetatable(l, constructor, typeof(SUseCardData));
    }
}
