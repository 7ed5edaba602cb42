/*
 * Exposes the game's UIEventTrigger component to Lua scripts through SLua. Each static method here
 * is a Lua-callable entry point: it reads its arguments from the Lua stack, calls or changes the
 * matching member on a UIEventTrigger instance or on the class itself, pushes any result, and
 * returns how many values it pushed. `reg` binds all of these functions to a Lua type table and
 * links that table to MonoBehaviour's. Any exception inside an entry point is turned into a Lua
 * error, so script code sees every failure the same way.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using Game.Core;

/// <summary>
/// SLua binding class for UIEventTrigger. It holds no state: every call gets the Lua state pointer
/// and works only on stack slots and on UIEventTrigger members.
/// </summary>
public class Lua_UIEventTrigger : LuaObject
{
	public Lua_UIEventTrigger()
	{
	}

	/// <summary>
	/// Every entry point carries this attribute so native Lua code can call it as a LuaCSFunction,
	/// which ahead-of-time builds need for reverse calls. Instance methods like this one expect the
	/// trigger in stack slot 1 and the pointer event data in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnPointerClick(IntPtr l)
	{
		try
		{
			// checkSelf reads stack slot 1. The cast throws if that object is not a
			// UIEventTrigger, and the catch below turns that into a Lua error.
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			PointerEventData eventData;
			checkType<PointerEventData>(l, 2, out eventData);
			trigger.OnPointerClick(eventData);
			// Returns 0 because nothing is pushed back to Lua. Entry points that push a value
			// return 1.
			return 0;
		}
		catch (Exception e)
		{
			// Passes the full exception text to luaL_error, which raises it as a Lua error. The
			// following return only satisfies C#'s need for a return value on this path.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AllowFastClick(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			bool enable;
			// Uses the non-generic checkType because the out variable's type, bool, already picks
			// the overload. Lua must pass a boolean in slot 2.
			checkType(l, 2, out enable);
			trigger.AllowFastClick(enable);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnPointerDown(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			PointerEventData eventData;
			checkType<PointerEventData>(l, 2, out eventData);
			trigger.OnPointerDown(eventData);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnPointerEnter(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			PointerEventData eventData;
			checkType<PointerEventData>(l, 2, out eventData);
			trigger.OnPointerEnter(eventData);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnPointerExit(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			PointerEventData eventData;
			checkType<PointerEventData>(l, 2, out eventData);
			trigger.OnPointerExit(eventData);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnPointerUp(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			PointerEventData eventData;
			checkType<PointerEventData>(l, 2, out eventData);
			trigger.OnPointerUp(eventData);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Get_s(IntPtr l)
	{
		try
		{
			GameObject go;
			checkType<GameObject>(l, 1, out go);
			// Static call with no self. The GameObject comes from slot 1, not slot 2, and the
			// trigger that Get returns is pushed back as the single result.
			UIEventTrigger trigger = UIEventTrigger.Get(go);
			pushValue(l, trigger);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int IsFastClick_s(IntPtr l)
	{
		try
		{
			// Takes no Lua arguments and pushes only the boolean that IsFastClick reports.
			bool isFast = UIEventTrigger.IsFastClick();
			pushValue(l, isFast);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetClickTime_s(IntPtr l)
	{
		try
		{
			// Takes no Lua arguments and pushes nothing. Any arguments the script passes are
			// ignored.
			UIEventTrigger.SetClickTime();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_uiEventType(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			// The enum goes to Lua as its integer value, so scripts compare numbers, not names.
			pushEnum(l, (int)trigger.uiEventType);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_uiEventType(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			TriggerEventType value;
			// checkEnum turns the value in slot 2 back into TriggerEventType, the reverse of the
			// getter's integer push.
			checkEnum<TriggerEventType>(l, 2, out value);
			trigger.uiEventType = value;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_useDoubleClick(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			pushValue(l, trigger.useDoubleClick);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_useDoubleClick(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			bool value;
			checkType(l, 2, out value);
			trigger.useDoubleClick = value;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_allowFastClick(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			pushValue(l, trigger.allowFastClick);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_allowFastClick(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			bool value;
			checkType(l, 2, out value);
			trigger.allowFastClick = value;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_triggerEventList(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			// Pushes the list object itself, so Lua code that changes it changes the trigger's
			// list.
			pushValue(l, trigger.triggerEventList);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_triggerEventList(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			List<UIEventTriggerClass> value;
			// Replaces the whole list reference with the object in slot 2. Its elements are not
			// merged into the old list.
			checkType<List<UIEventTriggerClass>>(l, 2, out value);
			trigger.triggerEventList = value;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_fastClickSplitTime(IntPtr l)
	{
		try
		{
			// Reads a static field, so no self is checked and the value is shared by every
			// trigger.
			pushValue(l, UIEventTrigger.fastClickSplitTime);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_fastClickSplitTime(IntPtr l)
	{
		try
		{
			float value;
			// The new value is read from slot 2, the same slot the instance setters use, even
			// though this member is static.
			checkType(l, 2, out value);
			UIEventTrigger.fastClickSplitTime = value;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_OnClickEvent(IntPtr l)
	{
		try
		{
			Callbacks.GameObjectAction action;
			// checkDelegate reads the function in slot 2 and returns an operation code: 0 replaces
			// the delegate, 1 adds the handler to it, and 2 removes the handler. This is how Lua
			// gets plain assignment as well as += and -= on the event.
			int op = LuaDelegation.checkDelegate(l, 2, out action);
			if (op == 0)
			{
				UIEventTrigger.OnClickEvent = action;
			}
			else if (op == 1)
			{
				UIEventTrigger.OnClickEvent += action;
			}
			else if (op == 2)
			{
				UIEventTrigger.OnClickEvent -= action;
			}
			// Any other operation code falls through, so the delegate stays unchanged and no error
			// is raised.
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onClickDouble(IntPtr l)
	{
		try
		{
			// Unlike OnClickEvent, which is static and shared, this handler belongs to the single
			// trigger in slot 1.
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			Callbacks.GameObjectAction action;
			int op = LuaDelegation.checkDelegate(l, 2, out action);
			if (op == 0)
			{
				trigger.onClickDouble = action;
			}
			else if (op == 1)
			{
				trigger.onClickDouble += action;
			}
			else if (op == 2)
			{
				trigger.onClickDouble -= action;
			}
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onClickOnce(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			Callbacks.GameObjectAction action;
			int op = LuaDelegation.checkDelegate(l, 2, out action);
			if (op == 0)
			{
				trigger.onClickOnce = action;
			}
			else if (op == 1)
			{
				trigger.onClickOnce += action;
			}
			else if (op == 2)
			{
				trigger.onClickOnce -= action;
			}
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onPointerDown(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			Callbacks.GameObjectAction action;
			int op = LuaDelegation.checkDelegate(l, 2, out action);
			if (op == 0)
			{
				trigger.onPointerDown = action;
			}
			else if (op == 1)
			{
				trigger.onPointerDown += action;
			}
			else if (op == 2)
			{
				trigger.onPointerDown -= action;
			}
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onPointerEnter(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			Callbacks.GameObjectAction action;
			int op = LuaDelegation.checkDelegate(l, 2, out action);
			if (op == 0)
			{
				trigger.onPointerEnter = action;
			}
			else if (op == 1)
			{
				trigger.onPointerEnter += action;
			}
			else if (op == 2)
			{
				trigger.onPointerEnter -= action;
			}
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onPointerExit(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			Callbacks.GameObjectAction action;
			int op = LuaDelegation.checkDelegate(l, 2, out action);
			if (op == 0)
			{
				trigger.onPointerExit = action;
			}
			else if (op == 1)
			{
				trigger.onPointerExit += action;
			}
			else if (op == 2)
			{
				trigger.onPointerExit -= action;
			}
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onPointerUp(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			Callbacks.GameObjectAction action;
			int op = LuaDelegation.checkDelegate(l, 2, out action);
			if (op == 0)
			{
				trigger.onPointerUp = action;
			}
			else if (op == 1)
			{
				trigger.onPointerUp += action;
			}
			else if (op == 2)
			{
				trigger.onPointerUp -= action;
			}
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_enableEvent(IntPtr l)
	{
		try
		{
			UIEventTrigger trigger = (UIEventTrigger)checkSelf(l);
			Callbacks.GameObjectAction action;
			int op = LuaDelegation.checkDelegate(l, 2, out action);
			if (op == 0)
			{
				// Uses the same checkDelegate operation codes as the other handler setters,
				// applied to enableEvent on this trigger.
				trigger.enableEvent = action;
			}
			else if (op == 1)
			{
				trigger.enableEvent += action;
			}
			else if (op == 2)
			{
				trigger.enableEvent -= action;
			}
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_LockOnClick(IntPtr l)
	{
		try
		{
			// LockOnClick is static, so this flag is global for all triggers. Reading it needs no
			// instance.
			pushValue(l, UIEventTrigger.LockOnClick);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_LockOnClick(IntPtr l)
	{
		try
		{
			bool value;
			checkType(l, 2, out value);
			UIEventTrigger.LockOnClick = value;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_LockDrag(IntPtr l)
	{
		try
		{
			// LockDrag is static as well. The getter pushes it as a boolean and the setter below
			// reads a boolean from slot 2.
			pushValue(l, UIEventTrigger.LockDrag);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_LockDrag(IntPtr l)
	{
		try
		{
			bool value;
			checkType(l, 2, out value);
			UIEventTrigger.LockDrag = value;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Registers every binding on the Lua state. getTypeTable must come first to open the type
	/// table, the addMember calls fill it, and createTypeMetatable must come last to finish it.
	/// </summary>
	public static void reg(IntPtr l)
	{
		// The Lua type name comes from this string-table call and is not written here.
		getTypeTable(l, Localization.StringTable.kcw());
		// Method entries take no explicit name argument. The `_s` suffix marks the static
		// functions, which Lua calls without a trigger.
		addMember(l, new LuaCSFunction(OnPointerClick));
		addMember(l, new LuaCSFunction(AllowFastClick));
		addMember(l, new LuaCSFunction(OnPointerDown));
		addMember(l, new LuaCSFunction(OnPointerEnter));
		addMember(l, new LuaCSFunction(OnPointerExit));
		addMember(l, new LuaCSFunction(OnPointerUp));
		addMember(l, new LuaCSFunction(Get_s));
		addMember(l, new LuaCSFunction(IsFastClick_s));
		addMember(l, new LuaCSFunction(SetClickTime_s));
		// Property entries take a name, a getter, a setter and a flag. The flag is true for
		// instance members and false for static ones, such as fastClickSplitTime, OnClickEvent,
		// LockOnClick and LockDrag below.
		addMember(l, Localization.StringTable.kcx(), new LuaCSFunction(get_uiEventType), new LuaCSFunction(set_uiEventType), true);
		addMember(l, Localization.StringTable.kcy(), new LuaCSFunction(get_useDoubleClick), new LuaCSFunction(set_useDoubleClick), true);
		addMember(l, Localization.StringTable.kcz(), new LuaCSFunction(get_allowFastClick), new LuaCSFunction(set_allowFastClick), true);
		addMember(l, Localization.StringTable.kda(), new LuaCSFunction(get_triggerEventList), new LuaCSFunction(set_triggerEventList), true);
		addMember(l, Localization.StringTable.kdb(), new LuaCSFunction(get_fastClickSplitTime), new LuaCSFunction(set_fastClickSplitTime), false);
		// A null getter makes this a write-only property: Lua can assign or combine handlers but
		// cannot read the delegate back.
		addMember(l, Localization.StringTable.kdc(), null, new LuaCSFunction(set_OnClickEvent), false);
		addMember(l, Localization.StringTable.kdd(), null, new LuaCSFunction(set_onClickDouble), true);
		addMember(l, Localization.StringTable.kde(), null, new LuaCSFunction(set_onClickOnce), true);
		addMember(l, Localization.StringTable.kdf(), null, new LuaCSFunction(set_onPointerDown), true);
		addMember(l, Localization.StringTable.kdg(), null, new LuaCSFunction(set_onPointerEnter), true);
		addMember(l, Localization.StringTable.kdh(), null, new LuaCSFunction(set_onPointerExit), true);
		addMember(l, Localization.StringTable.kdi(), null, new LuaCSFunction(set_onPointerUp), true);
		addMember(l, Localization.StringTable.kdj(), null, new LuaCSFunction(set_enableEvent), true);
		addMember(l, Localization.StringTable.kdk(), new LuaCSFunction(get_LockOnClick), new LuaCSFunction(set_LockOnClick), false);
		addMember(l, Localization.StringTable.kdl(), new LuaCSFunction(get_LockDrag), new LuaCSFunction(set_LockDrag), false);
		// Finishes the metatable for UIEventTrigger with MonoBehaviour as its base type, so Lua
		// can also reach members bound for MonoBehaviour.
		createTypeMetatable(l, null, typeof(UIEventTrigger), typeof(MonoBehaviour));
	}
}
