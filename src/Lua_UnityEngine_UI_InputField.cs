/*
 * Exposes UnityEngine.UI.InputField to Lua scripts through SLua by wrapping each method and
 * property in a static callback that takes the raw Lua state pointer. reg builds the type table,
 * adds every wrapper to it, and finally creates the metatable with Selectable as the parent type,
 * so it must run before scripts touch these members. On each call the wrapper resolves the
 * receiver with checkSelf, reads any argument from stack slot 2, calls the matching InputField
 * member, and pushes at most one result. The class keeps no state of its own: everything lives in
 * the InputField instance and on the Lua stack. Any exception is turned into a Lua error instead
 * of crossing back into native code.
 */
using LuaInterface;
using SLua;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Has no fields. Every member is static, so one set of callbacks serves every InputField instance,
/// and the instance is picked out per call from the receiver slot on the stack.
/// </summary>
public class Lua_UnityEngine_UI_InputField : LuaObject
{
	/// <summary>
	/// Wrapper for MoveTextEnd. It takes the receiver plus one boolean and pushes nothing back. The
	/// MonoPInvokeCallback attribute marks the method as a native callback for ahead-of-time
	/// runtimes, because Lua reaches it through a function pointer rather than a managed call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int MoveTextEnd(IntPtr l)
	{
		// Holds the count of values left on the Lua stack for the caller. Both the success path
		// and the catch path assign it before the single return at the end.
		int result;
		try
		{
			// The receiver is resolved first. If the object is some other type, the explicit cast
			// throws InvalidCastException. A null result passes the cast and fails at the member
			// call instead. Either way the catch below handles it.
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			bool shift;
			// Slot 2 is the first argument after the receiver. The out variable's type, bool,
			// selects the checkType overload, and the flag is passed unchanged as the shift
			// argument.
			LuaObject.checkType(l, 2, out shift);
			inputField.MoveTextEnd(shift);
			// Zero results, because MoveTextEnd returns void.
			result = 0;
		}
		catch (Exception e)
		{
			// e.ToString() carries the exception type, message and stack trace into the Lua error,
			// so a script author can see where the C# side failed.
			LuaDLL.luaL_error(l, e.ToString());
			// Nothing is pushed on the failure path, so the reported result count is zero.
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Counterpart of MoveTextEnd for the start of the text. It has the same layout: the receiver,
	/// one boolean in slot 2, and no return values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int MoveTextStart(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			bool shift;
			// The boolean is forwarded as-is as the shift argument. No default is applied, so the
			// caller must supply slot 2.
			LuaObject.checkType(l, 2, out shift);
			inputField.MoveTextStart(shift);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Forwards a drag-start event to the field. Slot 2 must hold a PointerEventData, which goes
	/// straight to OnBeginDrag, so a script can drive the same handler the event system uses.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnBeginDrag(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			PointerEventData eventData;
			// The generic form names the expected class explicitly, because PointerEventData is a
			// C# reference type rather than a Lua primitive.
			LuaObject.checkType<PointerEventData>(l, 2, out eventData);
			inputField.OnBeginDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Forwards a per-frame drag event. Its argument layout matches OnBeginDrag: the receiver, then
	/// a PointerEventData in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnDrag(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			PointerEventData eventData;
			LuaObject.checkType<PointerEventData>(l, 2, out eventData);
			inputField.OnDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Forwards the end of a drag with the same PointerEventData argument. Calling it without a
	/// preceding OnBeginDrag is left to InputField itself to handle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEndDrag(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			PointerEventData eventData;
			LuaObject.checkType<PointerEventData>(l, 2, out eventData);
			inputField.OnEndDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Forwards a pointer-press event. Slot 2 is read as PointerEventData, like the drag wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnPointerDown(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			PointerEventData eventData;
			LuaObject.checkType<PointerEventData>(l, 2, out eventData);
			inputField.OnPointerDown(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Passes a UnityEngine.Event from slot 2 to ProcessEvent. This is the one wrapper here whose
	/// argument is an IMGUI event rather than an EventSystems event.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ProcessEvent(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			// This local e and the exception variable e in the catch clause sit in sibling scopes,
			// so the repeated name compiles and the two never refer to the same object.
			Event e;
			LuaObject.checkType<Event>(l, 2, out e);
			inputField.ProcessEvent(e);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Forwards the per-frame update event the field receives while selected. The argument is the
	/// broader BaseEventData, not PointerEventData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnUpdateSelected(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			BaseEventData eventData;
			LuaObject.checkType<BaseEventData>(l, 2, out eventData);
			inputField.OnUpdateSelected(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Takes no arguments beyond the receiver. Anything extra on the stack is ignored, because only
	/// checkSelf reads from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ForceLabelUpdate(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			inputField.ForceLabelUpdate();
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Passes a CanvasUpdate stage to Rebuild. The stage is read with checkEnum, the counterpart of
	/// the pushEnum calls in the enum getters further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Rebuild(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.CanvasUpdate executing;
			LuaObject.checkEnum<UnityEngine.UI.CanvasUpdate>(l, 2, out executing);
			inputField.Rebuild(executing);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Parameterless canvas callback. The wrapper adds nothing but the receiver lookup and the
	/// error translation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LayoutComplete(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			inputField.LayoutComplete();
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Like LayoutComplete, it has no arguments and no results. Only the receiver is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GraphicUpdateComplete(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			inputField.GraphicUpdateComplete();
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Calls ActivateInputField on the receiver. Argument handling is identical to
	/// ForceLabelUpdate: only slot 1 is used.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ActivateInputField(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			inputField.ActivateInputField();
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Forwards a selection event. Slot 2 is read as BaseEventData and passed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnSelect(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			BaseEventData eventData;
			LuaObject.checkType<BaseEventData>(l, 2, out eventData);
			inputField.OnSelect(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Forwards a click. Slot 2 must be a PointerEventData, the same type the drag and press
	/// wrappers read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnPointerClick(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			PointerEventData eventData;
			LuaObject.checkType<PointerEventData>(l, 2, out eventData);
			inputField.OnPointerClick(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Counterpart of ActivateInputField. It takes the receiver only and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int DeactivateInputField(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			inputField.DeactivateInputField();
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Forwards a deselection event. Its layout matches OnSelect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnDeselect(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			BaseEventData eventData;
			LuaObject.checkType<BaseEventData>(l, 2, out eventData);
			inputField.OnDeselect(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Forwards a submit event with a BaseEventData from slot 2. It pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnSubmit(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			BaseEventData eventData;
			LuaObject.checkType<BaseEventData>(l, 2, out eventData);
			inputField.OnSubmit(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Property getters push exactly one value and return 1. That is the count Lua uses to take the
	/// result off the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_shouldHideMobileInput(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			// pushValue chooses its overload from the static type of the argument, here bool.
			LuaObject.pushValue(l, inputField.shouldHideMobileInput);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Property setters read the new value from slot 2, assign it, and return 0, since an
	/// assignment yields nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_shouldHideMobileInput(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			bool shouldHideMobileInput;
			LuaObject.checkType(l, 2, out shouldHideMobileInput);
			inputField.shouldHideMobileInput = shouldHideMobileInput;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the field's current string. Whatever the property returns, including an empty string,
	/// goes to Lua as-is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_text(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.text);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Assignment goes through the InputField text property setter rather than a backing field, so
	/// whatever that setter does with the value still applies when a script sets it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_text(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			string text;
			LuaObject.checkType(l, 2, out text);
			inputField.text = text;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Read-only from Lua: reg registers a null setter for isFocused, so scripts can only query it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isFocused(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.isFocused);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the blink rate as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_caretBlinkRate(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.caretBlinkRate);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads a float from slot 2. The out variable's type picks the float overload of checkType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_caretBlinkRate(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			float caretBlinkRate;
			LuaObject.checkType(l, 2, out caretBlinkRate);
			inputField.caretBlinkRate = caretBlinkRate;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the caret width as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_caretWidth(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.caretWidth);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The int overload of checkType is used here because the property is an int. This contrasts
	/// with caretBlinkRate, which is a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_caretWidth(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			int caretWidth;
			LuaObject.checkType(l, 2, out caretWidth);
			inputField.caretWidth = caretWidth;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the Text component the field renders into. The value is a C# object, not a Lua
	/// primitive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_textComponent(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.textComponent);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Replaces the field's Text component with the object in slot 2, read through checkType typed
	/// as Text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_textComponent(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.Text textComponent;
			LuaObject.checkType<UnityEngine.UI.Text>(l, 2, out textComponent);
			inputField.textComponent = textComponent;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the placeholder, which is typed as Graphic, not Text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_placeholder(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.placeholder);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Slot 2 is read as Graphic, the property's declared type, so this setter does not narrow it
	/// to Text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_placeholder(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.Graphic placeholder;
			LuaObject.checkType<UnityEngine.UI.Graphic>(l, 2, out placeholder);
			inputField.placeholder = placeholder;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the caret colour as a Color struct.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_caretColor(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.caretColor);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads a Color struct from slot 2 and assigns it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_caretColor(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			Color caretColor;
			LuaObject.checkType(l, 2, out caretColor);
			inputField.caretColor = caretColor;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the boolean that decides whether caretColor is used.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_customCaretColor(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.customCaretColor);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Assigns the boolean flag read from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_customCaretColor(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			bool customCaretColor;
			LuaObject.checkType(l, 2, out customCaretColor);
			inputField.customCaretColor = customCaretColor;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the selection highlight colour.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_selectionColor(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.selectionColor);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads and assigns a Color, with the same handling as set_caretColor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_selectionColor(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			Color selectionColor;
			LuaObject.checkType(l, 2, out selectionColor);
			inputField.selectionColor = selectionColor;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the SubmitEvent object held by the field, so Lua gets the event object itself, not a
	/// value derived from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_onEndEdit(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.onEndEdit);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Replaces the whole SubmitEvent object rather than adding a listener to the existing one.
	/// Listeners registered on the old object are no longer reached through the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onEndEdit(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.InputField.SubmitEvent onEndEdit;
			LuaObject.checkType<UnityEngine.UI.InputField.SubmitEvent>(l, 2, out onEndEdit);
			inputField.onEndEdit = onEndEdit;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the OnChangeEvent object held by the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_onValueChanged(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.onValueChanged);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Like set_onEndEdit, this swaps in a new event object instead of merging listeners.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onValueChanged(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.InputField.OnChangeEvent onValueChanged;
			LuaObject.checkType<UnityEngine.UI.InputField.OnChangeEvent>(l, 2, out onValueChanged);
			inputField.onValueChanged = onValueChanged;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Write-only from Lua: reg gives onValidateInput a null getter. Unlike the other setters, it
	/// supports three modes chosen by the code checkDelegate returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onValidateInput(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.InputField.OnValidateInput onValidateInput;
			// checkDelegate turns slot 2 into an OnValidateInput delegate and returns an operation
			// code, which the branches below interpret as 0, 1 or 2.
			int num = LuaDelegation.checkDelegate(l, 2, out onValidateInput);
			if (num == 0)
			{
				// Code 0 replaces whatever validator was installed, dropping any earlier handlers.
				inputField.onValidateInput = onValidateInput;
			}
			else if (num == 1)
			{
				// Code 1 appends. When the field is null, Delegate.Combine returns the new handler
				// alone. Because the delegate returns a value, invoking a chain of several
				// handlers yields only the last handler's result.
				inputField.onValidateInput = (UnityEngine.UI.InputField.OnValidateInput)Delegate.Combine(inputField.onValidateInput, onValidateInput);
			}
			else if (num == 2)
			{
				// Code 2 removes the last matching occurrence. Removing the only handler leaves
				// null, and removing one that is not present leaves the field as it was.
				inputField.onValidateInput = (UnityEngine.UI.InputField.OnValidateInput)Delegate.Remove(inputField.onValidateInput, onValidateInput);
			}
			// Any code other than 0, 1 or 2 skips every branch and leaves the field untouched, yet
			// still reports success.
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the maximum length as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_characterLimit(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.characterLimit);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads an int from slot 2 and assigns it. The value is not range-checked here, so InputField
	/// decides what zero or negative means.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_characterLimit(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			int characterLimit;
			LuaObject.checkType(l, 2, out characterLimit);
			inputField.characterLimit = characterLimit;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Enum getters cast to int first, so pushEnum receives the numeric value rather than the enum
	/// type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_contentType(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushEnum(l, (int)inputField.contentType);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads a ContentType through checkEnum, the inverse of get_contentType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_contentType(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.InputField.ContentType contentType;
			LuaObject.checkEnum<UnityEngine.UI.InputField.ContentType>(l, 2, out contentType);
			inputField.contentType = contentType;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes LineType as its integer value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_lineType(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushEnum(l, (int)inputField.lineType);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads a LineType with checkEnum and assigns it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_lineType(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.InputField.LineType lineType;
			LuaObject.checkEnum<UnityEngine.UI.InputField.LineType>(l, 2, out lineType);
			inputField.lineType = lineType;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes InputType as its integer value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_inputType(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushEnum(l, (int)inputField.inputType);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads an InputType with checkEnum and assigns it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_inputType(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.InputField.InputType inputType;
			LuaObject.checkEnum<UnityEngine.UI.InputField.InputType>(l, 2, out inputType);
			inputField.inputType = inputType;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The keyboard type is UnityEngine.TouchScreenKeyboardType, not an enum nested in InputField,
	/// and it is pushed as an integer like the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_keyboardType(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushEnum(l, (int)inputField.keyboardType);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// checkEnum is given the top-level TouchScreenKeyboardType, matching the property's type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_keyboardType(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			TouchScreenKeyboardType keyboardType;
			LuaObject.checkEnum<TouchScreenKeyboardType>(l, 2, out keyboardType);
			inputField.keyboardType = keyboardType;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes CharacterValidation as its integer value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_characterValidation(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushEnum(l, (int)inputField.characterValidation);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads a CharacterValidation with checkEnum and assigns it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_characterValidation(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			UnityEngine.UI.InputField.CharacterValidation characterValidation;
			LuaObject.checkEnum<UnityEngine.UI.InputField.CharacterValidation>(l, 2, out characterValidation);
			inputField.characterValidation = characterValidation;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the readOnly flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_readOnly(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.readOnly);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Assigns the readOnly flag read from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_readOnly(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			bool readOnly;
			LuaObject.checkType(l, 2, out readOnly);
			inputField.readOnly = readOnly;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Read-only from Lua: reg registers a null setter for multiLine.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_multiLine(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.multiLine);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The character is pushed as its code rather than as a one-character string, so an asterisk
	/// reaches Lua as 42.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_asteriskChar(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			// The cast to int selects the numeric overload of pushValue.
			LuaObject.pushValue(l, (int)inputField.asteriskChar);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads a char from slot 2 through the char overload of checkType, so the argument is not
	/// converted the way the getter's int cast converts it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_asteriskChar(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			char asteriskChar;
			LuaObject.checkType(l, 2, out asteriskChar);
			inputField.asteriskChar = asteriskChar;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Read-only from Lua: reg gives wasCanceled a null setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_wasCanceled(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.wasCanceled);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the caret index as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_caretPosition(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.caretPosition);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads an int index and assigns it. Any clamping against the text length is left to
	/// InputField.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_caretPosition(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			int caretPosition;
			LuaObject.checkType(l, 2, out caretPosition);
			inputField.caretPosition = caretPosition;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the selection anchor index.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_selectionAnchorPosition(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.selectionAnchorPosition);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Assigns the anchor index with the same int handling as set_caretPosition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_selectionAnchorPosition(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			int selectionAnchorPosition;
			LuaObject.checkType(l, 2, out selectionAnchorPosition);
			inputField.selectionAnchorPosition = selectionAnchorPosition;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the selection focus index.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_selectionFocusPosition(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			LuaObject.pushValue(l, inputField.selectionFocusPosition);
			result = 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Assigns the focus index read from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_selectionFocusPosition(IntPtr l)
	{
		int result;
		try
		{
			UnityEngine.UI.InputField inputField = (UnityEngine.UI.InputField)LuaObject.checkSelf(l);
			int selectionFocusPosition;
			LuaObject.checkType(l, 2, out selectionFocusPosition);
			inputField.selectionFocusPosition = selectionFocusPosition;
			result = 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Registers every wrapper. The order matters: getTypeTable runs first so the members have a
	/// table to go into, and createTypeMetatable runs last, after all entries are in place.
	/// </summary>
	public static void reg(IntPtr l)
	{
		// The name string must match the full C# type name.
		LuaObject.getTypeTable(l, "UnityEngine.UI.InputField");
		// Methods are registered by delegate alone, without an explicit name string, unlike the
		// properties below.
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.MoveTextEnd));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.MoveTextStart));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.OnBeginDrag));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.OnDrag));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.OnEndDrag));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.OnPointerDown));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.ProcessEvent));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.OnUpdateSelected));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.ForceLabelUpdate));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.Rebuild));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.LayoutComplete));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.GraphicUpdateComplete));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.ActivateInputField));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.OnSelect));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.OnPointerClick));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.DeactivateInputField));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.OnDeselect));
		LuaObject.addMember(l, new LuaCSFunction(Lua_UnityEngine_UI_InputField.OnSubmit));
		// Properties take a name, a getter, a setter and a trailing true flag, and every property
		// in this list passes the same flag.
		LuaObject.addMember(l, "shouldHideMobileInput", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_shouldHideMobileInput), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_shouldHideMobileInput), true);
		LuaObject.addMember(l, "text", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_text), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_text), true);
		// The null setter makes isFocused read-only from Lua.
		LuaObject.addMember(l, "isFocused", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_isFocused), null, true);
		LuaObject.addMember(l, "caretBlinkRate", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_caretBlinkRate), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_caretBlinkRate), true);
		LuaObject.addMember(l, "caretWidth", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_caretWidth), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_caretWidth), true);
		LuaObject.addMember(l, "textComponent", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_textComponent), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_textComponent), true);
		LuaObject.addMember(l, "placeholder", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_placeholder), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_placeholder), true);
		LuaObject.addMember(l, "caretColor", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_caretColor), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_caretColor), true);
		LuaObject.addMember(l, "customCaretColor", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_customCaretColor), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_customCaretColor), true);
		LuaObject.addMember(l, "selectionColor", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_selectionColor), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_selectionColor), true);
		LuaObject.addMember(l, "onEndEdit", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_onEndEdit), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_onEndEdit), true);
		LuaObject.addMember(l, "onValueChanged", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_onValueChanged), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_onValueChanged), true);
		// The null getter makes onValidateInput write-only. Its setter is the three-mode delegate
		// handler.
		LuaObject.addMember(l, "onValidateInput", null, new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_onValidateInput), true);
		LuaObject.addMember(l, "characterLimit", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_characterLimit), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_characterLimit), true);
		LuaObject.addMember(l, "contentType", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_contentType), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_contentType), true);
		LuaObject.addMember(l, "lineType", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_lineType), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_lineType), true);
		LuaObject.addMember(l, "inputType", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_inputType), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_inputType), true);
		LuaObject.addMember(l, "keyboardType", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_keyboardType), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_keyboardType), true);
		LuaObject.addMember(l, "characterValidation", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_characterValidation), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_characterValidation), true);
		LuaObject.addMember(l, "readOnly", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_readOnly), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_readOnly), true);
		// multiLine gets a getter only.
		LuaObject.addMember(l, "multiLine", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_multiLine), null, true);
		LuaObject.addMember(l, "asteriskChar", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_asteriskChar), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_asteriskChar), true);
		// wasCanceled is also registered with a null setter.
		LuaObject.addMember(l, "wasCanceled", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_wasCanceled), null, true);
		LuaObject.addMember(l, "caretPosition", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_caretPosition), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_caretPosition), true);
		LuaObject.addMember(l, "selectionAnchorPosition", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_selectionAnchorPosition), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_selectionAnchorPosition), true);
		LuaObject.addMember(l, "selectionFocusPosition", new LuaCSFunction(Lua_UnityEngine_UI_InputField.get_selectionFocusPosition), new LuaCSFunction(Lua_UnityEngine_UI_InputField.set_selectionFocusPosition), true);
		// Passes InputField as the bound type and Selectable as the parent type. Nothing is given
		// for the first, null argument.
		LuaObject.createTypeMetatable(l, null, typeof(UnityEngine.UI.InputField), typeof(UnityEngine.UI.Selectable));
	}
}
