/*
 * Binds ConfigTables.DateParts to Lua so scripts can create one and read or write its year, month,
 * day, hour and maximum-day values as properties. Every getter takes the instance from stack index
 * 1 through checkSelf and pushes one field. Every setter takes the same instance, reads the new
 * Int32 from index 2 and returns 0 because it pushes nothing. Failures become Lua errors carrying
 * the exception text. reg wires each getter and setter pair under a name from StringTable and
 * installs the constructor.
 */
using Localization;
public class Lua_TimeDate : SLua.LuaObject
{
    /// <summary>
    /// Takes no arguments: a new DateParts is built with its parameterless constructor and pushed,
    /// so its fields start at whatever that constructor sets.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int constructor(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts o = new ConfigTables.DateParts();
            pushValue(l, o);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_year(System.IntPtr l)
    {
        try
        {
            // checkSelf returns the object at index 1 as a plain object; if it is of another type,
            // the cast throws and the catch reports the error to Lua.
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            pushValue(l, self.Year);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_year(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            System.Int32 v;
            // The value is stored exactly as given, because nothing here limits it; a month of 13
            // or a day of 0 reaches DateParts unchanged.
            checkType(l, 2, out v);
            self.Year = v;
            return 0;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_month(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            pushValue(l, self.Month);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_month(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            System.Int32 v;
            checkType(l, 2, out v);
            self.Month = v;
            return 0;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_day(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            pushValue(l, self.Day);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_day(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            System.Int32 v;
            checkType(l, 2, out v);
            self.Day = v;
            return 0;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_hour(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            pushValue(l, self.Hour);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_hour(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            System.Int32 v;
            checkType(l, 2, out v);
            self.Hour = v;
            return 0;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The Lua-side pair is named for the current month's maximum day but reads and writes the
    /// MaxDay field. The property name that Lua scripts use comes from StringTable.MaxDayFieldName.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int get_currentMonthMaxDay(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            pushValue(l, self.MaxDay);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int set_currentMonthMaxDay(System.IntPtr l)
    {
        try
        {
            ConfigTables.DateParts self = (ConfigTables.DateParts)checkSelf(l);
            System.Int32 v;
            checkType(l, 2, out v);
            self.MaxDay = v;
            return 0;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    public static void reg(System.IntPtr l)
    {
        getTypeTable(l, StringTable.TimeDateTypeName());
        // The final true registers each pair as an instance property. Reading obj.name in Lua then
        // goes through the getter, and assigning to it goes through the setter.
        addMember(l, StringTable.YearFieldName(), get_year, set_year, true);
        addMember(l, StringTable.MonthFieldName(), get_month, set_month, true);
        addMember(l, StringTable.DayFieldName(), get_day, set_day, true);
        addMember(l, StringTable.HourFieldName(), get_hour, set_hour, true);
        addMember(l, StringTable.MaxDayFieldName(), get_currentMonthMaxDay, set_currentMonthMaxDay, true);
        // Passing constructor here is what lets Lua create DateParts objects; no parent type is
        // given.
        createTypeMetatable(l, constructor, typeof(ConfigTables.DateParts));
    }
}
