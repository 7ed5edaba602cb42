/// <summary>
/// Makes the UIImage component usable from Lua through SLua. One wrapper passes a Sprite to
/// LoadSpriteOkCallback. Getter and setter pairs read and write its two flags, its image type and
/// its name and path strings. Each wrapper takes the component from stack slot 1 and any value from
/// slot 2, and reports a thrown exception as a Lua error. reg must run on a Lua state before
/// scripts use the type.
/// </summary>
public class Lua_UIImage : SLua.LuaObject
{
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int LoadSpriteOkCallback(System.IntPtr l)
	{
		try
		{
			// Slot 1 must hold a UIImage; otherwise the cast throws and the catch reports it.
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			UnityEngine.Sprite sprite;
			// The Sprite is read from slot 2, and LoadSpriteOkCallback runs with whatever sprite
			// the Lua caller passes.
			SLua.LuaObject.checkType<UnityEngine.Sprite>(l, 2, out sprite);
			self.LoadSpriteOkCallback(sprite);
			// No results are pushed, so Lua gets nothing back from this call.
			return 0;
		}
		catch (System.Exception e)
		{
			// The Lua error carries the exception's full text, stack trace included, so script
			// authors see where the C# side failed.
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_disableSetNull(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			// The bool reaches Lua as a boolean and counts as the single result.
			SLua.LuaObject.pushValue(l, self.disableSetNull);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_disableSetNull(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			System.Boolean v;
			// checkType fails on a value in slot 2 that cannot be read as a bool, and the catch
			// reports that failure as a Lua error.
			SLua.LuaObject.checkType(l, 2, out v);
			self.disableSetNull = v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AwakeSet(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.AwakeSet);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AwakeSet(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			System.Boolean v;
			SLua.LuaObject.checkType(l, 2, out v);
			self.AwakeSet = v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_imageType(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			// The enum is cast to int, so Lua sees the image type as a number.
			SLua.LuaObject.pushEnum(l, (int)self.imageType);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_imageType(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			UIImage.ImageType v;
			// checkEnum converts the number in slot 2 back into UIImage.ImageType, the reverse of
			// the getter's integer form.
			SLua.LuaObject.checkEnum<UIImage.ImageType>(l, 2, out v);
			self.imageType = v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_imageName(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			// The string is pushed as the single result.
			SLua.LuaObject.pushValue(l, self.imageName);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_imageName(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			System.String v;
			SLua.LuaObject.checkType(l, 2, out v);
			// Whatever logic UIImage attaches to imageName runs here on assignment, inside the
			// try, so a throw becomes a Lua error.
			self.imageName = v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_imagePath(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.imagePath);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_imagePath(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			System.String v;
			SLua.LuaObject.checkType(l, 2, out v);
			// Same pattern as set_imageName: the string comes from slot 2 and is assigned
			// directly.
			self.imagePath = v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_imagePackagePath(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.imagePackagePath);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_imagePackagePath(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			System.String v;
			SLua.LuaObject.checkType(l, 2, out v);
			// As with the other string setters, any exception raised during assignment is reported
			// back to Lua rather than escaping.
			self.imagePackagePath = v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_SpriteName(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.SpriteName);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_SpriteName(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			System.String v;
			SLua.LuaObject.checkType(l, 2, out v);
			// Read from slot 2 and assigned to SpriteName; no result is pushed.
			self.SpriteName = v;
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_TextureName(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, self.TextureName);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_TextureName(System.IntPtr l)
	{
		try
		{
			UIImage self = (UIImage)SLua.LuaObject.checkSelf(l);
			System.String v;
			SLua.LuaObject.checkType(l, 2, out v);
			// Read from slot 2 and assigned to TextureName; no result is pushed.
			self.TextureName = v;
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
		// getTypeTable opens the "UIImage" table that createTypeMetatable finishes, so every
		// addMember call must stay between the two.
		SLua.LuaObject.getTypeTable(l, "UIImage");
		// The method is registered under its C# name, so a script calls it as
		// img:LoadSpriteOkCallback(sprite).
		SLua.LuaObject.addMember(l, LoadSpriteOkCallback);
		// Each of the eight properties gets both a getter and a setter, so all of them are
		// readable and writable from Lua, and the true flag marks them as instance members.
		SLua.LuaObject.addMember(l, "disableSetNull", get_disableSetNull, set_disableSetNull, true);
		SLua.LuaObject.addMember(l, "AwakeSet", get_AwakeSet, set_AwakeSet, true);
		SLua.LuaObject.addMember(l, "imageType", get_imageType, set_imageType, true);
		SLua.LuaObject.addMember(l, "imageName", get_imageName, set_imageName, true);
		SLua.LuaObject.addMember(l, "imagePath", get_imagePath, set_imagePath, true);
		SLua.LuaObject.addMember(l, "imagePackagePath", get_imagePackagePath, set_imagePackagePath, true);
		SLua.LuaObject.addMember(l, "SpriteName", get_SpriteName, set_SpriteName, true);
		SLua.LuaObject.addMember(l, "TextureName", get_TextureName, set_TextureName, true);
		// MonoBehaviour is named as the base type, so lookups that miss this table fall through to
		// that binding.
		SLua.LuaObject.createTypeMetatable(l, null, typeof(UIImage), typeof(UnityEngine.MonoBehaviour));
	}
}
