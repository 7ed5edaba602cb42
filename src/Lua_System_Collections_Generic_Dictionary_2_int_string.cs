/*
 * Lets Lua scripts create and use Dictionary<int,string> objects. reg publishes the type under the
 * name System.Collections.Generic.Dictionary<System.Int32,System.String>. It adds the instance
 * methods, an indexer pair getItem and setItem, and read-only Comparer, Count, Keys and Values
 * properties, then binds the overload-choosing constructor. Each method reads self from slot 1 and
 * arguments from slot 2 on, calls the matching Dictionary member, pushes any result and returns
 * how many values it pushed. CLR exceptions become Lua errors with the exception text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Binding for Dictionary&lt;int,string&gt;. Keys cross to Lua as integers, values as Lua strings.
/// </summary>
public class Lua_System_Collections_Generic_Dictionary_2_int_string : LuaObject {
	public Lua_System_Collections_Generic_Dictionary_2_int_string() {}

	/// <summary>
	/// Slot 1 is not read as an argument, so argc 1 means no arguments and real arguments start at
	/// slot 2. Branches are tried in order and the first one matchType accepts wins. One int gives
	/// an initial capacity; one comparer or one source dictionary is passed straight through; two
	/// arguments pair a capacity or a source with a comparer. For example, a single argument 16
	/// takes the capacity branch and yields an empty map sized for 16 entries.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			System.Collections.Generic.Dictionary<int, string> o;
			if(argc==1){
				o=new System.Collections.Generic.Dictionary<int, string>();
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int))){
				System.Int32 a2;
				checkType(l,2,out a2);
				// A negative capacity makes the Dictionary constructor throw
				// ArgumentOutOfRangeException, which the catch reports.
				o=new System.Collections.Generic.Dictionary<int, string>(a2);
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IEqualityComparer<int>))){
				System.Collections.Generic.IEqualityComparer<System.Int32> a2;
				checkType(l,2,out a2);
				o=new System.Collections.Generic.Dictionary<int, string>(a2);
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IDictionary<int, string>))){
				System.Collections.Generic.IDictionary<System.Int32,System.String> a2;
				checkType(l,2,out a2);
				// Copies the source's entries into a new map, so later changes to either map are
				// not shared.
				o=new System.Collections.Generic.Dictionary<int, string>(a2);
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(System.Collections.Generic.IEqualityComparer<int>))){
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Collections.Generic.IEqualityComparer<System.Int32> a3;
				checkType(l,3,out a3);
				o=new System.Collections.Generic.Dictionary<int, string>(a2,a3);
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IDictionary<int, string>),typeof(System.Collections.Generic.IEqualityComparer<int>))){
				System.Collections.Generic.IDictionary<System.Int32,System.String> a2;
				checkType(l,2,out a2);
				System.Collections.Generic.IEqualityComparer<System.Int32> a3;
				checkType(l,3,out a3);
				o=new System.Collections.Generic.Dictionary<int, string>(a2,a3);
				pushValue(l,o);
				return 1;
			}
			// Reached when no branch matches, for example a single string argument. No object is
			// pushed.
			lua.LuaDLL.luaL_error(l,"New object failed.");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Add throws ArgumentException when the key is already present, so a duplicate Add from Lua
	/// ends in a Lua error. setItem is the overwrite-or-insert path.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Add(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			((System.Collections.Generic.Dictionary<int, string>)o).Add(a2,a3);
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
			((System.Collections.Generic.Dictionary<int, string>)o).Clear();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ContainsKey(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=((System.Collections.Generic.Dictionary<int, string>)o).ContainsKey(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// ContainsValue scans every entry, so its cost grows with Count, unlike the hashed ContainsKey
	/// lookup.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ContainsValue(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.String a2;
			checkType(l,2,out a2);
			var ret=((System.Collections.Generic.Dictionary<int, string>)o).ContainsValue(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// StreamingContext is a struct, which is why slot 3 is read with checkValueType rather than
	/// checkType.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GetObjectData(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Runtime.Serialization.SerializationInfo a2;
			checkType(l,2,out a2);
			System.Runtime.Serialization.StreamingContext a3;
			checkValueType(l,3,out a3);
			((System.Collections.Generic.Dictionary<int, string>)o).GetObjectData(a2,a3);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int OnDeserialization(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Object a2;
			checkType(l,2,out a2);
			((System.Collections.Generic.Dictionary<int, string>)o).OnDeserialization(a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Pushes true only when a key was actually removed. A missing key gives false, not an error.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Remove(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=((System.Collections.Generic.Dictionary<int, string>)o).Remove(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Returns two Lua values: the found flag, then the value. On a miss the flag is false and the
	/// value is null, the default for string.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int TryGetValue(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.String a3;
			var ret=((System.Collections.Generic.Dictionary<int, string>)o).TryGetValue(a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Comparer(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((System.Collections.Generic.Dictionary<int, string>)o).Comparer;
			pushValue(l,ret);
			return 1;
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
			var ret=((System.Collections.Generic.Dictionary<int, string>)o).Count;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Keys and Values are live views over the dictionary, not copies, so they reflect later Add
	/// and Remove calls. Changing the dictionary while one of them is being enumerated makes the
	/// enumeration throw.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Keys(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((System.Collections.Generic.Dictionary<int, string>)o).Keys;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Values(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((System.Collections.Generic.Dictionary<int, string>)o).Values;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Unlike TryGetValue, a missing key here throws KeyNotFoundException, which surfaces as a Lua
	/// error.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int getItem(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=((System.Collections.Generic.Dictionary<int, string>)o)[a2];
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Assigning to a missing key inserts it, and assigning to an existing key replaces its value,
	/// so this path never fails on a duplicate key.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int setItem(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			((System.Collections.Generic.Dictionary<int, string>)o)[a2]=a3;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Methods are registered by delegate alone. Properties pass an explicit name, a getter and a
	/// null setter, so Count and the other properties cannot be assigned from Lua through this
	/// table. createTypeMetatable runs last and binds the constructor.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"System.Collections.Generic.Dictionary<System.Int32,System.String>");
		addMember(l,Add);
		addMember(l,Clear);
		addMember(l,ContainsKey);
		addMember(l,ContainsValue);
		addMember(l,GetObjectData);
		addMember(l,OnDeserialization);
		addMember(l,Remove);
		addMember(l,TryGetValue);
		addMember(l,getItem);
		addMember(l,setItem);
		addMember(l,"Comparer",get_Comparer,null,true);
		addMember(l,"Count",get_Count,null,true);
		addMember(l,"Keys",get_Keys,null,true);
		addMember(l,"Values",get_Values,null,true);
		createTypeMetatable(l,constructor, typeof(System.Collections.Generic.Dictionary<int, string>));
	}
}
