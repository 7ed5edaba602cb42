/*
 * Makes SStageData objects readable from Lua scripts through SLua. reg builds the Lua type table,
 * binds one read-only getter for each of the 21 properties, and attaches constructor as the way to
 * create new instances. Lua calls each binding as a static callback and passes its state pointer
 * l. A getter takes the C# object from the first Lua argument, pushes one property value back and
 * reports one result. Every callback catches .NET exceptions and turns them into Lua errors that
 * carry the exception text, so no exception escapes into the native caller.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_SStageData : LuaObject
{
    /// <summary>
    /// The MonoPInvokeCallback attribute marks this static method as a native callback of the
    /// LuaCSFunction delegate type, because native Lua calls it directly.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            // No Lua arguments are read, so any arguments passed to the constructor are ignored.
            // The object starts with whatever the parameterless SStageData constructor sets.
            SStageData o = new SStageData();
            pushValue(l, o);
            // The return value is the number of results left on the Lua stack: here one, the new
            // object.
            return 1;
        }
        catch (Exception e)
        {
            // e.ToString() passes the exception type, message and stack trace to Lua, so the Lua
            // side sees why the call failed.
            LuaDLL.luaL_error(l, e.ToString());
            // In the Lua C API luaL_error does not return normally; this return 0, meaning no
            // results, only completes the method for C#.
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_StageId(IntPtr l)
    {
        try
        {
            // checkSelf reads the receiver from the first Lua argument, as in stage.StageId. A
            // null or wrong-typed receiver makes checkSelf, the cast or the property read throw,
            // and the catch below turns that into a Lua error.
            SStageData self = (SStageData)checkSelf(l);
            // The compile-time type of StageId picks the pushValue overload, so the Lua value type
            // follows the property's declared type.
            pushValue(l, self.StageId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_StageType(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            // Same receiver check as get_StageId. Only StageType is pushed, and the result count
            // is one.
            pushValue(l, self.StageType);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_SceneFile(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            // SceneFile is pushed as it is. This getter does no loading or path handling.
            pushValue(l, self.SceneFile);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_DataFile(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.DataFile);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_ScriptFile(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.ScriptFile);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_NameId(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.NameId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_DescId(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.DescId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_TipsId(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.TipsId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_RuleId(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            // Each getter reads the property when Lua accesses it, so scripts see the value
            // current at that moment, not one captured at registration.
            pushValue(l, self.RuleId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Difficulty(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.Difficulty);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_MiniLevel(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.MiniLevel);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_WinRewardExp(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.WinRewardExp);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_FailedRewardExp(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.FailedRewardExp);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_DrawRewardExp(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.DrawRewardExp);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_RewardCardId(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.RewardCardId);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_RewardCard(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            // Like the other getters, this pushes the property value unchanged. Any conversion
            // comes only from the pushValue overload chosen for RewardCard's declared type.
            pushValue(l, self.RewardCard);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_RewardGold(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.RewardGold);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_RewardMedalType(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.RewardMedalType);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_RewardMedalCount(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.RewardMedalCount);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_PrevStage(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            // Any reading or following of PrevStage is left to the Lua caller; this binding only
            // hands over the stored value.
            pushValue(l, self.PrevStage);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_BGImage(IntPtr l)
    {
        try
        {
            SStageData self = (SStageData)checkSelf(l);
            pushValue(l, self.BGImage);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Order matters here. getTypeTable opens the table for the Lua name, each addMember adds to
    /// that open table, and createTypeMetatable finishes it with the constructor and the C# type.
    /// New members therefore belong between the first and last call.
    /// </summary>
    static public void reg(IntPtr l)
    {
        // This string is the name Lua scripts use to reach the type; the C# class name does not
        // set it.
        getTypeTable(l, "SLua.SStageData");
        // Each entry pairs a Lua field name with its getter. The setter slot is null, so no setter
        // is bound for StageId, and the same holds for every member below.
        addMember(l, "StageId", get_StageId, null, true);
        addMember(l, "StageType", get_StageType, null, true);
        addMember(l, "SceneFile", get_SceneFile, null, true);
        addMember(l, "DataFile", get_DataFile, null, true);
        addMember(l, "ScriptFile", get_ScriptFile, null, true);
        addMember(l, "NameId", get_NameId, null, true);
        addMember(l, "DescId", get_DescId, null, true);
        addMember(l, "TipsId", get_TipsId, null, true);
        addMember(l, "RuleId", get_RuleId, null, true);
        addMember(l, "Difficulty", get_Difficulty, null, true);
        addMember(l, "MiniLevel", get_MiniLevel, null, true);
        addMember(l, "WinRewardExp", get_WinRewardExp, null, true);
        addMember(l, "FailedRewardExp", get_FailedRewardExp, null, true);
        addMember(l, "DrawRewardExp", get_DrawRewardExp, null, true);
        addMember(l, "RewardCardId", get_RewardCardId, null, true);
        addMember(l, "RewardCard", get_RewardCard, null, true);
        addMember(l, "RewardGold", get_RewardGold, null, true);
        addMember(l, "RewardMedalType", get_RewardMedalType, null, true);
        addMember(l, "RewardMedalCount", get_RewardMedalCount, null, true);
        addMember(l, "PrevStage", get_PrevStage, null, true);
        // BGImage is the last member added before the table is finished.
        addMember(l, "BGImage", get_BGImage, null, true);
        // constructor becomes the callable that creates SStageData from Lua, and
        // typeof(SStageData) hands the C# type to the metatable setup.
        createTypeMetatable(l, constructor, typeof(SStageData));
    }
}
