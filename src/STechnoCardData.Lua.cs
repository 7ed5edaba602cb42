/*
 * Makes STechnoCardData objects readable from Lua through SLua, following the same pattern as the
 * other bindings. reg registers 16 read-only properties under the Lua name SLua.STechnoCardData,
 * plus a constructor that takes no arguments. Each getter takes the object from the first Lua
 * argument, pushes one property value and returns one result. Any .NET exception inside a callback
 * is caught and raised in Lua as an error with the exception text.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_STechnoCardData : LuaObject
{
    /// <summary>
    /// The attribute declares this method as a LuaCSFunction callback, so native Lua can call it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            // Lua arguments are never read here. Calling the constructor with values still yields
            // an object built only by the parameterless STechnoCardData constructor.
            STechnoCardData o = new STechnoCardData();
            pushValue(l, o);
            // Returning 1 tells Lua that one value, the new object, is on the stack.
            return 1;
        }
        catch (Exception e)
        {
            // The error message is the full exception string, including the stack trace, which
            // shows which C# call failed.
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_IDTechno(IntPtr l)
    {
        try
        {
            // If Lua calls a getter on a value that is not an STechnoCardData, or on nil, the
            // failure happens here in checkSelf, the cast or the property read. It reaches Lua as
            // an error, not a crash.
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            // The pushValue overload comes from IDTechno's declared type, so changing that type
            // changes what Lua receives.
            pushValue(l, self.IDTechno);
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
            STechnoCardData self = (STechnoCardData)checkSelf(l);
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
    static public int get_RareLevel(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.RareLevel);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Icon(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.Icon);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_IconGray(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.IconGray);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_IDName(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.IDName);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_IDIntro(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.IDIntro);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LvUpType(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.LvUpType);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LvUpCost(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            // LvUpCost is pushed unchanged. This binding does no cost calculation or level
            // scaling.
            pushValue(l, self.LvUpCost);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_UnitNumberModify(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.UnitNumberModify);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AtkValueModify(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.AtkValueModify);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_MaxHPModify(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            // The value is read on each access from Lua, so later changes to MaxHPModify on the
            // same object are visible to scripts.
            pushValue(l, self.MaxHPModify);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AtkDistanceModify(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.AtkDistanceModify);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_AtkSpeedModify(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.AtkSpeedModify);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_RangeModify(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            pushValue(l, self.RangeModify);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_IDIntroModify(IntPtr l)
    {
        try
        {
            STechnoCardData self = (STechnoCardData)checkSelf(l);
            // IDIntroModify is returned like every other field, one value with no arguments beyond
            // the receiver.
            pushValue(l, self.IDIntroModify);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// getTypeTable opens the table, the addMember calls fill it, and createTypeMetatable closes it
    /// with the constructor and the C# type. Members added for this type go between the first and
    /// last call.
    /// </summary>
    static public void reg(IntPtr l)
    {
        getTypeTable(l, "SLua.STechnoCardData");
        // A null setter binds only a getter. Every member of this type is registered the same way,
        // so Lua can read these fields but none is bound for writing.
        addMember(l, "IDTechno", get_IDTechno, null, true);
        addMember(l, "IDCard", get_IDCard, null, true);
        addMember(l, "RareLevel", get_RareLevel, null, true);
        addMember(l, "Icon", get_Icon, null, true);
        addMember(l, "IconGray", get_IconGray, null, true);
        addMember(l, "IDName", get_IDName, null, true);
        addMember(l, "IDIntro", get_IDIntro, null, true);
        addMember(l, "LvUpType", get_LvUpType, null, true);
        addMember(l, "LvUpCost", get_LvUpCost, null, true);
        addMember(l, "UnitNumberModify", get_UnitNumberModify, null, true);
        addMember(l, "AtkValueModify", get_AtkValueModify, null, true);
        addMember(l, "MaxHPModify", get_MaxHPModify, null, true);
        addMember(l, "AtkDistanceModify", get_AtkDistanceModify, null, true);
        addMember(l, "AtkSpeedModify", get_AtkSpeedModify, null, true);
        addMember(l, "RangeModify", get_RangeModify, null, true);
        addMember(l, "IDIntroModify", get_IDIntroModify, null, true);
        // typeof(STechnoCardData) gives the C# type for the metatable setup, next to the
        // constructor callback.
        createTypeMetatable(l, constructor, typeof(STechnoCardData));
    }
}
