/// <summary>
/// Makes the UIEventTriggerT component callable from Lua through SLua. Each callback wrapper takes
/// the component from Lua stack slot 1, reads any argument from slot 2, forwards the call, and
/// returns how many results it pushed. Get_s is the one static entry and takes its GameObject from
/// slot 1 instead. Delegate setters let scripts assign, add or remove handlers. reg must run on a
/// Lua state before scripts can use the type; it publishes every wrapper under the
/// "UIEventTriggerT" type table with MonoBehaviour as its base.
/// </summary>
public class Lua_UIEventTriggerT : SLua.LuaObject
{
	/// <summary>
	/// The attribute marks the static method as a callback the native Lua runtime may invoke, which
	/// ahead-of-time compiled platforms require for functions handed to native code.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnBeginDrag(System.IntPtr l)
	{
		try
		{
			// checkSelf reads stack slot 1, and the cast throws if that value is not a
			// UIEventTriggerT, which lands in the catch below.
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData eventData;
			// The event data comes from slot 2, right after self, so the handler runs with
			// whatever PointerEventData the Lua caller supplies.
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
			self.OnBeginDrag(eventData);
			// Returning 0 tells Lua this call produced no results.
			return 0;
		}
		catch (System.Exception e)
		{
			// A managed exception is reported as a Lua error carrying the exception's full text,
			// stack trace included, instead of propagating out into the native caller.
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnDrag(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData eventData;
			// Same slot layout as OnBeginDrag: self in slot 1, event data in slot 2.
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
			self.OnDrag(eventData);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnEndDrag(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData eventData;
			// If slot 2 is missing or holds another type, checkType fails and the catch turns it
			// into a Lua error.
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
			self.OnEndDrag(eventData);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnDrop(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData eventData;
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
			self.OnDrop(eventData);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnLongPress(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			// OnLongPress takes no event argument, so only self is read and any extra Lua
			// arguments are not looked at.
			self.OnLongPress();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnLongContinuousPress(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			// Like OnLongPress, this reads nothing beyond self.
			self.OnLongContinuousPress();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnPointerDown(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData eventData;
			// Same slot layout as the drag wrappers: self in slot 1, event data in slot 2.
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
			self.OnPointerDown(eventData);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnPointerUp(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData eventData;
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
			self.OnPointerUp(eventData);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnScroll(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData eventData;
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
			self.OnScroll(eventData);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Get_s(System.IntPtr l)
	{
		try
		{
			UnityEngine.GameObject go;
			// With no self, the GameObject sits in slot 1 rather than slot 2.
			SLua.LuaObject.checkType<UnityEngine.GameObject>(l, 1, out go);
			UIEventTriggerT o = UIEventTriggerT.Get(go);
			// Whatever UIEventTriggerT.Get returns is pushed as the single result, so the return
			// value of 1 must match this one push.
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_uiEventType(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			// The enum is cast to int, so Lua receives it as a number rather than a name.
			SLua.LuaObject.pushEnum(l, (int)self.uiEventType);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_uiEventType(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			Game.Core.DragEventType v;
			// checkEnum turns the Lua value in slot 2 back into a DragEventType, the reverse of
			// the integer form the getter pushes.
			SLua.LuaObject.checkEnum<Game.Core.DragEventType>(l, 2, out v);
			self.uiEventType = v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_triggerEventList(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			// One result: the component's current triggerEventList.
			SLua.LuaObject.pushValue(l, self.triggerEventList);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_triggerEventList(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			System.Collections.Generic.List<UIEventTriggerTClass> v;
			SLua.LuaObject.checkType<System.Collections.Generic.List<UIEventTriggerTClass>>(l, 2, out v);
			// The setter replaces the whole list reference rather than merging entries into the
			// existing list.
			self.triggerEventList = v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onBeginDrag(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			Callbacks.GameObjectPointerEventAction v;
			// checkDelegate reads the Lua function in slot 2 and returns an op code. 0 replaces
			// every current handler with v, 1 appends v to the invocation list, and 2 removes it.
			// Any other code leaves the field unchanged without raising an error.
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onBeginDrag = v;
			else if (op == 1) self.onBeginDrag += v;
			else if (op == 2) self.onBeginDrag -= v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onDrag(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			Callbacks.GameObjectPointerEventAction v;
			// Same op-code handling as set_onBeginDrag.
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onDrag = v;
			else if (op == 1) self.onDrag += v;
			else if (op == 2) self.onDrag -= v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onDrop(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			Callbacks.GameObjectPointerEventAction v;
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onDrop = v;
			else if (op == 1) self.onDrop += v;
			else if (op == 2) self.onDrop -= v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onEndDrag(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			Callbacks.GameObjectPointerEventAction v;
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onEndDrag = v;
			else if (op == 1) self.onEndDrag += v;
			else if (op == 2) self.onEndDrag -= v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onLongPress(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			Callbacks.GameObjectAction v;
			// onLongPress uses the GameObjectAction delegate type rather than the
			// GameObjectPointerEventAction type of the pointer handlers, so the Lua function must
			// fit that signature.
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onLongPress = v;
			else if (op == 1) self.onLongPress += v;
			else if (op == 2) self.onLongPress -= v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onUp(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			Callbacks.GameObjectAction v;
			// onUp has this setter but no matching method wrapper in this class; scripts can only
			// attach handlers to it.
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onUp = v;
			else if (op == 1) self.onUp += v;
			else if (op == 2) self.onUp -= v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onScroll(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			Callbacks.GameObjectPointerEventAction v;
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onScroll = v;
			else if (op == 1) self.onScroll += v;
			else if (op == 2) self.onScroll -= v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onLongContinuousPress(System.IntPtr l)
	{
		try
		{
			UIEventTriggerT self = (UIEventTriggerT)SLua.LuaObject.checkSelf(l);
			Callbacks.GameObjectAction v;
			// Same op-code handling as set_onLongPress, with the same GameObjectAction delegate
			// type.
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onLongContinuousPress = v;
			else if (op == 1) self.onLongContinuousPress += v;
			else if (op == 2) self.onLongContinuousPress -= v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	public static void reg(System.IntPtr l)
	{
		// getTypeTable opens the table that the addMember calls below fill, and
		// createTypeMetatable finishes it, so every registration must stay between these two
		// calls.
		SLua.LuaObject.getTypeTable(l, "UIEventTriggerT");
		// Method wrappers are registered under their C# method names, so a script calls, for
		// example, obj:OnBeginDrag(data).
		SLua.LuaObject.addMember(l, OnBeginDrag);
		SLua.LuaObject.addMember(l, OnDrag);
		SLua.LuaObject.addMember(l, OnEndDrag);
		SLua.LuaObject.addMember(l, OnDrop);
		SLua.LuaObject.addMember(l, OnLongPress);
		SLua.LuaObject.addMember(l, OnLongContinuousPress);
		SLua.LuaObject.addMember(l, OnPointerDown);
		SLua.LuaObject.addMember(l, OnPointerUp);
		SLua.LuaObject.addMember(l, OnScroll);
		SLua.LuaObject.addMember(l, Get_s);
		// Property entries take a getter and a setter, and the trailing true marks them as
		// instance members.
		SLua.LuaObject.addMember(l, "uiEventType", get_uiEventType, set_uiEventType, true);
		SLua.LuaObject.addMember(l, "triggerEventList", get_triggerEventList, set_triggerEventList, true);
		// A null getter makes each delegate field write-only from Lua: scripts can set, add or
		// remove handlers but cannot read the current ones back.
		SLua.LuaObject.addMember(l, "onBeginDrag", null, set_onBeginDrag, true);
		SLua.LuaObject.addMember(l, "onDrag", null, set_onDrag, true);
		SLua.LuaObject.addMember(l, "onDrop", null, set_onDrop, true);
		SLua.LuaObject.addMember(l, "onEndDrag", null, set_onEndDrag, true);
		SLua.LuaObject.addMember(l, "onLongPress", null, set_onLongPress, true);
		SLua.LuaObject.addMember(l, "onUp", null, set_onUp, true);
		SLua.LuaObject.addMember(l, "onScroll", null, set_onScroll, true);
		SLua.LuaObject.addMember(l, "onLongContinuousPress", null, set_onLongContinuousPress, true);
		// Naming MonoBehaviour as the base links this type's metatable to that binding, so members
		// not registered here are looked up there.
		SLua.LuaObject.createTypeMetatable(l, null, typeof(UIEventTriggerT), typeof(UnityEngine.MonoBehaviour));
	}
}
