/*
 * Exposes a set of static lookups on Game.Util.DataManager to Lua as functions in one type table.
 * Each wrapper reads its integer or byte key from the Lua stack starting at index 1, because no
 * self object is involved. It forwards the key to the matching DataManager getter, pushes the
 * result back and returns 1 as the count of Lua results. Any exception thrown while reading
 * arguments or inside a getter becomes a Lua error carrying the exception text. reg must run
 * against a Lua state to build the table and metatable before Lua code can call any of these.
 */
using Localization;
public class Lua_TableTool : SLua.LuaObject
{
    /// <summary>
    /// Two overloads are chosen by the number of Lua arguments: one key calls the single-argument
    /// getter and two keys call the two-argument form. For example, a call with (7) runs
    /// GetSkillDataSub(7), while a call with (7, 2) runs GetSkillDataSub(7, 2).
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int GetSkillDataSub_s(System.IntPtr l)
    {
        try
        {
            // lua_gettop returns the number of values on the stack, which here equals the argument
            // count because this wrapper has pushed nothing yet.
            int argc = LuaInterface.LuaDLL.lua_gettop(l);
            if (argc == 1)
            {
                System.Int32 a1;
                checkType(l, 1, out a1);
                SSkillDataSub o = Game.Util.DataManager.GetSkillDataSub(a1);
                // Exactly one value is pushed, which matches the return value 1 that tells Lua how
                // many results to take from the stack.
                pushValue(l, o);
                return 1;
            }
            else if (argc == 2)
            {
                System.Int32 a1;
                checkType(l, 1, out a1);
                System.Int32 a2;
                checkType(l, 2, out a2);
                SSkillDataSub o = Game.Util.DataManager.GetSkillDataSub(a1, a2);
                pushValue(l, o);
                return 1;
            }
            // Any count other than one or two, zero included, reaches this point and raises a Lua
            // error with the localized message instead of calling a getter.
            LuaInterface.LuaDLL.luaL_error(l, StringTable.WrongArgumentCountMessage());
            return 0;
        }
        catch (System.Exception e)
        {
            // The full exception text, including its stack trace, becomes the Lua error message,
            // so a failure inside DataManager is reported on the Lua side.
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Single-key lookup: the value at stack index 1 is read as an Int32, passed to GetSkillData,
    /// and the returned object is pushed unchanged.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int GetSkillData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SSkillData o = Game.Util.DataManager.GetSkillData(a1);
            pushValue(l, o);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The keyed wrappers from here on share one shape: read one Int32 from index 1, call the
    /// DataManager getter of the same name, push its result and return 1.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int GetStageData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SStageData o = Game.Util.DataManager.GetStageData(a1);
            pushValue(l, o);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// This follows the same single-key pattern, but the result is a list of Int32 rather than a
    /// single data record.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int GetStageIdType_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            System.Collections.Generic.List<System.Int32> o = Game.Util.DataManager.GetStageIdType(a1);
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
    public static int GetNpcData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SNPCData o = Game.Util.DataManager.GetNpcData(a1);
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
    public static int GetArmoryData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SArmoryData o = Game.Util.DataManager.GetArmoryData(a1);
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
    public static int GetBaseCardData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SBaseCardData o = Game.Util.DataManager.GetBaseCardData(a1);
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
    public static int GetCardCallGroupData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SCardCallGroupData o = Game.Util.DataManager.GetCardCallGroupData(a1);
            pushValue(l, o);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Unlike the other keyed lookups, the argument is read as a Byte, so the Lua value must
    /// convert to that type before GetOrderByBaseCardData runs.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int GetOrderByBaseCardData_s(System.IntPtr l)
    {
        try
        {
            System.Byte a1;
            checkType(l, 1, out a1);
            System.Collections.Generic.List<SBaseCardData> o = Game.Util.DataManager.GetOrderByBaseCardData(a1);
            pushValue(l, o);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// This wrapper takes no arguments and never reads the stack, so any values Lua passes are left
    /// unused; the whole list from GetAllBaseCardData is pushed.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int GetAllBaseCardData_s(System.IntPtr l)
    {
        try
        {
            System.Collections.Generic.List<SBaseCardData> o = Game.Util.DataManager.GetAllBaseCardData();
            pushValue(l, o);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Like GetAllBaseCardData_s, this reads nothing from the stack; its result is a list of Int32
    /// values, whereas GetCommanderData_s returns a CCommanderInfo for one key.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int GetAllCommanderData_s(System.IntPtr l)
    {
        try
        {
            System.Collections.Generic.List<System.Int32> o = Game.Util.DataManager.GetAllCommanderData();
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
    public static int GetCommanderData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            CCommanderInfo o = Game.Util.DataManager.GetCommanderData(a1);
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
    public static int GetCommanderGroupData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SCommanderGroup o = Game.Util.DataManager.GetCommanderGroupData(a1);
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
    public static int GetTechnoCardData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            STechnoCardData o = Game.Util.DataManager.GetTechnoCardData(a1);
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
    public static int GetExpData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SExpData o = Game.Util.DataManager.GetExpData(a1);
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
    public static int GetMissionData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SMissionData o = Game.Util.DataManager.GetMissionData(a1);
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
    public static int GetSkinData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SSkinData o = Game.Util.DataManager.GetSkinData(a1);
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
    public static int GetSportsAwardData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            CSportsAward o = Game.Util.DataManager.GetSportsAwardData(a1);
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
    public static int GetMutexData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SBuffMutexData o = Game.Util.DataManager.GetMutexData(a1);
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
    public static int GetResearchAwardData_s(System.IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            SResearchAwardData o = Game.Util.DataManager.GetResearchAwardData(a1);
            pushValue(l, o);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Builds the Lua-side type. getTypeTable opens the table under the name from StringTable, each
    /// addMember registers one wrapper, and createTypeMetatable finishes the type. The order
    /// matters because the members are added to the table that getTypeTable prepares.
    /// </summary>
    public static void reg(System.IntPtr l)
    {
        getTypeTable(l, StringTable.TableToolTypeName());
        addMember(l, GetSkillDataSub_s);
        addMember(l, GetSkillData_s);
        addMember(l, GetStageData_s);
        addMember(l, GetStageIdType_s);
        addMember(l, GetNpcData_s);
        addMember(l, GetArmoryData_s);
        addMember(l, GetBaseCardData_s);
        addMember(l, GetCardCallGroupData_s);
        addMember(l, GetOrderByBaseCardData_s);
        addMember(l, GetAllBaseCardData_s);
        addMember(l, GetAllCommanderData_s);
        addMember(l, GetCommanderData_s);
        addMember(l, GetCommanderGroupData_s);
        addMember(l, GetTechnoCardData_s);
        addMember(l, GetExpData_s);
        addMember(l, GetMissionData_s);
        addMember(l, GetSkinData_s);
        addMember(l, GetSportsAwardData_s);
        addMember(l, GetMutexData_s);
        addMember(l, GetResearchAwardData_s);
        // The null constructor means Lua cannot create instances of this type, so only the static
        // functions are usable. DataManager is the bound type, and no parent type is given.
        createTypeMetatable(l, null, typeof(Game.Util.DataManager));
    }
}
