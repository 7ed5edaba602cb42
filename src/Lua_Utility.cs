/*
 * Exposes a set of static helpers to Lua scripts under the type table ab.Utility. Each helper is a
 * native callback that reads arguments from the Lua stack, forwards them to a UIHelper method and
 * pushes the result back. Every wrapper has the same shape: checkType pulls arguments by 1-based
 * stack position, the UIHelper call does the work, pushValue places at most one result, and the
 * return value tells Lua how many results there are. Any exception becomes a Lua error carrying
 * the exception text. Only reg wires the callbacks into Lua, so a new wrapper stays invisible to
 * scripts until reg adds it.
 */
using Game.Core;
using LuaInterface;
using SLua;
using System;
using UnityEngine;
/// <summary>
/// Has no fields and no instance members; every member is static, so a wrapper needs no setup
/// beyond reg having run on the Lua state.
/// </summary>
public class Lua_Utility : LuaObject
{
	/// <summary>
	/// MonoPInvokeCallback lets native code call this static method, which ahead-of-time compiled
	/// builds need before a managed method can be handed to Lua as a C function. Every wrapper
	/// below carries the attribute for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int IPIntToString_s(IntPtr l)
	{
	    int result;
		try
		{
			// Argument 1 must convert to an int. A wrong type makes checkType fail, and the catch
			// turns that failure into a Lua error instead of letting the exception cross into
			// native code.
			LuaObject.checkType(l, 1, out result);
			// The string from UIHelper.FormatRgba is the single value handed back, which is why
			// the method returns 1.
			string s = UIHelper.FormatRgba(result);
			LuaObject.pushValue(l, s);
			return 1;
		}
		catch (Exception ex)
		{
			// The whole exception text, stack trace included, goes into the Lua error message, so
			// the script's error output shows where the managed failure happened.
			LuaDLL.luaL_error(l, ex.ToString());
		}
		// Reached only if luaL_error returns; it keeps every path of the method returning an int.
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetRandomName_s(IntPtr l)
	{
		try
		{
			// Nothing reads the stack here, so any arguments a script passes are ignored.
			string s = UIHelper.RandomString();
			LuaObject.pushValue(l, s);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMd5Hash_s(IntPtr l)
	{
	    string text;
		try
		{
			// Argument 1 is read as a string. The text returned by UIHelper.ComputeMd5 is pushed
			// as the only result.
			LuaObject.checkType(l, 1, out text);
			string s = UIHelper.ComputeMd5(text);
			LuaObject.pushValue(l, s);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetByteLength_s(IntPtr l)
	{
	    string str;
		try
		{
			LuaObject.checkType(l, 1, out str);
			// The pushed number is whatever UIHelper.GetUtf8Length returns for the string. It is
			// not computed from the Lua string length.
			int byteLength = UIHelper.GetUtf8Length(str);
			LuaObject.pushValue(l, byteLength);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUserRootPath_s(IntPtr l)
	{
		try
		{
			// Takes no arguments. The path string from UIHelper.GetUserDataPath is the one result.
			string userRootPath = UIHelper.GetUserDataPath();
			LuaObject.pushValue(l, userRootPath);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GotoScene_s(IntPtr l)
	{
		int result;
		try
		{
			LuaObject.checkType(l, 1, out result);
			// Nothing is pushed, so the Lua call yields no values and the method returns 0 rather
			// than 1.
			UIHelper.SetMode(result);
			return 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetZoneState_s(IntPtr l)
	{
		int result;
		try
		{
			LuaObject.checkType(l, 1, out result);
			// The int read from argument 1 goes to UIHelper.GetDefaultValue, and that call's int
			// result is pushed back. Scripts reach it under the name GetZoneState.
			int zoneState = UIHelper.GetDefaultValue(result);
			LuaObject.pushValue(l, zoneState);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUIButton_s(IntPtr l)
	{
		GameObject obj;
		string dName;
		try
		{
			// Argument 1 must be a GameObject and argument 2 the name string. Both are checked
			// before UIHelper runs, so a bad name argument raises the Lua error without calling
			// the finder.
			LuaObject.checkType<GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			UnityEngine.UI.Button uIButton = UIHelper.FindButton(obj, dName);
			// One result: the Button that UIHelper.FindButton returns for that GameObject and
			// name.
			LuaObject.pushValue(l, uIButton);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUIText_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// Same two-argument shape as FindUIButton_s, but the call goes to UIHelper.FindText
			// and the pushed value is a UnityEngine.UI.Text.
			UnityEngine.UI.Text uIText = UIHelper.FindText(obj, dName);
			LuaObject.pushValue(l, uIText);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUILabel_s(IntPtr l)
	{
		UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// UILabel is not qualified with UnityEngine.UI, unlike the component types in the
			// neighbouring wrappers.
			UILabel uILabel = UIHelper.FindLabel(obj, dName);
			LuaObject.pushValue(l, uILabel);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUISlider_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// Forwards to UIHelper.FindSlider and pushes the UnityEngine.UI.Slider it returns.
			UnityEngine.UI.Slider uISlider = UIHelper.FindSlider(obj, dName);
			LuaObject.pushValue(l, uISlider);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUIToggle_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// Forwards to UIHelper.FindToggle and pushes the UnityEngine.UI.Toggle it returns.
			UnityEngine.UI.Toggle uIToggle = UIHelper.FindToggle(obj, dName);
			LuaObject.pushValue(l, uIToggle);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUIGrid_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// The Lua name says Grid, but the value is the UnityEngine.UI.GridLayoutGroup from
			// UIHelper.FindGridLayout.
			UnityEngine.UI.GridLayoutGroup uIGrid = UIHelper.FindGridLayout(obj, dName);
			LuaObject.pushValue(l, uIGrid);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUISprite_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// FindUISprite_s pushes a UnityEngine.UI.Image from UIHelper.FindImage. FindUIImage_s
			// below pushes the separate UIImage type, so scripts cannot swap the two names.
			UnityEngine.UI.Image uISprite = UIHelper.FindImage(obj, dName);
			LuaObject.pushValue(l, uISprite);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUIImage_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// UIImage is a different type from the UnityEngine.UI.Image returned by
			// FindUISprite_s, and it comes from UIHelper.FindUIImage.
			UIImage uIImage = UIHelper.FindUIImage(obj, dName);
			LuaObject.pushValue(l, uIImage);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUIInput_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// Forwards to UIHelper.FindInputField and pushes the UnityEngine.UI.InputField it
			// returns.
			UnityEngine.UI.InputField uIInput = UIHelper.FindInputField(obj, dName);
			LuaObject.pushValue(l, uIInput);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUIScrollBar_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// Forwards to UIHelper.FindScrollbar and pushes the UnityEngine.UI.Scrollbar it
			// returns.
			UnityEngine.UI.Scrollbar uIScrollBar = UIHelper.FindScrollbar(obj, dName);
			LuaObject.pushValue(l, uIScrollBar);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUIScrollView_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// The Lua name says ScrollView, but the value is the UnityEngine.UI.ScrollRect from
			// UIHelper.FindScrollRect.
			UnityEngine.UI.ScrollRect uIScrollView = UIHelper.FindScrollRect(obj, dName);
			LuaObject.pushValue(l, uIScrollView);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUITransform_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// Pushes the UnityEngine.Transform from UIHelper.FindTransform, typed as a Transform
			// rather than a RectTransform.
			UnityEngine.Transform uITransform = UIHelper.FindTransform(obj, dName);
			LuaObject.pushValue(l, uITransform);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUIRectTransform_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// Pushes the UnityEngine.RectTransform from UIHelper.FindRectTransform for the same
			// two arguments.
			UnityEngine.RectTransform uIRectTransform = UIHelper.FindRectTransform(obj, dName);
			LuaObject.pushValue(l, uIRectTransform);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindUICanvas_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// Pushes the Canvas component from UIHelper.FindCanvas. FindCanvas_s further down
			// takes no arguments and returns a GameObject instead.
			UnityEngine.Canvas uICanvas = UIHelper.FindCanvas(obj, dName);
			LuaObject.pushValue(l, uICanvas);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindComponent_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		string typeName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			// This wrapper takes three arguments: the root GameObject, the name string and a
			// type-name string. All three are checked before the lookup runs.
			LuaObject.checkType(l, 3, out typeName);
			// The type name goes through as plain text, and the result is typed only as Component,
			// so Lua receives whatever concrete component UIHelper.FindComponent returns.
			UnityEngine.Component o = UIHelper.FindComponent(obj, dName, typeName);
			LuaObject.pushValue(l, o);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIButton_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			// The Get wrappers take a single argument, the GameObject itself, and no name, unlike
			// the Find wrappers above.
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			UnityEngine.UI.Button uIButton = UIHelper.GetButton(obj);
			LuaObject.pushValue(l, uIButton);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIText_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			UnityEngine.UI.Text uIText = UIHelper.GetText(obj);
			LuaObject.pushValue(l, uIText);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUILabel_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			// As in FindUILabel_s, the result type is the unqualified UILabel, taken from
			// UIHelper.GetLabel.
			UILabel uILabel = UIHelper.GetLabel(obj);
			LuaObject.pushValue(l, uILabel);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUISlider_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			UnityEngine.UI.Slider uISlider = UIHelper.GetSlider(obj);
			LuaObject.pushValue(l, uISlider);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIToggle_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			UnityEngine.UI.Toggle uIToggle = UIHelper.GetToggle(obj);
			LuaObject.pushValue(l, uIToggle);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIGrid_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			// The Lua name says Grid, but the result is the GridLayoutGroup from
			// UIHelper.GetGridLayout.
			UnityEngine.UI.GridLayoutGroup uIGrid = UIHelper.GetGridLayout(obj);
			LuaObject.pushValue(l, uIGrid);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUISprite_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			// Pushes a UnityEngine.UI.Image from UIHelper.GetImage. GetUIImage_s below returns the
			// separate UIImage type.
			UnityEngine.UI.Image uISprite = UIHelper.GetImage(obj);
			LuaObject.pushValue(l, uISprite);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIImage_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			UIImage uIImage = UIHelper.GetUIImage(obj);
			LuaObject.pushValue(l, uIImage);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIInput_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			UnityEngine.UI.InputField uIInput = UIHelper.GetInputField(obj);
			LuaObject.pushValue(l, uIInput);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIScrollBar_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			UnityEngine.UI.Scrollbar uIScrollBar = UIHelper.GetScrollbar(obj);
			LuaObject.pushValue(l, uIScrollBar);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIScrollView_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			// The Lua name says ScrollView, but the result is the ScrollRect from
			// UIHelper.GetScrollRect.
			UnityEngine.UI.ScrollRect uIScrollView = UIHelper.GetScrollRect(obj);
			LuaObject.pushValue(l, uIScrollView);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUITransform_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			UnityEngine.Transform uITransform = UIHelper.GetTransform(obj);
			LuaObject.pushValue(l, uITransform);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIRectTransform_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			// Pushes the RectTransform from UIHelper.GetRectTransform. GetUITransform_s above
			// pushes a plain Transform.
			UnityEngine.RectTransform uIRectTransform = UIHelper.GetRectTransform(obj);
			LuaObject.pushValue(l, uIRectTransform);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUICanvas_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			UnityEngine.Canvas uICanvas = UIHelper.GetCanvas(obj);
			LuaObject.pushValue(l, uICanvas);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FindCanvas_s(IntPtr l)
	{
		try
		{
			// Takes no arguments and pushes a GameObject from UIHelper.FindCanvasObject, not a
			// Canvas component as FindUICanvas_s and GetUICanvas_s do.
			GameObject o = UIHelper.FindCanvasObject();
			LuaObject.pushValue(l, o);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetComponent_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string dName;
		string typeName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out dName);
			LuaObject.checkType(l, 3, out typeName);
			// Same three-argument shape as FindComponent_s, but it calls
			// UIHelper.GetComponentByName instead. Both are registered, so a script picks one by
			// name.
			UnityEngine.Component uIObject = UIHelper.GetComponentByName(obj, dName, typeName);
			LuaObject.pushValue(l, uIObject);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetUIUserData_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			int data;
			// Argument 2 is read as an int, so the value given to UIHelper.SetUserData comes from
			// a Lua number. The call returns nothing.
			LuaObject.checkType(l, 2, out data);
			UIHelper.SetUserData(obj, data);
			return 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIUserData_s(IntPtr l)
	{
		try
		{
			GameObject obj;
			LuaObject.checkType<GameObject>(l, 1, out obj);
			// GetUIUserData_s calls UIHelper.GetUserData with the same GameObject argument that
			// SetUIUserData_s takes, and pushes the int it gets back.
			int uIUserData = UIHelper.GetUserData(obj);
			LuaObject.pushValue(l, uIUserData);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetChildCount_s(IntPtr l)
	{
		try
		{
			// lua_gettop gives the number of arguments passed. matchType compares that count with
			// the listed types, so a call with extra or missing arguments matches no branch.
			int num = LuaDLL.lua_gettop(l);
			// Picks the overload by runtime type. A Component such as a Transform goes to
			// GetComponentChildCount, and a GameObject goes to GetChildCount. In Unity a
			// GameObject is not a Component, so at most one branch can match.
			if (LuaObject.matchType(l, num, 1, typeof(UnityEngine.Component)))
			{
	            UnityEngine.Component component;
				LuaObject.checkType<UnityEngine.Component>(l, 1, out component);
				int childCount = UIHelper.GetComponentChildCount(component);
				LuaObject.pushValue(l, childCount);
				return 1;
			}
			if (LuaObject.matchType(l, num, 1, typeof(UnityEngine.GameObject)))
			{
				GameObject obj;
				LuaObject.checkType<GameObject>(l, 1, out obj);
				int childCount2 = UIHelper.GetChildCount(obj);
				LuaObject.pushValue(l, childCount2);
				return 1;
			}
			// Reached when argument 1 is neither type, for example a number or nil, or when the
			// argument count is not one. The script receives this message as a Lua error.
			LuaDLL.luaL_error(l, "No matched overload function GetChildCount");
			return 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetChild_s(IntPtr l)
	{
		try
		{
			int num = LuaDLL.lua_gettop(l);
			// Matches exactly two arguments, a Component and then an int. For example,
			// GetChild(someTransform, 0) takes this branch and pushes
			// UIHelper.GetComponentChildObject(someTransform, 0).
			if (LuaObject.matchType(l, num, 1, typeof(UnityEngine.Component), typeof(int)))
			{
	            UnityEngine.Component component;
				LuaObject.checkType<UnityEngine.Component>(l, 1, out component);
				int parIndex;
				LuaObject.checkType(l, 2, out parIndex);
				UnityEngine.GameObject child = UIHelper.GetComponentChildObject(component, parIndex);
				LuaObject.pushValue(l, child);
				return 1;
			}
			// A GameObject and an int, such as GetChild(go, 2), comes here and calls
			// UIHelper.GetChildObject. The index is passed on unchanged, so any range handling
			// rests with UIHelper.
			if (LuaObject.matchType(l, num, 1, typeof(UnityEngine.GameObject), typeof(int)))
			{
	            UnityEngine.GameObject obj;
				LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
				int parIndex2;
				LuaObject.checkType(l, 2, out parIndex2);
				UnityEngine.GameObject child2 = UIHelper.GetChildObject(obj, parIndex2);
				LuaObject.pushValue(l, child2);
				return 1;
			}
			// Covers wrong types and wrong argument counts alike, such as a call with the index
			// missing.
			LuaDLL.luaL_error(l, "No matched overload function GetChild");
			return 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetChildByName_s(IntPtr l)
	{
        UnityEngine.GameObject obj;
		string parName;
		try
		{
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			LuaObject.checkType(l, 2, out parName);
			// Unlike GetChildCount_s and GetChild_s, there is no Component overload here; argument
			// 1 is checked only as a GameObject.
			UnityEngine.GameObject childByName = UIHelper.FindChildObject(obj, parName);
			LuaObject.pushValue(l, childByName);
			return 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetRendererSortingOrder_s(IntPtr l)
	{
		try
		{
            UnityEngine.GameObject obj;
			LuaObject.checkType<UnityEngine.GameObject>(l, 1, out obj);
			int inOrder;
			LuaObject.checkType(l, 2, out inOrder);
			// The GameObject and the int order are both checked before UIHelper.SetSortingOrder
			// runs. Nothing is returned to Lua.
			UIHelper.SetSortingOrder(obj, inOrder);
			return 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetUpdatePath_s(IntPtr l)
	{
		try
		{
			string path;
			LuaObject.checkType(l, 1, out path);
			// The single string goes to UIHelper.PushText. Nothing is returned to Lua.
			UIHelper.PushText(path);
			return 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetRemoteVersion_s(IntPtr l)
	{
		try
		{
			string text;
			LuaObject.checkType(l, 1, out text);
			string remoteVersion;
			LuaObject.checkType(l, 2, out remoteVersion);
			// Both strings are read before the helper runs, so a bad argument 2 raises the Lua
			// error without UIHelper.SetTextPair being called.
			UIHelper.SetTextPair(text, remoteVersion);
			return 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(l, ex.ToString());
		}
		return 0;
	}
	public static void reg(IntPtr l)
	{
		// getTypeTable opens the ab.Utility table, the addMember calls fill it, and
		// createTypeMetatable finishes the registration. These three steps must stay in this
		// order.
		LuaObject.getTypeTable(l, "ab.Utility");
		// addMember takes each Lua name from the delegate's method name, and a trailing _s marks
		// the function as static. Renaming a wrapper therefore renames it for scripts.
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.IPIntToString_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetRandomName_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetMd5Hash_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetByteLength_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUserRootPath_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GotoScene_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetZoneState_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUIButton_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUIText_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUILabel_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUISlider_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUIToggle_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUIGrid_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUISprite_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUIImage_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUIInput_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUIScrollBar_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUIScrollView_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUITransform_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUIRectTransform_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindUICanvas_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindComponent_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIButton_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIText_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUILabel_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUISlider_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIToggle_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIGrid_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUISprite_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIImage_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIInput_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIScrollBar_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIScrollView_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUITransform_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIRectTransform_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUICanvas_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.FindCanvas_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetComponent_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.SetUIUserData_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetUIUserData_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetChildCount_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetChild_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.GetChildByName_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.SetRendererSortingOrder_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.SetUpdatePath_s));
		LuaObject.addMember(l, new LuaCSFunction(Lua_Utility.SetRemoteVersion_s));
		// No constructor is given, so Lua has no way to create instances through this table. The
		// metatable is tied to typeof(UIHelper), not to Lua_Utility.
		LuaObject.createTypeMetatable(l, null, typeof(UIHelper));
	}
}
