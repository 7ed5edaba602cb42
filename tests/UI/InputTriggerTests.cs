/*
 * Calls the pointer handlers of UIEventTrigger and UIEventTriggerT directly and checks which
 * callbacks fire. Those are Lua functions set on the triggers, named callbacks on a probe
 * component, the static click hook and the GuideManager tutorial hooks. A shared static gate drops
 * clicks that come too soon, so Settle resets the click time and runs frames before each sequence
 * that must be accepted. Static hooks and LockOnClick are cleared in finally because they outlive
 * a test.
 */
using System.Collections.Generic;
using Game.Core;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using S = Localization.StringTable;

public class InputTriggerTests
{
    /// <summary>
    /// One event object shared by every call; none of its fields are set, so what is checked
    /// depends only on which handler runs and when.
    /// </summary>
    private static readonly PointerEventData Pointer = new PointerEventData(null);

    /// <summary>Lets the shared fast-click gate and click interval run out.</summary>
    private static void Settle()
    {
        // Starting the click time and then running 20 frames leaves both the fast-click gate and
        // the click interval expired.
        UIEventTrigger.SetClickTime();
        PlayerLoop.Run(20);
    }

    private static UIEventTriggerClass Named(TriggerEventType type, UiProbe probe)
    {
        UIEventTriggerClass c = new UIEventTriggerClass();
        c.uiEventType = type;
        // The entry dispatches, for its event type, to the probe under the name Panel/Done;
        // probe.done counts the calls.
        c.eventTriggerList.Add(new EventCallBackClass { monoBehaviour = probe, eventName = "Panel/Done" });
        return c;
    }

    [Fact]
    public void PointerEventsReachLuaNamedCallbacksAndTheTutorialHooks()
    {
        World.Fresh();
        World.CoroutineHost();
        LuaState lua = UiKit.StartLua();
        GameObject button = new GameObject("Button", typeof(RectTransform));
        UiProbe probe = button.AddComponent<UiProbe>();
        UiKit.Global(lua, "button", button);
        // As a panel script does: the trigger from Get, Lua functions for its events.
        Assert.Null(UiKit.Lua(lua,
            "log = {}\n" +
            "local t = " + S.kcw() + ".Get(button)\n" +
            "t." + S.kde() + " = function(go) table.insert(log, 'click') end\n" +
            "t." + S.kdd() + " = function(go) table.insert(log, 'double') end\n" +
            "local d = UIEventTriggerT.Get(button)\n" +
            "d.onBeginDrag = function(go, e) table.insert(log, 'drag') end\n" +
            "d.onScroll = function(go, e) table.insert(log, 'scroll') end\n" +
            "d.onLongPress = function(go) table.insert(log, 'long') end\n" +
            "d.onUp = function(go) table.insert(log, 'up') end"));
        // The Lua script created both components through Get, so they are fetched here to be
        // driven from C#.
        UIEventTrigger trigger = button.GetComponent<UIEventTrigger>();
        UIEventTriggerT drag = button.GetComponent<UIEventTriggerT>();
        // The type is a bit mask: setting the OneClick bit makes single clicks also run the
        // named-callback list.
        trigger.uiEventType = (TriggerEventType)(1 << (int)TriggerEventType.OneClick);
        trigger.triggerEventList.Add(Named(TriggerEventType.OneClick, probe));
        List<string> hooks = new List<string>();
        GuideManager.Instance.clickUICallBack = go => hooks.Add("click " + go.name);
        GuideManager.Instance.dragUICallBack = () => hooks.Add("drag");
        try
        {
            Settle();
            trigger.OnPointerClick(Pointer);
            // A second click inside the fast-click window is dropped.
            trigger.OnPointerClick(Pointer);
            // One click logged, one named callback and one guide hook carrying the object's name,
            // so the second click was dropped by every path.
            Assert.Equal("click", UiKit.Log(lua, "log"));
            Assert.Equal(1, probe.done);
            Assert.Equal(new[] { "click Button" }, hooks);

            // With double click on, two quick clicks make one double click and no single one.
            Settle();
            // The log already holds the earlier 'click', so the two clicks 5 frames apart add only
            // 'double'. The 30 frames after them let any pending single click run out without
            // being logged.
            trigger.useDoubleClick = true;
            trigger.OnPointerClick(Pointer);
            PlayerLoop.Run(5);
            trigger.OnPointerClick(Pointer);
            PlayerLoop.Run(30);
            Assert.Equal("click,double", UiKit.Log(lua, "log"));

            drag.OnPointerDown(Pointer);
            drag.OnBeginDrag(Pointer);
            drag.OnEndDrag(Pointer);
            drag.OnScroll(Pointer);
            // Held without dragging for 0.2 s: one long press.
            PlayerLoop.Run(30);
            // Begin drag, end drag and scroll each log once. The 30 frames held after the drag
            // ended yield one long press, and the release logs 'up'. Only the begin-drag raised
            // the guide's drag hook.
            drag.OnPointerUp(Pointer);
            Assert.Equal("click,double,drag,scroll,long,up", UiKit.Log(lua, "log"));
            Assert.Equal(new[] { "click Button", "drag" }, hooks);
        }
        finally
        {
            GuideManager.Instance.clickUICallBack = null;
            GuideManager.Instance.dragUICallBack = null;
        }
    }

