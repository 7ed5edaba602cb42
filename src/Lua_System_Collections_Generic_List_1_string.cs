using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Binding for List&lt;string&gt;. Items cross to Lua as Lua strings.
/// </summary>
public class Lua_System_Collections_Generic_List_1_string : LuaObject {
	public Lua_System_Collections_Generic_List_1_string() {}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			System.Collections.Generic.List<string> o;
			if(argc==1){
				o=new System.Collections.Generic.List<string>();
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int))){
				System.Int32 a2;
				checkType(l,2,out a2);
				o=new System.Collections.Generic.List<string>(a2);
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IEnumerable<string>))){
				System.Collections.Generic.IEnumerable<System.String> a2;
				checkType(l,2,out a2);
				o=new System.Collections.Generic.List<string>(a2);
				pushValue(l,o);
				return 1;
			}
			lua.LuaDLL.luaL_error(l,"New object failed.");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Add(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.String a2;
			checkType(l,2,out a2);
			((System.Collections.Generic.List<string>)o).Add(a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int AddRange(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Collections.Generic.IEnumerable<System.String> a2;
			checkType(l,2,out a2);
			((System.Collections.Generic.List<string>)o).AddRange(a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int AsReadOnly(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((System.Collections.Generic.List<string>)o).AsReadOnly();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int BinarySearch(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				var ret=((System.Collections.Generic.List<string>)o).BinarySearch(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.Collections.Generic.IComparer<string>))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Collections.Generic.IComparer<System.String> a3;
				checkType(l,3,out a3);
				var ret=((System.Collections.Generic.List<string>)o).BinarySearch(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(string),typeof(System.Collections.Generic.IComparer<string>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.String a4;
				checkType(l,4,out a4);
				System.Collections.Generic.IComparer<System.String> a5;
				checkType(l,5,out a5);
				var ret=((System.Collections.Generic.List<string>)o).BinarySearch(a2,a3,a4,a5);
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
	static public int Clear(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			((System.Collections.Generic.List<string>)o).Clear();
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
			o=checkSelf(l);
			System.String a2;
			checkType(l,2,out a2);
			var ret=((System.Collections.Generic.List<string>)o).Contains(a2);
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
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string[]))){
				o=checkSelf(l);
				System.String[] a2;
				checkType(l,2,out a2);
				((System.Collections.Generic.List<string>)o).CopyTo(a2);
				return 0;
			}
			else if(matchType(l,argc,2,typeof(string[]),typeof(int))){
				o=checkSelf(l);
				System.String[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				((System.Collections.Generic.List<string>)o).CopyTo(a2,a3);
				return 0;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(string[]),typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.String[] a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.Int32 a5;
				checkType(l,5,out a5);
				((System.Collections.Generic.List<string>)o).CopyTo(a2,a3,a4,a5);
				return 0;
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
	static public int Exists(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<System.String> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<string>)o).Exists(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Find(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<System.String> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<string>)o).Find(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int FindAll(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<System.String> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<string>)o).FindAll(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int FindIndex(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(System.Predicate<string>))){
				o=checkSelf(l);
				System.Predicate<System.String> a2;
				LuaDelegation.checkDelegate(l,2,out a2);
				var ret=((System.Collections.Generic.List<string>)o).FindIndex(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(System.Predicate<string>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Predicate<System.String> a3;
				LuaDelegation.checkDelegate(l,3,out a3);
				var ret=((System.Collections.Generic.List<string>)o).FindIndex(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(System.Predicate<string>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Predicate<System.String> a4;
				LuaDelegation.checkDelegate(l,4,out a4);
				var ret=((System.Collections.Generic.List<string>)o).FindIndex(a2,a3,a4);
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
	static public int FindLast(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<System.String> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<string>)o).FindLast(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int FindLastIndex(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(System.Predicate<string>))){
				o=checkSelf(l);
				System.Predicate<System.String> a2;
				LuaDelegation.checkDelegate(l,2,out a2);
				var ret=((System.Collections.Generic.List<string>)o).FindLastIndex(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(System.Predicate<string>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Predicate<System.String> a3;
				LuaDelegation.checkDelegate(l,3,out a3);
				var ret=((System.Collections.Generic.List<string>)o).FindLastIndex(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(System.Predicate<string>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Predicate<System.String> a4;
				LuaDelegation.checkDelegate(l,4,out a4);
				var ret=((System.Collections.Generic.List<string>)o).FindLastIndex(a2,a3,a4);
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
	static public int ForEach(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Action<System.String> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			((System.Collections.Generic.List<string>)o).ForEach(a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GetRange(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			var ret=((System.Collections.Generic.List<string>)o).GetRange(a2,a3);
			pushValue(l,ret);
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
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				var ret=((System.Collections.Generic.List<string>)o).IndexOf(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((System.Collections.Generic.List<string>)o).IndexOf(a2,a3);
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
				var ret=((System.Collections.Generic.List<string>)o).IndexOf(a2,a3,a4);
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
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			((System.Collections.Generic.List<string>)o).Insert(a2,a3);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int InsertRange(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Collections.Generic.IEnumerable<System.String> a3;
			checkType(l,3,out a3);
			((System.Collections.Generic.List<string>)o).InsertRange(a2,a3);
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
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				var ret=((System.Collections.Generic.List<string>)o).LastIndexOf(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int))){
				o=checkSelf(l);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((System.Collections.Generic.List<string>)o).LastIndexOf(a2,a3);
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
				var ret=((System.Collections.Generic.List<string>)o).LastIndexOf(a2,a3,a4);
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
			o=checkSelf(l);
			System.String a2;
			checkType(l,2,out a2);
			var ret=((System.Collections.Generic.List<string>)o).Remove(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int RemoveAll(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<System.String> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<string>)o).RemoveAll(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int RemoveAt(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			((System.Collections.Generic.List<string>)o).RemoveAt(a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int RemoveRange(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			((System.Collections.Generic.List<string>)o).RemoveRange(a2,a3);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Reverse(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				((System.Collections.Generic.List<string>)o).Reverse();
				return 0;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				((System.Collections.Generic.List<string>)o).Reverse(a2,a3);
				return 0;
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
	static public int Sort(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				((System.Collections.Generic.List<string>)o).Sort();
				return 0;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IComparer<string>))){
				o=checkSelf(l);
				System.Collections.Generic.IComparer<System.String> a2;
				checkType(l,2,out a2);
				((System.Collections.Generic.List<string>)o).Sort(a2);
				return 0;
			}
			else if(matchType(l,argc,2,typeof(System.Comparison<string>))){
				o=checkSelf(l);
				System.Comparison<System.String> a2;
				LuaDelegation.checkDelegate(l,2,out a2);
				((System.Collections.Generic.List<string>)o).Sort(a2);
				return 0;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(System.Collections.Generic.IComparer<string>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Collections.Generic.IComparer<System.String> a4;
				checkType(l,4,out a4);
				((System.Collections.Generic.List<string>)o).Sort(a2,a3,a4);
				return 0;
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
	static public int ToArray(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((System.Collections.Generic.List<string>)o).ToArray();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int TrimExcess(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			((System.Collections.Generic.List<string>)o).TrimExcess();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int TrueForAll(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<System.String> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<string>)o).TrueForAll(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Capacity(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((System.Collections.Generic.List<string>)o).Capacity;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_Capacity(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			((System.Collections.Generic.List<string>)o).Capacity=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Count(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((System.Collections.Generic.List<string>)o).Count;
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
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=((System.Collections.Generic.List<string>)o)[a2];
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int setItem(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			((System.Collections.Generic.List<string>)o)[a2]=a3;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"System.Collections.Generic.List<System.String>");
		addMember(l,Add);
		addMember(l,AddRange);
		addMember(l,AsReadOnly);
		addMember(l,BinarySearch);
		addMember(l,Clear);
		addMember(l,Contains);
		addMember(l,CopyTo);
		addMember(l,Exists);
		addMember(l,Find);
		addMember(l,FindAll);
		addMember(l,FindIndex);
		addMember(l,FindLast);
		addMember(l,FindLastIndex);
		addMember(l,ForEach);
		addMember(l,GetRange);
		addMember(l,IndexOf);
		addMember(l,Insert);
		addMember(l,InsertRange);
		addMember(l,LastIndexOf);
		addMember(l,Remove);
		addMember(l,RemoveAll);
		addMember(l,RemoveAt);
		addMember(l,RemoveRange);
		addMember(l,Reverse);
		addMember(l,Sort);
		addMember(l,ToArray);
		addMember(l,TrimExcess);
		addMember(l,TrueForAll);
		addMember(l,getItem);
		addMember(l,setItem);
		addMember(l,"Capacity",get_Capacity,set_Capacity,true);
		addMember(l,"Count",get_Count,null,true);
		createTypeMetatable(l,constructor, typeof(System.Collections.Generic.List<string>));
	}
}
