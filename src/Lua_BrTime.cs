/*
 * Publishes the game's timer to Lua as read-only static properties on a type called BrTime. Each
 * getter calls a static Game.Core.GameTimer method and pushes the one value it returns. Register
 * must run while the Lua state is set up.
 */
using System;
using LuaInterface;

public class Lua_BrTime : SLua.LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_IsPause(IntPtr l)
    {
        try
        {
            // These getters read no receiver, because the values come from static calls rather
            // than an instance.
            pushValue(l, Game.Core.GameTimer.IsPaused());
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_deltaTime(IntPtr l)
    {
        try
        {
            pushValue(l, Game.Core.GameTimer.GetDeltaTime());
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_timeSinceLevelLoad(IntPtr l)
    {
        try
        {
            // The Lua name timeSinceLevelLoad is served by GetElapsedTime, so Lua names don't
            // match the C# method names.
            pushValue(l, Game.Core.GameTimer.GetElapsedTime());
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_time(IntPtr l)
    {
        try
        {
            pushValue(l, Game.Core.GameTimer.GetScaledTime());
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_realtimeSinceStartup(IntPtr l)
    {
        try
        {
            pushValue(l, Game.Core.GameTimer.GetRealTime());
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_fixedDeltaTime(IntPtr l)
    {
        try
        {
            // fixedDeltaTime in Lua returns GetFrameDelta.
            pushValue(l, Game.Core.GameTimer.GetFrameDelta());
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    public static void Register(IntPtr l)
    {
        getTypeTable(l, "BrTime");
        // A null setter makes the property read-only, and false marks it static, so Lua reads it
        // as BrTime.IsPause.
        addMember(l, "IsPause", get_IsPause, null, false);
        addMember(l, "deltaTime", get_deltaTime, null, false);
        addMember(l, "timeSinceLevelLoad", get_timeSinceLevelLoad, null, false);
        addMember(l, "time", get_time, null, false);
        addMember(l, "realtimeSinceStartup", get_realtimeSinceStartup, null, false);
        addMember(l, "fixedDeltaTime", get_fixedDeltaTime, null, false);
        // The metatable is bound to GameTimer, and no parent type is given.
        createTypeMetatable(l, null, typeof(Game.Core.GameTimer));
    }
}
