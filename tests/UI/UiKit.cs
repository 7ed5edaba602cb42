// Test helpers for the UI tests: fields the editor would serialize, engine messages sent by name,
// a Lua state with the bindings and loaded modules a test needs, and a camera rig.
using System;
using System.Reflection;
using App;
using LuaInterface;
using SLua;
using UnityEngine;
using Xunit;

internal static class UiKit
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Sets a field as the editor's serialized data would (private ones included, base types searched).</summary>
    public static void Set(object target, string field, object value)
    {
        for (Type t = target as Type ?? target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, Any | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                f.SetValue(target is Type ? null : target, value);
                return;
            }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    /// <summary>Calls an engine message (OnTriggerEnter, ...) by name, as the engine does.</summary>
    public static void Send(Component target, string message, params object[] args)
    {
        target.GetType().GetMethod(message, Any).Invoke(target, args);
    }

    public static bool Near(float expected, float actual, float tolerance = 0.06f)
    {
        return Math.Abs(expected - actual) <= tolerance;
    }

    public static void AssertNear(float expected, float actual, float tolerance = 0.06f)
    {
        Assert.True(Near(expected, actual, tolerance), "expected " + expected + ", got " + actual);
    }

    /// <summary>Starts the game's Lua server, with the game's bindings, and returns its state.</summary>
    public static LuaState StartLua()
    {
        LuaTableHandle.StartLuaServer();
        return (LuaState)typeof(LuaTableHandle).GetField("state", Any).GetValue(null);
    }

    public static object Lua(LuaState lua, string chunk)
    {
        return lua.doString(chunk);
    }

    public static void Global(LuaState lua, string name, object value)
    {
        LuaObject.pushValue(lua.L, value);
        LuaDLL.lua_setglobal(lua.L, name);
    }

    /// <summary>Lua string literal.</summary>
    public static string Q(string s)
    {
        return "'" + s.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
    }

    /// <summary>
    /// A module as the game's module loader leaves it once loaded: its base table in the module
    /// table, with the derived table (here the module's own table) and its chunk. The loader's own
    /// setup chunks are hidden strings that cannot run, so the test puts in their place a setup
    /// that hands the module's table out as it is. tableSource is a Lua expression.
    /// </summary>
    public static void LoadedModule(LuaState lua, string name, string tableSource)
    {
        string mods = "debug.getregistry()[" + Q(Localization.StringTable.hwk()) + "]";
        Assert.Null(Lua(lua,
            "local mods = " + mods + "\n" +
            "mods[" + Q(Localization.StringTable.hwm()) + "] = mods[" + Q(Localization.StringTable.hwm()) + "] or {}\n" +
            "mods[" + Q(Localization.StringTable.hwo()) + "] = mods[" + Q(Localization.StringTable.hwo()) + "] or function(t, p, pmt) return t end\n" +
            "local chunk = function(name) return " + tableSource + " end\n" +
            "mods[" + Q(name) + "] = { [" + Q(Localization.StringTable.hwu()) + "] = chunk, [" + Q(Localization.StringTable.hws()) + "] = chunk(" + Q(name) + ") }"));
    }

    /// <summary>Lua table source whose functions named by keys append "key" to the global list named log.</summary>
    public static string Recorder(string log, params string[] keys)
    {
        string s = "(function() " + log + " = " + log + " or {} local t = {} ";
        foreach (string k in keys)
        {
            s += "t[" + Q(k) + "] = function(...) table.insert(" + log + ", " + Q(k) + ") end ";
        }
        return s + "return t end)()";
    }

    /// <summary>The global list named log, joined with commas.</summary>
    public static string Log(LuaState lua, string log)
    {
        return (string)Lua(lua, "return table.concat(" + log + " or {}, ',')");
    }

    /// <summary>Drops the bundle manager, so the next use makes a fresh one that reads the manifest of the current root.</summary>
    public static void ForgetBundles()
    {
        typeof(Game.Core.AssetBundleManager).GetField("instance", Any).SetValue(null, null);
    }

    /// <summary>An audio manager (the rig reports its position to it) and a ZoomCam rig with the main camera under it.</summary>
    public static ZoomCam CameraRig()
    {
        UICameraEvent.onDragStart = null;
        UICameraEvent.onDrag = null;
        UICameraEvent.onDragEnd = null;
        UICameraEvent.onScroll = null;
        new GameObject("Audio").AddComponent<AudioManager>();
        GameObject rig = new GameObject("Rig");
        GameObject cam = new GameObject("Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.parent = rig.transform;
        cam.transform.localPosition = new Vector3(0f, 10f, -30f);
        ZoomCam zoom = rig.AddComponent<ZoomCam>();
        PlayerLoop.RunFrame();
        return zoom;
    }

    /// <summary>Destroys the rig, so its handlers leave the shared camera events.</summary>
    public static void Remove(ZoomCam zoom)
    {
        UnityEngine.Object.Destroy(zoom.gameObject);
        PlayerLoop.RunFrame();
    }
}

/// <summary>Receives named callbacks (EventCallBackClass entries) and counts them.</summary>
public class UiProbe : MonoBehaviour
{
    public int done;
    public int started;

    public void Done()
    {
        done++;
    }

    public void Started()
    {
        started++;
    }
}
