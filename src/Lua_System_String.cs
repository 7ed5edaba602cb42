/*
 * Exposes System.String to Lua scripts. Each static method is a native callback: it reads its
 * arguments from the Lua stack, picks a .NET overload by testing argument types in a fixed order,
 * calls it and pushes the result back. Instance members read the string as self from slot 1
 * through checkSelf and take the rest from slot 2 on; members ending in _s are static and read
 * from slot 1. Each callback returns how many values it pushed, and a thrown exception becomes a
 * Lua error carrying the exception text. reg installs all of these in the System.String type
 * table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Binding for System.String. Strings cross to Lua as Lua strings, so the instance members take a
/// Lua string as self.
/// </summary>
public class Lua_System_String : LuaObject {
	/// <summary>
	/// Empty instance constructor. Every member used from Lua is static and receives the Lua state
	/// pointer instead of an instance.
	/// </summary>
	public Lua_System_String() {}

	/// <summary>
	/// MonoPInvokeCallback marks the method so native Lua can call it as a LuaCSFunction under
	/// ahead-of-time compilation. The same attribute appears on every callback below.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		// Builds a new string from constructor arguments that begin at slot 2; slot 1 is not read
		// here. The first form whose types match wins, so the order of the three tests decides
		// which .NET constructor runs.
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			string o;
			if(matchType(l,argc,2,typeof(char[]))){
				System.Char[] a2;
				checkType(l,2,out a2);
				o=new string(a2);
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int))){
				System.Char a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				// Repeats the char a3 times, so ('x', 3) gives "xxx". A negative count throws and
				// surfaces as a Lua error.
				o=new string(a2,a3);
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int),typeof(int))){
				System.Char[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				// Takes a4 chars starting at zero-based index a3 of the array. A range that runs
				// past the array throws.
				o=new string(a2,a3,a4);
				pushValue(l,o);
				return 1;
			}
			// Reached when no form matched. luaL_error raises a Lua error in the calling script;
			// the return after it is only what the C# signature needs.
			lua.LuaDLL.luaL_error(l,"New object failed.");
			return 0;
		}
		catch(Exception e) {
			// Any .NET exception thrown while reading arguments or running the call is reported to
			// Lua as an error whose message is the full exception text, stack trace included.
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Clone(IntPtr l) {
		object o=null;
		try {
			// checkSelf reads the receiver from slot 1. The cast below throws if that value is not
			// a string, and the catch turns the failure into a Lua error.
			o=checkSelf(l);
			// String.Clone returns the same instance, so the value pushed back equals self.
			var ret=((string)o).Clone();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int CompareOrdinal_s(IntPtr l) {
		// Static ordinal comparison. It compares char codes without culture rules and pushes a
		// negative, zero or positive integer.
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string),typeof(string))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				var ret=string.CompareOrdinal(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int))){
				System.String a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.String a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.Int32 a5;
				checkType(l,5,out a5);
				// Compares up to a5 chars of a1 from index a2 with a3 from index a4, all
				// zero-based. For example, ("xabc", 1, "abc", 0, 3) gives 0.
				var ret=string.CompareOrdinal(a1,a2,a3,a4,a5);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int CompareTo(IntPtr l) {
		object o=null;
		try {
			// The string form is tested before the object form, so a value that fits both goes to
			// the CompareTo(string) overload.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				// The result is negative, zero or positive by culture-sensitive order. A null
				// argument sorts before any string, which gives a positive result.
				var ret=((string)o).CompareTo(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(object))){
				o=checkSelf(l);
				System.Object a2;
				checkType(l,2,out a2);
				var ret=((string)o).CompareTo(a2);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Compare_s(IntPtr l) {
		// Static culture-aware comparison with ten fixed forms, all read from slot 1. The first
		// form whose types match is used, so the order of the tests below decides among calls that
		// look alike.
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string),typeof(string))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				var ret=string.Compare(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(bool))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.Boolean a3;
				// The bool is ignoreCase, so ("a", "A", true) yields 0.
				checkType(l,3,out a3);
				var ret=string.Compare(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(System.StringComparison))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.StringComparison a3;
				// checkEnum converts slot 3 into a StringComparison. Enum arguments throughout
				// this file are read with checkEnum rather than checkType.
				checkEnum(l,3,out a3);
				var ret=string.Compare(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(System.Globalization.CultureInfo),typeof(System.Globalization.CompareOptions))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.Globalization.CultureInfo a3;
				checkType(l,3,out a3);
				System.Globalization.CompareOptions a4;
				checkEnum(l,4,out a4);
				var ret=string.Compare(a1,a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(bool),typeof(System.Globalization.CultureInfo))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.Boolean a3;
				checkType(l,3,out a3);
				System.Globalization.CultureInfo a4;
				checkType(l,4,out a4);
				var ret=string.Compare(a1,a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int))){
				System.String a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.String a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.Int32 a5;
				checkType(l,5,out a5);
				// Substring comparison. It compares up to a5 chars of a1 from zero-based a2
				// against a3 from a4; Lua's one-based indexing is not converted here.
				var ret=string.Compare(a1,a2,a3,a4,a5);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int),typeof(bool))){
				System.String a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.String a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.Int32 a5;
				checkType(l,5,out a5);
				System.Boolean a6;
				checkType(l,6,out a6);
				var ret=string.Compare(a1,a2,a3,a4,a5,a6);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int),typeof(System.StringComparison))){
				System.String a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.String a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.Int32 a5;
				checkType(l,5,out a5);
				System.StringComparison a6;
				checkEnum(l,6,out a6);
				var ret=string.Compare(a1,a2,a3,a4,a5,a6);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int),typeof(bool),typeof(System.Globalization.CultureInfo))){
				System.String a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.String a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.Int32 a5;
				checkType(l,5,out a5);
				System.Boolean a6;
				checkType(l,6,out a6);
				System.Globalization.CultureInfo a7;
				checkType(l,7,out a7);
				var ret=string.Compare(a1,a2,a3,a4,a5,a6,a7);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int),typeof(System.Globalization.CultureInfo),typeof(System.Globalization.CompareOptions))){
				System.String a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.String a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.Int32 a5;
				checkType(l,5,out a5);
				System.Globalization.CultureInfo a6;
				checkType(l,6,out a6);
				System.Globalization.CompareOptions a7;
				checkEnum(l,7,out a7);
				var ret=string.Compare(a1,a2,a3,a4,a5,a6,a7);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Concat_s(IntPtr l) {
		// Static concatenation. Fixed forms are tried first, each string form before its object
		// twin, so plain strings go to the string overloads. If none matches, the arguments are
		// gathered into an object array.
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(System.Collections.Generic.IEnumerable<string>))){
				System.Collections.Generic.IEnumerable<System.String> a1;
				checkType(l,1,out a1);
				// Concatenates every element of the sequence in order; null elements add nothing.
				var ret=string.Concat(a1);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(object))){
				System.Object a1;
				checkType(l,1,out a1);
				// The single-object form returns the object's ToString text, or an empty string
				// for null.
				var ret=string.Concat(a1);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				var ret=string.Concat(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(object),typeof(object))){
				System.Object a1;
				checkType(l,1,out a1);
				System.Object a2;
				checkType(l,2,out a2);
				var ret=string.Concat(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(string))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.String a3;
				checkType(l,3,out a3);
				var ret=string.Concat(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(object),typeof(object),typeof(object))){
				System.Object a1;
				checkType(l,1,out a1);
				System.Object a2;
				checkType(l,2,out a2);
				System.Object a3;
				checkType(l,3,out a3);
				var ret=string.Concat(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(string),typeof(string))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.String a3;
				checkType(l,3,out a3);
				System.String a4;
				checkType(l,4,out a4);
				var ret=string.Concat(a1,a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(argc>=0){
				System.Object[] a1;
				checkParams(l,1,out a1);
				var ret=string.Concat(a1);
				pushValue(l,ret);
				return 1;
			}
			else if(argc>=0){
				System.String[] a1;
				checkParams(l,1,out a1);
				var ret=string.Concat(a1);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Contains(IntPtr l) {
		object o=null;
		try {
			// Ordinal substring test on self. An empty a2 yields true, and a null a2 throws
			// ArgumentNullException, which reaches Lua as an error.
			o=checkSelf(l);
			System.String a2;
			checkType(l,2,out a2);
			var ret=((string)o).Contains(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int CopyTo(IntPtr l) {
		object o=null;
		try {
			// Copies a5 chars of self from zero-based a2 into array a3, starting at a4. Nothing is
			// pushed, so the Lua call gets no values back. Ranges that run past either end throw.
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Char[] a3;
			checkType(l,3,out a3);
			System.Int32 a4;
			checkType(l,4,out a4);
			System.Int32 a5;
			checkType(l,5,out a5);
			((string)o).CopyTo(a2,a3,a4,a5);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Copy_s(IntPtr l) {
		try {
			// Reads slot 1 without checking the argument count and pushes a new string holding the
			// same chars.
			System.String a1;
			checkType(l,1,out a1);
			var ret=string.Copy(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int EndsWith(IntPtr l) {
		object o=null;
		try {
			// Three forms, tried in order: a plain culture-sensitive suffix test, one with an
			// explicit StringComparison, and one with ignoreCase plus a culture.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				var ret=((string)o).EndsWith(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.StringComparison a3;
				checkEnum(l,3,out a3);
				var ret=((string)o).EndsWith(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(bool),typeof(System.Globalization.CultureInfo))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Boolean a3;
				checkType(l,3,out a3);
				System.Globalization.CultureInfo a4;
				checkType(l,4,out a4);
				var ret=((string)o).EndsWith(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Equals(IntPtr l) {
		object o=null;
		try {
			// The string-typed form is tested before the object form. The object form returns
			// false for a non-string argument rather than throwing.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				var ret=((string)o).Equals(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(object))){
				o=checkSelf(l);
				System.Object a2;
				checkType(l,2,out a2);
				var ret=((string)o).Equals(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.StringComparison a3;
				checkEnum(l,3,out a3);
				// Uses the given comparison rule, so self "abc" with ("ABC", OrdinalIgnoreCase)
				// yields true.
				var ret=((string)o).Equals(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Equals_s(IntPtr l) {
		try {
			// Static equality that accepts null on either side: two nulls are equal, and a single
			// null gives false.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string),typeof(string))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				var ret=string.Equals(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(System.StringComparison))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.StringComparison a3;
				checkEnum(l,3,out a3);
				var ret=string.Equals(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Format_s(IntPtr l) {
		try {
			// Static formatting. The fixed forms cover one to three format arguments, with or
			// without a leading IFormatProvider; past those, two params forms take any number of
			// values.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string),typeof(object))){
				System.String a1;
				checkType(l,1,out a1);
				System.Object a2;
				checkType(l,2,out a2);
				// A format string in slot 1 with one value after it, so ("[{0}]", "x") gives
				// "[x]". A placeholder index beyond the supplied values throws FormatException.
				var ret=string.Format(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(System.IFormatProvider),typeof(string),typeof(object))){
				System.IFormatProvider a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.Object a3;
				checkType(l,3,out a3);
				var ret=string.Format(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(object),typeof(object))){
				System.String a1;
				checkType(l,1,out a1);
				System.Object a2;
				checkType(l,2,out a2);
				System.Object a3;
				checkType(l,3,out a3);
				var ret=string.Format(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(System.IFormatProvider),typeof(string),typeof(object),typeof(object))){
				System.IFormatProvider a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.Object a3;
				checkType(l,3,out a3);
				System.Object a4;
				checkType(l,4,out a4);
				var ret=string.Format(a1,a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(object),typeof(object),typeof(object))){
				System.String a1;
				checkType(l,1,out a1);
				System.Object a2;
				checkType(l,2,out a2);
				System.Object a3;
				checkType(l,3,out a3);
				System.Object a4;
				checkType(l,4,out a4);
				var ret=string.Format(a1,a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(System.IFormatProvider),typeof(string),typeof(object),typeof(object),typeof(object))){
				System.IFormatProvider a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.Object a3;
				checkType(l,3,out a3);
				System.Object a4;
				checkType(l,4,out a4);
				System.Object a5;
				checkType(l,5,out a5);
				var ret=string.Format(a1,a2,a3,a4,a5);
				pushValue(l,ret);
				return 1;
			}
			else if(argc>=1&&matchType(l,1,1,typeof(string))){
				System.String a1;
				checkType(l,1,out a1);
				System.Object[] a2;
				checkParams(l,2,out a2);
				var ret=string.Format(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(argc>=2&&matchType(l,2,1,typeof(System.IFormatProvider),typeof(string))){
				System.IFormatProvider a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.Object[] a3;
				checkParams(l,3,out a3);
				var ret=string.Format(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GetHashCode(IntPtr l) {
		object o=null;
		try {
			// Pushes the .NET hash of self as an integer. It has no relation to how Lua hashes its
			// own strings.
			o=checkSelf(l);
			var ret=((string)o).GetHashCode();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GetTypeCode(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((string)o).GetTypeCode();
			// pushEnum receives the TypeCode cast to int, so Lua sees the number for
			// TypeCode.String rather than an enum object.
			pushEnum(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IndexOf(IntPtr l) {
		object o=null;
		try {
			// Nine instance forms for string or char searches. At each argument count the string
			// form is tested before its char twin. Results are zero-based positions, or -1 when
			// the text is absent, never a one-based index or nil.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				// Culture-sensitive search. An empty a2 yields 0 and a null a2 throws.
				var ret=((string)o).IndexOf(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char))){
				o=checkSelf(l);
				System.Char a2;
				checkType(l,2,out a2);
				var ret=((string)o).IndexOf(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				// Searches from zero-based a3 onward, so "abcabc" with ("b", 2) gives 4.
				var ret=((string)o).IndexOf(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.StringComparison a3;
				checkEnum(l,3,out a3);
				var ret=((string)o).IndexOf(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int))){
				o=checkSelf(l);
				System.Char a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((string)o).IndexOf(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(int))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				// Searches a4 chars starting at a3. If a3 + a4 runs past the length, the call
				// throws ArgumentOutOfRangeException.
				var ret=((string)o).IndexOf(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(System.StringComparison))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.StringComparison a4;
				checkEnum(l,4,out a4);
				var ret=((string)o).IndexOf(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Char a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				var ret=((string)o).IndexOf(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(int),typeof(System.StringComparison))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.StringComparison a5;
				checkEnum(l,5,out a5);
				var ret=((string)o).IndexOf(a2,a3,a4,a5);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IndexOfAny(IntPtr l) {
		object o=null;
		try {
			// Returns the first zero-based position of any char in a2, or -1. The optional ints
			// bound the search to a start and a count; for example, "hello" with {'l','o'} gives
			// 2.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(char[]))){
				o=checkSelf(l);
				System.Char[] a2;
				checkType(l,2,out a2);
				var ret=((string)o).IndexOfAny(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int))){
				o=checkSelf(l);
				System.Char[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((string)o).IndexOfAny(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Char[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				var ret=((string)o).IndexOfAny(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Insert(IntPtr l) {
		object o=null;
		try {
			// Returns a new string with a3 placed before zero-based position a2, leaving self
			// unchanged; "abc" with (1, "X") gives "aXbc". A position past the length throws.
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			var ret=((string)o).Insert(a2,a3);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Intern_s(IntPtr l) {
		try {
			// Returns the pooled instance equal to a1, adding a1 to the .NET intern pool if it is
			// absent.
			System.String a1;
			checkType(l,1,out a1);
			var ret=string.Intern(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IsInterned_s(IntPtr l) {
		try {
			// Returns the pooled instance when a1 is interned and null otherwise; that null is
			// what gets pushed.
			System.String a1;
			checkType(l,1,out a1);
			var ret=string.IsInterned(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IsNormalized(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			// matchType from slot 2 with no types matches a call that passes self alone, which
			// checks Unicode form C. The second form takes an explicit NormalizationForm read with
			// checkEnum.
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				var ret=((string)o).IsNormalized();
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Text.NormalizationForm))){
				o=checkSelf(l);
				System.Text.NormalizationForm a2;
				checkEnum(l,2,out a2);
				var ret=((string)o).IsNormalized(a2);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IsNullOrEmpty_s(IntPtr l) {
		try {
			// Reads slot 1 with no argument count check; true for null or a zero-length string.
			System.String a1;
			checkType(l,1,out a1);
			var ret=string.IsNullOrEmpty(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IsNullOrWhiteSpace_s(IntPtr l) {
		try {
			// Like IsNullOrEmpty_s, but also true when every char is white space, so " \t" gives
			// true.
			System.String a1;
			checkType(l,1,out a1);
			var ret=string.IsNullOrWhiteSpace(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Join_s(IntPtr l) {
		try {
			// Static join. Tests the sequence form first, then the ranged array form, then a
			// params form that joins slots 2 onward.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string),typeof(System.Collections.Generic.IEnumerable<string>))){
				System.String a1;
				checkType(l,1,out a1);
				System.Collections.Generic.IEnumerable<System.String> a2;
				checkType(l,2,out a2);
				// Puts a1 between consecutive elements, so ("-", {"a","b","c"}) gives "a-b-c". An
				// empty sequence gives an empty string.
				var ret=string.Join(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string[]),typeof(int),typeof(int))){
				System.String a1;
				checkType(l,1,out a1);
				System.String[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				// Joins a4 elements starting at zero-based index a3, so (",", {"a","b","c","d"},
				// 1, 2) gives "b,c". A range past the end of the array throws.
				var ret=string.Join(a1,a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(argc>=1&&matchType(l,1,1,typeof(string))){
				System.String a1;
				checkType(l,1,out a1);
				System.String[] a2;
				checkParams(l,2,out a2);
				var ret=string.Join(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(argc>=1&&matchType(l,1,1,typeof(string))){
				System.String a1;
				checkType(l,1,out a1);
				System.Object[] a2;
				checkParams(l,2,out a2);
				var ret=string.Join(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int LastIndexOf(IntPtr l) {
		object o=null;
		try {
			// Mirrors the nine IndexOf forms and their test order, but scans backward from the
			// start index. "abcabc" with ("b") gives 4, and with ("b", 3) gives 1.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				var ret=((string)o).LastIndexOf(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char))){
				o=checkSelf(l);
				System.Char a2;
				checkType(l,2,out a2);
				var ret=((string)o).LastIndexOf(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((string)o).LastIndexOf(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.StringComparison a3;
				checkEnum(l,3,out a3);
				var ret=((string)o).LastIndexOf(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int))){
				o=checkSelf(l);
				System.Char a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((string)o).LastIndexOf(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(int))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				var ret=((string)o).LastIndexOf(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(System.StringComparison))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.StringComparison a4;
				checkEnum(l,4,out a4);
				var ret=((string)o).LastIndexOf(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Char a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				var ret=((string)o).LastIndexOf(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(int),typeof(System.StringComparison))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.StringComparison a5;
				checkEnum(l,5,out a5);
				var ret=((string)o).LastIndexOf(a2,a3,a4,a5);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int LastIndexOfAny(IntPtr l) {
		object o=null;
		try {
			// Backward counterpart of IndexOfAny, so "hello" with {'l'} gives 3; -1 means no
			// listed char occurs.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(char[]))){
				o=checkSelf(l);
				System.Char[] a2;
				checkType(l,2,out a2);
				var ret=((string)o).LastIndexOfAny(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int))){
				o=checkSelf(l);
				System.Char[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((string)o).LastIndexOfAny(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Char[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				var ret=((string)o).LastIndexOfAny(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Normalize(IntPtr l) {
		object o=null;
		try {
			// With self alone the string is normalized to Unicode form C; otherwise the
			// NormalizationForm in slot 2 is used.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				var ret=((string)o).Normalize();
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Text.NormalizationForm))){
				o=checkSelf(l);
				System.Text.NormalizationForm a2;
				checkEnum(l,2,out a2);
				var ret=((string)o).Normalize(a2);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int PadLeft(IntPtr l) {
		object o=null;
		try {
			// Right-aligns self in a field of a2 chars by adding spaces, or char a3, on the left;
			// "7" with (3, '0') gives "007". A width at or below the length returns the text
			// unchanged, and a negative width throws.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				var ret=((string)o).PadLeft(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(char))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Char a3;
				checkType(l,3,out a3);
				var ret=((string)o).PadLeft(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int PadRight(IntPtr l) {
		object o=null;
		try {
			// Left-aligns self by padding on the right, so "ab" with (4, '.') gives "ab..". A
			// negative width throws.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				var ret=((string)o).PadRight(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(char))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Char a3;
				checkType(l,3,out a3);
				var ret=((string)o).PadRight(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Remove(IntPtr l) {
		object o=null;
		try {
			// One int drops everything from zero-based a2 to the end; two ints drop a3 chars
			// starting at a2. So "abcdef" with (2) gives "ab", and with (1, 2) gives "adef".
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				var ret=((string)o).Remove(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((string)o).Remove(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Replace(IntPtr l) {
		object o=null;
		try {
			// The string-pair form is tested before the char-pair form, and every occurrence is
			// replaced. An empty a2 throws, and a null a3 removes the matches.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string),typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.String a3;
				checkType(l,3,out a3);
				var ret=((string)o).Replace(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(char))){
				o=checkSelf(l);
				System.Char a2;
				checkType(l,2,out a2);
				System.Char a3;
				checkType(l,3,out a3);
				var ret=((string)o).Replace(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Split(IntPtr l) {
		object o=null;
		try {
			// Five fixed forms come first; the last branch takes self plus any number of separator
			// chars. The parts are pushed back as a .NET string array.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(char[]),typeof(int))){
				o=checkSelf(l);
				System.Char[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				// a3 caps the number of parts, and the last part keeps the rest, so "a,b,c" split
				// on {','} with 2 gives {"a", "b,c"}.
				var ret=((string)o).Split(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(System.StringSplitOptions))){
				o=checkSelf(l);
				System.Char[] a2;
				checkType(l,2,out a2);
				System.StringSplitOptions a3;
				checkEnum(l,3,out a3);
				// RemoveEmptyEntries drops empty parts, so "a,,b" split on ',' gives {"a", "b"}
				// rather than three parts.
				var ret=((string)o).Split(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string[]),typeof(System.StringSplitOptions))){
				o=checkSelf(l);
				System.String[] a2;
				checkType(l,2,out a2);
				System.StringSplitOptions a3;
				checkEnum(l,3,out a3);
				var ret=((string)o).Split(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int),typeof(System.StringSplitOptions))){
				o=checkSelf(l);
				System.Char[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.StringSplitOptions a4;
				checkEnum(l,4,out a4);
				var ret=((string)o).Split(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string[]),typeof(int),typeof(System.StringSplitOptions))){
				o=checkSelf(l);
				System.String[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.StringSplitOptions a4;
				checkEnum(l,4,out a4);
				var ret=((string)o).Split(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			else if(argc>=1){
				o=checkSelf(l);
				System.Char[] a2;
				checkParams(l,2,out a2);
				var ret=((string)o).Split(a2);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int StartsWith(IntPtr l) {
		object o=null;
		try {
			// Same three forms and test order as EndsWith, testing a prefix instead; an empty a2
			// yields true.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				var ret=((string)o).StartsWith(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.StringComparison a3;
				checkEnum(l,3,out a3);
				var ret=((string)o).StartsWith(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(bool),typeof(System.Globalization.CultureInfo))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Boolean a3;
				checkType(l,3,out a3);
				System.Globalization.CultureInfo a4;
				checkType(l,4,out a4);
				var ret=((string)o).StartsWith(a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Substring(IntPtr l) {
		object o=null;
		try {
			// Indexes are zero-based and are not shifted from Lua's one-based convention. "hello"
			// with (1, 3) gives "ell", and with (5) gives an empty string; a start or length past
			// the end throws.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				var ret=((string)o).Substring(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((string)o).Substring(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ToCharArray(IntPtr l) {
		object o=null;
		try {
			// Self alone copies all chars; two ints copy a3 chars starting at zero-based a2. The
			// array is pushed as a .NET array value, not a Lua table built here.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				var ret=((string)o).ToCharArray();
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((string)o).ToCharArray(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ToLower(IntPtr l) {
		object o=null;
		try {
			// Self alone lowercases with the current culture's rules; a CultureInfo in slot 2
			// selects that culture's rules instead.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				var ret=((string)o).ToLower();
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Globalization.CultureInfo))){
				o=checkSelf(l);
				System.Globalization.CultureInfo a2;
				checkType(l,2,out a2);
				var ret=((string)o).ToLower(a2);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ToLowerInvariant(IntPtr l) {
		object o=null;
		try {
			// Lowercases with the invariant culture, so the result does not depend on the
			// machine's culture setting.
			o=checkSelf(l);
			var ret=((string)o).ToLowerInvariant();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ToString(IntPtr l) {
		object o=null;
		try {
			// Both forms push the same text as self; String.ToString ignores the IFormatProvider.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				var ret=((string)o).ToString();
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.IFormatProvider))){
				o=checkSelf(l);
				System.IFormatProvider a2;
				checkType(l,2,out a2);
				var ret=((string)o).ToString(a2);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ToUpper(IntPtr l) {
		object o=null;
		try {
			// Self alone uppercases with the current culture's rules; a CultureInfo in slot 2
			// selects that culture's rules instead.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				var ret=((string)o).ToUpper();
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Globalization.CultureInfo))){
				o=checkSelf(l);
				System.Globalization.CultureInfo a2;
				checkType(l,2,out a2);
				var ret=((string)o).ToUpper(a2);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ToUpperInvariant(IntPtr l) {
		object o=null;
		try {
			// Uppercases with the invariant culture, so the result does not depend on the
			// machine's culture setting.
			o=checkSelf(l);
			var ret=((string)o).ToUpperInvariant();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Trim(IntPtr l) {
		object o=null;
		try {
			// Self alone trims white space at both ends. Any extra arguments are gathered by
			// checkParams as the chars to trim instead, so "--x--" with ('-') gives "x".
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				var ret=((string)o).Trim();
				pushValue(l,ret);
				return 1;
			}
			else if(argc>=1){
				o=checkSelf(l);
				System.Char[] a2;
				checkParams(l,2,out a2);
				var ret=((string)o).Trim(a2);
				pushValue(l,ret);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int TrimEnd(IntPtr l) {
		object o=null;
		try {
			// No argument count test here: checkParams gathers slots 2 onward. With no chars
			// given, white space is trimmed from the end only; otherwise the listed chars are, so
			// "x.." with ('.') gives "x".
			o=checkSelf(l);
			System.Char[] a2;
			checkParams(l,2,out a2);
			var ret=((string)o).TrimEnd(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int TrimStart(IntPtr l) {
		object o=null;
		try {
			// Start-side counterpart of TrimEnd, so "..x" with ('.') gives "x"; with no chars
			// given, leading white space is trimmed.
			o=checkSelf(l);
			System.Char[] a2;
			checkParams(l,2,out a2);
			var ret=((string)o).TrimStart(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int getItem(IntPtr l) {
		object o=null;
		try {
			// Indexer access. It reads the char at zero-based a2 and pushes its integer code
			// rather than a one-char string, so "abc" with 1 gives 98. An index outside 0 to
			// Length-1 throws IndexOutOfRangeException.
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=((string)o)[a2];
			pushValue(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Length(IntPtr l) {
		object o=null;
		try {
			// Pushes the count of UTF-16 chars in self. For non-ASCII text this can differ from
			// the byte count that Lua's # operator gives.
			o=checkSelf(l);
			var ret=((string)o).Length;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Empty(IntPtr l) {
		// Static getter that needs no self and pushes String.Empty.
		try {
			var ret=string.Empty;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		// getTypeTable selects the System.String table that every addMember call below fills.
		// createTypeMetatable then finishes that table with the constructor and the .NET type, so
		// it runs last. Methods are added under their delegate names.
		getTypeTable(l,"System.String");
		addMember(l,Clone);
		addMember(l,CompareOrdinal_s);
		addMember(l,CompareTo);
		addMember(l,Compare_s);
		addMember(l,Concat_s);
		addMember(l,Contains);
		addMember(l,CopyTo);
		addMember(l,Copy_s);
		addMember(l,EndsWith);
		addMember(l,Equals);
		addMember(l,Equals_s);
		addMember(l,Format_s);
		addMember(l,GetHashCode);
		addMember(l,GetTypeCode);
		addMember(l,IndexOf);
		addMember(l,IndexOfAny);
		addMember(l,Insert);
		addMember(l,Intern_s);
		addMember(l,IsInterned_s);
		addMember(l,IsNormalized);
		addMember(l,IsNullOrEmpty_s);
		addMember(l,IsNullOrWhiteSpace_s);
		addMember(l,Join_s);
		addMember(l,LastIndexOf);
		addMember(l,LastIndexOfAny);
		addMember(l,Normalize);
		addMember(l,PadLeft);
		addMember(l,PadRight);
		addMember(l,Remove);
		addMember(l,Replace);
		addMember(l,Split);
		addMember(l,StartsWith);
		addMember(l,Substring);
		addMember(l,ToCharArray);
		addMember(l,ToLower);
		addMember(l,ToLowerInvariant);
		addMember(l,ToString);
		addMember(l,ToUpper);
		addMember(l,ToUpperInvariant);
		addMember(l,Trim);
		addMember(l,TrimEnd);
		addMember(l,TrimStart);
		addMember(l,getItem);
		// Length and Empty are added by name with a getter and a null setter, so Lua cannot assign
		// them. The final flag is true for the per-instance Length and false for the type-level
		// Empty.
		addMember(l,"Length",get_Length,null,true);
		addMember(l,"Empty",get_Empty,null,false);
		createTypeMetatable(l,constructor, typeof(string));
	}
}
