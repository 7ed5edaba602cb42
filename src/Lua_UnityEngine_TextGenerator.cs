/*
 * Exposes UnityEngine.TextGenerator to Lua scripts through SLua. Each static method is a
 * Lua-callable function that reads its arguments from the Lua stack at l, calls the matching
 * TextGenerator member, pushes any result and returns how many values it pushed. The instance
 * comes from stack slot 1 via checkSelf, so the arguments start at slot 2. Any exception becomes a
 * Lua error carrying the exception text. reg binds all of these functions into the type's table on
 * a Lua state and then builds its metatable.
 */
using System;
using SLua;
using LuaInterface;
using System.Collections.Generic;
public class Lua_UnityEngine_TextGenerator : LuaObject {
	public Lua_UnityEngine_TextGenerator() {}

	/// <summary>
	/// Runs when Lua constructs a TextGenerator. argc counts everything on the stack, slot 1
	/// included, so argc 1 means no user arguments and argc 2 means one integer read from slot 2.
	/// For example, one extra argument 64 gives argc 2 and new TextGenerator(64). Any other count
	/// falls through to the "New object failed." error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			UnityEngine.TextGenerator o;
			if(argc==1){
				o=new UnityEngine.TextGenerator();
				pushValue(l,o);
				return 1;
			}
			else if(argc==2){
				System.Int32 a1;
				checkType(l,2,out a1);
				o=new UnityEngine.TextGenerator(a1);
				pushValue(l,o);
				return 1;
			}
			LuaDLL.luaL_error(l, "New object failed.");
			return 0;
		}
		catch(Exception e) {
			// A failure while reading arguments or constructing is raised as a Lua error with the
			// full exception string. The return 0 after it only satisfies the C# signature.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Pushes nothing, so the Lua call returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Invalidate(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			self.Invalidate();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Fills a UICharInfo list passed from Lua at slot 2. The function returns 0, so the call
	/// yields no values and the output goes into the list argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetCharacters(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			System.Collections.Generic.List<UnityEngine.UICharInfo> a1;
			checkType(l,2,out a1);
			self.GetCharacters(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Same shape as GetCharacters, for a UILineInfo list at slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetLines(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			System.Collections.Generic.List<UnityEngine.UILineInfo> a1;
			checkType(l,2,out a1);
			self.GetLines(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Same shape as GetCharacters, for a UIVertex list at slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetVertices(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			System.Collections.Generic.List<UnityEngine.UIVertex> a1;
			checkType(l,2,out a1);
			self.GetVertices(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads the text from slot 2 and the TextGenerationSettings from slot 3. checkValueType is
	/// used because the settings are a struct. Pushes the single value returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetPreferredWidth(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			UnityEngine.TextGenerationSettings a2;
			checkValueType(l,3,out a2);
			var ret=self.GetPreferredWidth(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Same argument layout as GetPreferredWidth: text at slot 2, settings at slot 3, one value
	/// pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetPreferredHeight(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			UnityEngine.TextGenerationSettings a2;
			checkValueType(l,3,out a2);
			var ret=self.GetPreferredHeight(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Same text and settings layout as the preferred-size calls. It pushes whatever Populate
	/// returns, so Lua receives exactly one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Populate(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			UnityEngine.TextGenerationSettings a2;
			checkValueType(l,3,out a2);
			var ret=self.Populate(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Takes no arguments beyond self and pushes the returned array as one value.
	/// GetCharactersArray and GetLinesArray below follow the same shape.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetVerticesArray(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			var ret=self.GetVerticesArray();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetCharactersArray(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			var ret=self.GetCharactersArray();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetLinesArray(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			var ret=self.GetLinesArray();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Each property getter from here down pushes one member value of self. reg registers them with
	/// a null setter, so Lua can read these properties but not assign them.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_verts(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			pushValue(l,self.verts);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_characters(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			pushValue(l,self.characters);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_lines(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			pushValue(l,self.lines);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_rectExtents(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			pushValue(l,self.rectExtents);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_vertexCount(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			pushValue(l,self.vertexCount);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_characterCount(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			pushValue(l,self.characterCount);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_characterCountVisible(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			pushValue(l,self.characterCountVisible);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_lineCount(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			pushValue(l,self.lineCount);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_fontSizeUsedForBestFit(IntPtr l) {
		try {
			UnityEngine.TextGenerator self=(UnityEngine.TextGenerator)checkSelf(l);
			pushValue(l,self.fontSizeUsedForBestFit);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Builds the Lua type for TextGenerator. getTypeTable opens the table named for the type, and
	/// each addMember adds a method or a named property getter to it. createTypeMetatable runs last
	/// so that it closes the table, with the constructor and the CLR type, only after all members
	/// exist.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"UnityEngine.TextGenerator");
		addMember(l,Invalidate);
		addMember(l,GetCharacters);
		addMember(l,GetLines);
		addMember(l,GetVertices);
		addMember(l,GetPreferredWidth);
		addMember(l,GetPreferredHeight);
		addMember(l,Populate);
		addMember(l,GetVerticesArray);
		addMember(l,GetCharactersArray);
		addMember(l,GetLinesArray);
		// The string is the Lua-side property name, and null fills the setter slot.
		addMember(l,"verts",get_verts,null,true);
		addMember(l,"characters",get_characters,null,true);
		addMember(l,"lines",get_lines,null,true);
		addMember(l,"rectExtents",get_rectExtents,null,true);
		addMember(l,"vertexCount",get_vertexCount,null,true);
		addMember(l,"characterCount",get_characterCount,null,true);
		addMember(l,"characterCountVisible",get_characterCountVisible,null,true);
		addMember(l,"lineCount",get_lineCount,null,true);
		addMember(l,"fontSizeUsedForBestFit",get_fontSizeUsedForBestFit,null,true);
		createTypeMetatable(l,constructor, typeof(UnityEngine.TextGenerator));
	}
}
