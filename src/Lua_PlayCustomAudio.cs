/*
 * Binds PlayCustomAudio to Lua with a constructor and one method, PlayCustomWithAudio, which takes
 * a string from stack slot 2 and forwards it unchanged.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using SLua;

public class Lua_PlayCustomAudio : LuaObject {
    public Lua_PlayCustomAudio() {
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int constructor(IntPtr l) {
        try {
            PlayCustomAudio o;
            o=new PlayCustomAudio();
            pushValue(l,o);
            return 1;
        }
        catch(Exception e) {
            LuaDLL.luaL_error(l,e.ToString());
            return 0;
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int PlayCustomWithAudio(IntPtr l) {
        try {
            PlayCustomAudio self=(PlayCustomAudio)checkSelf(l);
            System.String a1;
            checkType(l,2,out a1);
            self.PlayCustomWithAudio(a1);
            return 0;
        }
        catch(Exception e) {
            LuaDLL.luaL_error(l,e.ToString());
            return 0;
        }
    }
    static public void reg(IntPtr l) {
        getTypeTable(l,"PlayCustomAudio");addMember(l,PlayCustomWithAudio);
        // PlaySoundEvent is given as the parent type, linking this binding to the one registered
        // by Lua_PlaySoundEvent so its members can be reached through a PlayCustomAudio.
        createTypeMetatable(l,constructor, typeof(PlayCustomAudio),typeof(PlaySoundEvent));
    }
}
