/*
 * Exposes the UITweenCurve component to Lua through SLua. Each static function takes the Lua
 * state, uses checkSelf to get the target instance from the stack, then calls, reads or writes one
 * member. It returns how many values it pushed for Lua, so calls and setters return 0 and getters
 * return 1. Setters read the new value from stack slot 2, just after the instance. Any .NET
 * exception is caught and raised as a Lua error carrying the exception text, and reg builds the
 * UITweenCurve type table that binds these functions to their Lua names.
 */
using UnityEngine;
using System;
using LuaInterface;
using SLua;
using System.Collections.Generic;

/// <summary>
/// Inherits the LuaObject helpers used here: checkSelf, checkType, checkEnum, pushValue, pushEnum,
/// and the getTypeTable, addMember and createTypeMetatable calls in reg.
/// </summary>
public class Lua_UITweenCurve : LuaObject
{
	
	/// <summary>
	/// The attribute marks the method as a native callback, so Lua can call it on ahead-of-time
	/// compiled platforms where a managed delegate cannot be marshalled to native code on the fly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Begin(IntPtr l)
	{
		try
		{
			
			// checkSelf throws if stack slot 1 is not a UITweenCurve, and the catch below turns
			// that into a Lua error.
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			self.Begin();
			// Zero results means a Lua call such as obj:Begin() evaluates to nothing.
			return 0;
		}
		catch(Exception e)
		{
			// The full exception text, including the stack trace, becomes the Lua error message,
			// so Lua-side error handlers see where the .NET failure happened.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int StopTween(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			// Same pattern as Begin: no arguments beyond the instance, and no values are returned
			// to Lua.
			self.StopTween();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_flagID(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.flagID);
			// Returns 1 because pushValue left exactly one value, the integer, on the stack.
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_flagID(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			System.Int32 v;
			// Slot 2 holds the assigned value, because a Lua property write passes the instance
			// first and the value second; checkType throws on a value of the wrong type.
			checkType(l,2,out v);
			self.flagID=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_enableStart(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.enableStart);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_enableStart(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.enableStart=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_uiTweenType(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			// The enum is pushed as its integer value, so Lua reads and compares uiTweenType as a
			// plain number.
			pushEnum(l,(int)self.uiTweenType);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_uiTweenType(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			Game.Core.UITweenType v;
			// checkEnum turns the number from Lua back into Game.Core.UITweenType before it is
			// stored.
			checkEnum(l,2,out v);
			self.uiTweenType=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_curveX(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.curveX);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_curveX(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			UnityEngine.AnimationCurve v;
			// The setter stores whatever AnimationCurve object Lua passes; the X, Y and Z curve
			// bindings are identical except for the field they touch.
			checkType(l,2,out v);
			self.curveX=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_curveY(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.curveY);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_curveY(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			UnityEngine.AnimationCurve v;
			checkType(l,2,out v);
			self.curveY=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_curveZ(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.curveZ);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_curveZ(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			UnityEngine.AnimationCurve v;
			checkType(l,2,out v);
			self.curveZ=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_delayTime(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.delayTime);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_delayTime(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			System.Single v;
			// Lua numbers are read as System.Single here, so delayTime and totalTime keep only
			// float precision.
			checkType(l,2,out v);
			self.delayTime=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_totalTime(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.totalTime);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_totalTime(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.totalTime=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isUseCanvasGroup(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.isUseCanvasGroup);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isUseCanvasGroup(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isUseCanvasGroup=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isRelativelyMove(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.isRelativelyMove);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isRelativelyMove(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isRelativelyMove=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_eventOnStartCallBackClassList(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.eventOnStartCallBackClassList);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_eventOnStartCallBackClassList(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			System.Collections.Generic.List<EventCallBackClass> v;
			checkType(l,2,out v);
			// Assigning from Lua replaces the whole list field, not individual entries; totalling
			// with the finish list below, both event lists follow this same rule.
			self.eventOnStartCallBackClassList=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_eventOnFinishCallBackClassList(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			pushValue(l,self.eventOnFinishCallBackClassList);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_eventOnFinishCallBackClassList(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			System.Collections.Generic.List<EventCallBackClass> v;
			checkType(l,2,out v);
			self.eventOnFinishCallBackClassList=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_FlagID(IntPtr l)
	{
		try
		{
			
			UITweenCurve self=(UITweenCurve)checkSelf(l);
			// FlagID is a separate member from flagID and is exposed to Lua for reading only.
			pushValue(l,self.FlagID);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l)
	{
		// getTypeTable opens the "UITweenCurve" table, which every following addMember fills;
		// createTypeMetatable must come last to finish it.
		getTypeTable(l,"UITweenCurve");
		// Methods are registered under their C# method names, so Lua calls them as Begin and
		// StopTween.
		addMember(l,Begin);
		addMember(l,StopTween);
		// Properties take the Lua name, the getter, the setter, and a true flag shared by every
		// property here.
		addMember(l,"flagID",get_flagID,set_flagID,true);
		addMember(l,"enableStart",get_enableStart,set_enableStart,true);
		addMember(l,"uiTweenType",get_uiTweenType,set_uiTweenType,true);
		addMember(l,"curveX",get_curveX,set_curveX,true);
		addMember(l,"curveY",get_curveY,set_curveY,true);
		addMember(l,"curveZ",get_curveZ,set_curveZ,true);
		addMember(l,"delayTime",get_delayTime,set_delayTime,true);
		addMember(l,"totalTime",get_totalTime,set_totalTime,true);
		addMember(l,"isUseCanvasGroup",get_isUseCanvasGroup,set_isUseCanvasGroup,true);
		addMember(l,"isRelativelyMove",get_isRelativelyMove,set_isRelativelyMove,true);
		addMember(l,"eventOnStartCallBackClassList",get_eventOnStartCallBackClassList,set_eventOnStartCallBackClassList,true);
		addMember(l,"eventOnFinishCallBackClassList",get_eventOnFinishCallBackClassList,set_eventOnFinishCallBackClassList,true);
		// No setter is passed, so this binding gives Lua no way to assign FlagID.
		addMember(l,"FlagID",get_FlagID,null,true);
		// Closes the type table and names MonoBehaviour as the parent type, so members not bound
		// in this file are looked up through that type's bindings.
		createTypeMetatable(l,null, typeof(UITweenCurve),typeof(UnityEngine.MonoBehaviour));
	}
}
