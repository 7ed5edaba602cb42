/*
 * Binds PlaySoundEvent to Lua with a constructor, two methods and a read-write audioClassList
 * property. Each callback reads the target object from stack slot 1 with checkSelf and any
 * arguments from slot 2 onward, forwarding them unchanged. reg names AudioBase as the parent type,
 * and Lua_PlayCustomAudio in turn names PlaySoundEvent as its own parent.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using SLua;

public class Lua_PlaySoundEvent : LuaObject {
    public Lua_PlaySoundEvent() {
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int constructor(IntPtr l) {
        try {
            PlaySoundEvent o;
            o=new PlaySoundEvent();
            pushValue(l,o);
            return 1;
        }
        catch(Exception e) {
            LuaDLL.luaL_error(l,e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int PlayCustom(IntPtr l) {
        try {
            PlaySoundEvent self=(PlaySoundEvent)checkSelf(l);
            self.PlayCustom();
            return 0;
        }
        catch(Exception e) {
            LuaDLL.luaL_error(l,e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int OnCreateAudioData(IntPtr l) {
        try {
            PlaySoundEvent self=(PlaySoundEvent)checkSelf(l);
            UnityEngine.Object a1;
            // OnCreateAudioData takes a UnityEngine.Object in slot 2 and an arbitrary object in
            // slot 3; neither is checked here beyond type conversion.
            checkType(l,2,out a1);
            System.Object a2;
            checkType(l,3,out a2);
            self.OnCreateAudioData(a1,a2);
            return 0;
        }
        catch(Exception e) {
            LuaDLL.luaL_error(l,e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int get_audioClassList(IntPtr l) {
        try {
            PlaySoundEvent self=(PlaySoundEvent)checkSelf(l);
            // Pushes the list held by the field; set_audioClassList below replaces the field with
            // the list given in slot 2.
            pushValue(l,self.audioClassList);
            return 1;
        }
        catch(Exception e) {
            LuaDLL.luaL_error(l,e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int set_audioClassList(IntPtr l) {
        try {
            PlaySoundEvent self=(PlaySoundEvent)checkSelf(l);
            System.Collections.Generic.List<AudioClass> v;
            checkType(l,2,out v);
            self.audioClassList=v;
            return 0;
        }
        catch(Exception e) {
            LuaDLL.luaL_error(l,e.ToString());
            return 0;
        }
    }
    static public void reg(IntPtr l) {
        getTypeTable(l,"PlaySoundEvent");addMember(l,PlayCustom);
        addMember(l,OnCreateAudioData);
        // Passing both getter and setter with true makes audioClassList an instance property that
        // Lua can read and assign.
        addMember(l,"audioClassList",get_audioClassList,set_audioClassList,true);
        createTypeMetatable(l,constructor, typeof(PlaySoundEvent),typeof(AudioBase));
    }
}
