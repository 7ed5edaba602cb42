/*
 * Checks the C# hosts that pass an object's lifecycle, trigger-collider and timer events to Lua
 * tables loaded as modules, then checks TimerScheduler on its own. Module names and function keys
 * come from the string table. Each Lua function appends a marker to a global Lua list, so the
 * string read back with UiKit.Log records which callbacks ran and in what order. Components are
 * added to inactive objects and their private fields are set before activation.
 */
using System.Collections.Generic;
using Game.Core;
using SLua;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class ScriptedObjectTests
{
    /// <summary>
    /// Sets the script file and trigger id 7 while the zone is inactive, so both are in place when
    /// the component wakes.
    /// </summary>
    internal static ScriptTrigger Trigger(string file)
    {
        GameObject zone = new GameObject("Zone");
        zone.SetActive(false);
        ScriptTrigger trigger = zone.AddComponent<ScriptTrigger>();
        UiKit.Set(trigger, "_scriptFile", file);
        UiKit.Set(trigger, "_triggerId", 7);
        zone.SetActive(true);
        return trigger;
    }

    [Fact]
    public void ScriptsFollowTheirObjectTriggersAndTimers()
    {
        World.Fresh();
        LuaState lua = UiKit.StartLua();

        // UIScript: the object's lifecycle reaches its Lua table, each call with the object.
        UiKit.LoadedModule(lua, S.GetString1033() + "bag",
            "(function() local t = {} for _, k in ipairs({" + string.Join(",", new[] {
                UiKit.Q(S.GetString933()), UiKit.Q(S.GetString1034()), UiKit.Q(S.GetString1035()),
                UiKit.Q(S.GetString1036()), UiKit.Q(S.GetString1037()) }) + "}) do " +
            "t[k] = function(go) table.insert(ui, k .. '=' .. tostring(go)) end end return t end)()");
        UiKit.Lua(lua, "ui = {}");
        GameObject bag = new GameObject("Bag");
        // The object's string form, which matches what tostring(go) gives inside Lua.
        string self = "=" + bag;
        bag.SetActive(false);
        UiKit.Set(bag.AddComponent<UIScript>(), "_scriptFile", "bag");
        bag.SetActive(true);
        PlayerLoop.RunFrame();
        bag.SetActive(false);
        Object.Destroy(bag);
        PlayerLoop.RunFrame();
        // The expected order swaps the second and third keys of the module's list, so the log
        // follows the order in which the host calls the functions, not the order of the table.
        Assert.Equal(S.GetString933() + self + "," + S.GetString1035() + self + "," + S.GetString1034() + self + "," +
            S.GetString1036() + self + "," + S.GetString1037() + self, UiKit.Log(lua, "ui"));

        // ScriptTrigger: entering starts a period timer (cancelled by the script on its third tick)
        // and a loop timer of two ticks; staying is off by default, leaving is passed on.
        UiKit.LoadedModule(lua, S.GetString932() + "gate",
            "(function() local t = {}\n" +
            "t[" + UiKit.Q(S.GetString933()) + "] = function(trigger) table.insert(log, 'id' .. trigger.TriggerId) end\n" +
            "t[" + UiKit.Q(S.GetString934()) + "] = function(trigger, other) table.insert(log, 'enter')\n" +
            "  trigger.TimerManager:AddTimer(1, 0.25) trigger.TimerManager:AddTimer(2, 0.4, 2) end\n" +
            "t[" + UiKit.Q(S.GetString935()) + "] = function(trigger, other) table.insert(log, 'stay') end\n" +
            "t[" + UiKit.Q(S.GetString936()) + "] = function(trigger, other) table.insert(log, 'exit') end\n" +
            "local ticks = 0\n" +
            "t[" + UiKit.Q(S.GetString937()) + "] = function(trigger, id) table.insert(log, 't' .. id)\n" +
            "  if id == 1 then ticks = ticks + 1 if ticks == 3 then trigger.TimerManager:RemoveTimer(1) end end end\n" +
            "return t end)()");
        UiKit.Lua(lua, "log = {}");
        ScriptTrigger gate = Trigger("gate");
        Collider other = new GameObject("Unit").AddComponent<Collider>();
        UiKit.Send(gate, "OnTriggerEnter", other);
        UiKit.Send(gate, "OnTriggerStay", other);
        PlayerLoop.Run(90);
        UiKit.Send(gate, "OnTriggerExit", other);
        // Times are counted from entry: the 0.25 s period timer fires at 0.25, 0.5 and 0.75, where
        // its third tick removes it. The two-tick 0.4 s timer fires at 0.4 and 0.8. Interleaved,
        // that is t1, t2, t1, t1, t2. The stay event adds nothing.
        Assert.Equal("id7,enter,t1,t2,t1,t1,t2,exit", UiKit.Log(lua, "log"));
    }

    [Fact]
    public void CancelledTimersStopAtOnceAndBadSettingsAreMadeSafe()
    {
        World.Fresh();
        List<int> fired = new List<int>();
        // Assigned first so the callback lambda may refer to timers, which C# requires to be
        // definitely assigned.
        TimerScheduler timers = null;
        timers = new TimerScheduler(id =>
        {
            fired.Add(id);
            // A fast timer cancelled by its first tick, and one that adds another timer.
            if (id == 1)
            {
                timers.CancelTimer(1);
            }
            if (id == 3)
            {
                timers.AddRepeatingTimer(5, 0.5f, 1);
            }
        });
        timers.AddOneShotTimer(1, 0.004f);
        timers.AddOneShotTimer(2, 0f);
        timers.AddRepeatingTimer(3, 0.25f, 0);
        for (int frame = 0; frame < 65; frame++)
        {
            PlayerLoop.RunFrame();
            timers.Tick();
        }
        // Timer 2's zero interval became one second; the loop count of 0 fired once; timer 5
        // started half a second after it was added.
        Assert.Equal(new[] { 1, 3, 5, 2 }, fired);
        timers.ReturnAllToPool();
        PlayerLoop.Run(120);
        timers.Tick();
        // After ReturnAllToPool, 120 more frames and a Tick add no firings.
        Assert.Equal(4, fired.Count);
    }
}
