/*
 * Exposes AudioBase's pointer handlers, sound playback, target setting, event-type query and clip
 * list to Lua scripts through SLua. Each wrapper follows one pattern: take the receiver from the
 * Lua stack, convert the remaining arguments, call the matching AudioBase member, then push any
 * result. Register must run while a Lua state is being set up. It builds the type table from these
 * wrappers and links it to MonoBehaviour so members of the base type stay reachable from Lua.
 */
using System;
using LuaInterface;

public class Lua_AudioBase : SLua.LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int OnPointerEnter(IntPtr l)
    {
        try
        {
            // checkSelf reads stack slot 1 as the AudioBase receiver, so Lua must call with colon
            // syntax, and real arguments start at slot 2.
            var self = (AudioBase)checkSelf(l);
            UnityEngine.EventSystems.PointerEventData a1;
            checkType(l, 2, out a1);
            self.OnPointerEnter(a1);
            // The return value tells Lua how many results were pushed, here none.
            return 0;
        }
        catch (Exception e)
        {
            // A managed exception, such as a failed cast or argument check, becomes a Lua error
            // carrying the exception text.
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int OnPointerDown(IntPtr l)
    {
        try
        {
            var self = (AudioBase)checkSelf(l);
            UnityEngine.EventSystems.PointerEventData a1;
            checkType(l, 2, out a1);
            self.OnPointerDown(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int OnPointerClick(IntPtr l)
    {
        try
        {
            var self = (AudioBase)checkSelf(l);
            UnityEngine.EventSystems.PointerEventData a1;
            checkType(l, 2, out a1);
            self.OnPointerClick(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int PlaySound(IntPtr l)
    {
        try
        {
            var self = (AudioBase)checkSelf(l);
            SoundClass a1;
            checkType(l, 2, out a1);
            Callbacks.ReleaseCallback a2;
            // Slots 3 and 4 hold Lua functions that checkDelegate wraps as managed delegates, so
            // C# can call back into Lua after the sound starts.
            SLua.LuaDelegation.checkDelegate(l, 3, out a2);
            Callbacks.ClipLengthCallback a3;
            SLua.LuaDelegation.checkDelegate(l, 4, out a3);
            self.PlaySound(a1, a2, a3);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetTarget(IntPtr l)
    {
        try
        {
            var self = (AudioBase)checkSelf(l);
            UnityEngine.GameObject a1;
            checkType(l, 2, out a1);
            self.SetTarget(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int IsSelectEventType(IntPtr l)
    {
        try
        {
            var self = (AudioBase)checkSelf(l);
            SoundEventType a1;
            // checkEnum reads the Lua value as a SoundEventType rather than a plain number.
            checkEnum(l, 2, out a1);
            var ret = self.IsSelectEventType(a1);
            pushValue(l, ret);
            // One result is pushed, so the call returns 1.
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_audioClipList(IntPtr l)
    {
        try
        {
            var self = (AudioBase)checkSelf(l);
            pushValue(l, self.audioClipList);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_audioClipList(IntPtr l)
    {
        try
        {
            var self = (AudioBase)checkSelf(l);
            System.Collections.Generic.List<string> v;
            // The Lua value at slot 2 is converted to a List<string>, and the field is replaced
            // with it.
            checkType(l, 2, out v);
            self.audioClipList = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    public static void Register(IntPtr l)
    {
        getTypeTable(l, "AudioBase");
        addMember(l, OnPointerEnter);
        addMember(l, OnPointerDown);
        addMember(l, OnPointerClick);
        addMember(l, PlaySound);
        addMember(l, SetTarget);
        addMember(l, IsSelectEventType);
        // The true flag registers audioClipList as a per-instance property with both getter and
        // setter.
        addMember(l, "audioClipList", get_audioClipList, set_audioClipList, true);
        // The null argument and the MonoBehaviour parent make lookups that miss here fall back to
        // the parent type's table.
        createTypeMetatable(l, null, typeof(AudioBase), typeof(UnityEngine.MonoBehaviour));
    }
}
