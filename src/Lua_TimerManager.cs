/*
 * Exposes a Game.Core.TimerScheduler instance to Lua with methods to add, cancel and clear timers
 * and to dispose of the scheduler. Each wrapper takes the scheduler from stack index 1, reads any
 * further arguments from index 2 onward, calls the scheduler and returns 0 since nothing is pushed
 * back. No constructor is registered, so Lua can only use schedulers handed to it from C#.
 */
using Localization;
public class Lua_TimerManager : SLua.LuaObject
{
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int Release(System.IntPtr l) {
        try {
            Game.Core.TimerScheduler self = (Game.Core.TimerScheduler)checkSelf(l);
            // Whether later calls on the same object still work after Dispose depends on
            // TimerScheduler itself.
            self.Dispose();
            return 0;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int AddTimer(System.IntPtr l)
    {
        try
        {
            // argc counts self. Three values mean two script arguments and select a one-shot
            // timer; four add an Int32 and select a repeating timer. For example, t:AddTimer(5,
            // 1.5) calls AddOneShotTimer(5, 1.5f), and any other count raises the localized
            // argument-count error.
            int argc = LuaInterface.LuaDLL.lua_gettop(l);
            if (argc == 3)
            {
                Game.Core.TimerScheduler self = (Game.Core.TimerScheduler)checkSelf(l);
                System.Int32 a2;
                checkType(l, 2, out a2);
                System.Single a3;
                checkType(l, 3, out a3);
                self.AddOneShotTimer(a2, a3);
                return 0;
            }
            else if (argc == 4)
            {
                Game.Core.TimerScheduler self = (Game.Core.TimerScheduler)checkSelf(l);
                System.Int32 a2;
                checkType(l, 2, out a2);
                System.Single a3;
                checkType(l, 3, out a3);
                System.Int32 a4;
                checkType(l, 4, out a4);
                self.AddRepeatingTimer(a2, a3, a4);
                return 0;
            }
            LuaInterface.LuaDLL.luaL_error(l, StringTable.WrongArgumentCountMessage());
            return 0;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int RemoveTimer(System.IntPtr l) {
        try {
            Game.Core.TimerScheduler self = (Game.Core.TimerScheduler)checkSelf(l);
            System.Int32 a2;
            checkType(l, 2, out a2);
            self.CancelTimer(a2);
            return 0;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int ClearTimer(System.IntPtr l) {
        try {
            Game.Core.TimerScheduler self = (Game.Core.TimerScheduler)checkSelf(l);
            // ClearTimer maps to ReturnAllToPool rather than cancelling each timer one by one.
            self.ReturnAllToPool();
            return 0;
        }
        catch(System.Exception e) {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }

    public static void reg(System.IntPtr l) {
        getTypeTable(l, StringTable.TimerManagerTypeName());
        addMember(l, Release);
        addMember(l, AddTimer);
        addMember(l, RemoveTimer);
        addMember(l, ClearTimer);
        createTypeMetatable(l, null, typeof(Game.Core.TimerScheduler));
    }
}