    [Fact]
    public void LocksFastClicksAndDragsChangeWhatAPressDoes()
    {
        World.Fresh();
        World.CoroutineHost();
        GameObject button = new GameObject("Button", typeof(RectTransform));
        UIEventTrigger trigger = UIEventTrigger.Get(button);
        UIEventTriggerT press = UIEventTriggerT.Get(button);
        int clicks = 0, seen = 0, longs = 0, held = 0;
        trigger.onClickOnce = go => clicks++;
        UIEventTrigger.OnClickEvent = go => seen++;
        press.onLongPress = go => longs++;
        press.onLongContinuousPress = go => held++;
        try
        {
            // Locked clicks reach only the global hook.
            UIEventTrigger.LockOnClick = true;
            // The locked click raises OnClickEvent but not onClickOnce.
            UIEventTrigger.SetClickTime();
            PlayerLoop.Run(20);
            trigger.OnPointerClick(Pointer);
            UIEventTrigger.LockOnClick = false;
            Assert.Equal(0, clicks);
            Assert.Equal(1, seen);

            // Allowed fast clicks pass the gate once the short click interval is over.
            trigger.AllowFastClick(true);
            // Of these three clicks only two count, so the allowed fast click still drops one, and
            // 9 frames clear the shortened interval.
            trigger.OnPointerClick(Pointer);
            trigger.OnPointerClick(Pointer);
            PlayerLoop.Run(9);
            trigger.OnPointerClick(Pointer);
            Assert.Equal(2, clicks);

            // A press that turns into a drag is no long press; once held still, it repeats.
            press.OnPointerDown(Pointer);
            // While dragging, 30 frames raise neither long-press callback.
            press.OnBeginDrag(Pointer);
            PlayerLoop.Run(30);
            Assert.Equal(0, longs);
            Assert.Equal(0, held);
            press.OnEndDrag(Pointer);
            PlayerLoop.Run(30);
            press.OnPointerUp(Pointer);
            PlayerLoop.Run(30);
            // After the drag ends, 30 held frames give one long press and three continuous
            // presses. The 30 frames after release add none.
            Assert.Equal(1, longs);
            Assert.Equal(3, held);
        }
        finally
        {
            // Resets the static hook and lock, then runs frames so the click timing started here
            // has lapsed before the next test.
            UIEventTrigger.OnClickEvent = null;
            UIEventTrigger.LockOnClick = false;
            PlayerLoop.Run(10);
        }
    }
}
