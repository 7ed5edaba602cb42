/*
 * Generic binding that exposes List<T> to Lua for whatever element type it is closed over. reg
 * takes the Lua-side type name as a parameter, and each closed type gets its own copy of these
 * static methods. Every method reads self from slot 1 with checkSelf and arguments from slot 2
 * onward, calls the matching List<T> member, pushes its result and returns the count of values
 * pushed. Elements go through checkItem, while integers and collections go through checkType. Lua
 * functions become Predicate, Action or Comparison delegates via LuaDelegation.checkDelegate.
 * Overloaded members pick a branch with matchType, and all indices are the zero-based .NET ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Binding for List&lt;T&gt;, one per element type BindCustom registers (the subclasses name it and
/// its Lua type). Items cross to Lua by the checkType and pushValue rules of T.
/// </summary>
public class Lua_System_Collections_Generic_List_1<T> : LuaObject {
	/// <summary>An item at p, read by the checkType rules of T.</summary>
	static void checkItem(IntPtr l, int p, out T v) {
		// If the object checkValue yields is not a T, the cast throws InvalidCastException. If T
		// is a value type and the slot yields null, unboxing throws NullReferenceException. The
		// calling method's catch reports either as a Lua error.
		v = (T)checkValue(l, p, typeof(T));
	}

	/// <summary>
	/// Slot 1 is not an argument, so argc 1 builds an empty list. One int sets the initial
	/// capacity, and a negative one throws ArgumentOutOfRangeException. One enumerable is copied
	/// element by element into the new list. The int branch is tested first, so a number never
	/// reaches the enumerable branch.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			System.Collections.Generic.List<T> o;
			if(argc==1){
				o=new System.Collections.Generic.List<T>();
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int))){
				System.Int32 a2;
				checkType(l,2,out a2);
				o=new System.Collections.Generic.List<T>(a2);
				pushValue(l,o);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IEnumerable<T>))){
				System.Collections.Generic.IEnumerable<T> a2;
				checkType(l,2,out a2);
				o=new System.Collections.Generic.List<T>(a2);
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

	/// <summary>
	/// Appends at index Count. When Count already equals Capacity, the list first grows its backing
	/// array.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Add(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			T a2;
			checkItem(l,2,out a2);
			((System.Collections.Generic.List<T>)o).Add(a2);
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
			System.Collections.Generic.IEnumerable<T> a2;
			checkType(l,2,out a2);
			((System.Collections.Generic.List<T>)o).AddRange(a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Returns a read-only wrapper, not a copy, so later changes to the list show through it.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int AsReadOnly(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((System.Collections.Generic.List<T>)o).AsReadOnly();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Only meaningful on a sorted list. It returns the index of a match, or the bitwise complement
	/// of the insertion point when the item is absent. In [1,3,5], searching for 4 gives ~2, which
	/// is -3, and ~(-3) recovers 2. The four-argument form searches count items from index with the
	/// given comparer.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int BinarySearch(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(T))){
				o=checkSelf(l);
				T a2;
				checkItem(l,2,out a2);
				var ret=((System.Collections.Generic.List<T>)o).BinarySearch(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(T),typeof(System.Collections.Generic.IComparer<T>))){
				o=checkSelf(l);
				T a2;
				checkItem(l,2,out a2);
				System.Collections.Generic.IComparer<T> a3;
				checkType(l,3,out a3);
				var ret=((System.Collections.Generic.List<T>)o).BinarySearch(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(T),typeof(System.Collections.Generic.IComparer<T>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				T a4;
				checkItem(l,4,out a4);
				System.Collections.Generic.IComparer<T> a5;
				checkType(l,5,out a5);
				var ret=((System.Collections.Generic.List<T>)o).BinarySearch(a2,a3,a4,a5);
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
			((System.Collections.Generic.List<T>)o).Clear();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Compares with EqualityComparer&lt;T&gt;.Default. For a reference type that does not override
	/// Equals, only the same instance counts as present.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Contains(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			T a2;
			checkItem(l,2,out a2);
			var ret=((System.Collections.Generic.List<T>)o).Contains(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The one-argument form copies to array index 0 and throws ArgumentException if the array is
	/// shorter than Count. The four-argument form copies count items starting at a list index into
	/// the array starting at arrayIndex. For a list of 5, CopyTo(1, arr, 0, 3) fills arr[0] to
	/// arr[2] with items 1 to 3.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int CopyTo(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(T[]))){
				o=checkSelf(l);
				T[] a2;
				checkType(l,2,out a2);
				((System.Collections.Generic.List<T>)o).CopyTo(a2);
				return 0;
			}
			else if(matchType(l,argc,2,typeof(T[]),typeof(int))){
				o=checkSelf(l);
				T[] a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				((System.Collections.Generic.List<T>)o).CopyTo(a2,a3);
				return 0;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(T[]),typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				T[] a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				System.Int32 a5;
				checkType(l,5,out a5);
				((System.Collections.Generic.List<T>)o).CopyTo(a2,a3,a4,a5);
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

	/// <summary>
	/// Calls the wrapped Lua function once per item until it returns true, so an empty list gives
	/// false.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Exists(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<T> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<T>)o).Exists(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// On no match Find returns default(T), which cannot be told apart from a stored default item.
	/// FindIndex returning -1 separates the two cases.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Find(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<T> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<T>)o).Find(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Returns a new list holding the matches in their original order, or an empty list when none
	/// match.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int FindAll(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<T> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<T>)o).FindAll(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The three forms search all items, from a start index to the end, or count items from a start
	/// index. Each returns -1 when nothing matches. On [1,4,6] with a test for x greater than 3,
	/// FindIndex(pred) gives 1 and FindIndex(2, pred) gives 2.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int FindIndex(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(System.Predicate<T>))){
				o=checkSelf(l);
				System.Predicate<T> a2;
				LuaDelegation.checkDelegate(l,2,out a2);
				var ret=((System.Collections.Generic.List<T>)o).FindIndex(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(System.Predicate<T>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Predicate<T> a3;
				LuaDelegation.checkDelegate(l,3,out a3);
				var ret=((System.Collections.Generic.List<T>)o).FindIndex(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(System.Predicate<T>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Predicate<T> a4;
				LuaDelegation.checkDelegate(l,4,out a4);
				var ret=((System.Collections.Generic.List<T>)o).FindIndex(a2,a3,a4);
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
			System.Predicate<T> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<T>)o).FindLast(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Searches backward. The single-int form starts at that index and moves toward 0, and the
	/// two-int form examines count items ending at the start index. On [5,1,5] with a test for 5,
	/// FindLastIndex(pred) gives 2 and FindLastIndex(1, pred) gives 0.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int FindLastIndex(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(System.Predicate<T>))){
				o=checkSelf(l);
				System.Predicate<T> a2;
				LuaDelegation.checkDelegate(l,2,out a2);
				var ret=((System.Collections.Generic.List<T>)o).FindLastIndex(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(System.Predicate<T>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Predicate<T> a3;
				LuaDelegation.checkDelegate(l,3,out a3);
				var ret=((System.Collections.Generic.List<T>)o).FindLastIndex(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(System.Predicate<T>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Predicate<T> a4;
				LuaDelegation.checkDelegate(l,4,out a4);
				var ret=((System.Collections.Generic.List<T>)o).FindLastIndex(a2,a3,a4);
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

	/// <summary>
	/// Calls the Lua function once per item in index order. Nothing is returned to Lua.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ForEach(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Action<T> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			((System.Collections.Generic.List<T>)o).ForEach(a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Returns a new list holding count items from index; the items themselves are shared, not
	/// cloned. A range that runs past Count throws ArgumentException.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GetRange(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			var ret=((System.Collections.Generic.List<T>)o).GetRange(a2,a3);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The int arguments are a start index and then a count, and the search runs forward; -1 means
	/// not found. On [a,b,a], IndexOf(a) gives 0 and IndexOf(a,1) gives 2.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IndexOf(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(T))){
				o=checkSelf(l);
				T a2;
				checkItem(l,2,out a2);
				var ret=((System.Collections.Generic.List<T>)o).IndexOf(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(T),typeof(int))){
				o=checkSelf(l);
				T a2;
				checkItem(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((System.Collections.Generic.List<T>)o).IndexOf(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(T),typeof(int),typeof(int))){
				o=checkSelf(l);
				T a2;
				checkItem(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				var ret=((System.Collections.Generic.List<T>)o).IndexOf(a2,a3,a4);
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

	/// <summary>
	/// index may equal Count, which appends; anything above Count throws
	/// ArgumentOutOfRangeException. Later items shift up by one.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Insert(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			T a3;
			checkItem(l,3,out a3);
			((System.Collections.Generic.List<T>)o).Insert(a2,a3);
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
			System.Collections.Generic.IEnumerable<T> a3;
			checkType(l,3,out a3);
			((System.Collections.Generic.List<T>)o).InsertRange(a2,a3);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Searches backward from the given index. On [a,b,a], LastIndexOf(a) gives 2 and
	/// LastIndexOf(a,1) gives 0. With both ints, the second is a count of items ending at that
	/// index.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int LastIndexOf(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(T))){
				o=checkSelf(l);
				T a2;
				checkItem(l,2,out a2);
				var ret=((System.Collections.Generic.List<T>)o).LastIndexOf(a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(T),typeof(int))){
				o=checkSelf(l);
				T a2;
				checkItem(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				var ret=((System.Collections.Generic.List<T>)o).LastIndexOf(a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(T),typeof(int),typeof(int))){
				o=checkSelf(l);
				T a2;
				checkItem(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				var ret=((System.Collections.Generic.List<T>)o).LastIndexOf(a2,a3,a4);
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

	/// <summary>
	/// Removes only the first equal item and pushes whether one was found.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Remove(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			T a2;
			checkItem(l,2,out a2);
			var ret=((System.Collections.Generic.List<T>)o).Remove(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Pushes how many items matched and were removed; the remaining items keep their order.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int RemoveAll(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<T> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<T>)o).RemoveAll(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Valid indices are 0 to Count-1. Later items shift down by one.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int RemoveAt(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			((System.Collections.Generic.List<T>)o).RemoveAt(a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Removes count items starting at index. Index 1 with count 2 on a list of 5 leaves the items
	/// that were at 0, 3 and 4.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int RemoveRange(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			((System.Collections.Generic.List<T>)o).RemoveRange(a2,a3);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// matchType with no types accepts only self, so Reverse() with no arguments flips the whole
	/// list. Reverse(index, count) flips a slice: on [1,2,3,4], Reverse(1,2) gives [1,3,2,4].
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Reverse(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				((System.Collections.Generic.List<T>)o).Reverse();
				return 0;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				((System.Collections.Generic.List<T>)o).Reverse(a2,a3);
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

	/// <summary>
	/// Four forms are tried in order. No argument sorts with the default comparer, which throws
	/// InvalidOperationException when T has no ordering. Next comes an IComparer object, then a Lua
	/// function wrapped as Comparison&lt;T&gt;, then index, count and comparer for a slice. The
	/// sort is not stable, so equal items may change order.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Sort(IntPtr l) {
		object o=null;
		try {
			int argc = lua.LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				o=checkSelf(l);
				((System.Collections.Generic.List<T>)o).Sort();
				return 0;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IComparer<T>))){
				o=checkSelf(l);
				System.Collections.Generic.IComparer<T> a2;
				checkType(l,2,out a2);
				((System.Collections.Generic.List<T>)o).Sort(a2);
				return 0;
			}
			else if(matchType(l,argc,2,typeof(System.Comparison<T>))){
				o=checkSelf(l);
				System.Comparison<T> a2;
				LuaDelegation.checkDelegate(l,2,out a2);
				((System.Collections.Generic.List<T>)o).Sort(a2);
				return 0;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(System.Collections.Generic.IComparer<T>))){
				o=checkSelf(l);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Collections.Generic.IComparer<T> a4;
				checkType(l,4,out a4);
				((System.Collections.Generic.List<T>)o).Sort(a2,a3,a4);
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

	/// <summary>
	/// Copies the items into a new array of length Count, so later list changes do not affect it.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ToArray(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((System.Collections.Generic.List<T>)o).ToArray();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Shrinks Capacity toward Count only when enough space is unused; the contents never change.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int TrimExcess(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			((System.Collections.Generic.List<T>)o).TrimExcess();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// An empty list gives true, since there is no item that could fail the test.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int TrueForAll(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Predicate<T> a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=((System.Collections.Generic.List<T>)o).TrueForAll(a2);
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
			var ret=((System.Collections.Generic.List<T>)o).Capacity;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// A value below Count throws ArgumentOutOfRangeException. A valid new value reallocates the
	/// backing array.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_Capacity(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			((System.Collections.Generic.List<T>)o).Capacity=v;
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
			var ret=((System.Collections.Generic.List<T>)o).Count;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The index is the zero-based .NET one, not a Lua 1-based index. On a list of 3, getItem(0) is
	/// the first item and getItem(3) throws ArgumentOutOfRangeException.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int getItem(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=((System.Collections.Generic.List<T>)o)[a2];
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Only replaces an existing slot. Unlike Insert, index Count does not append; it throws.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int setItem(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			T a3;
			checkItem(l,3,out a3);
			((System.Collections.Generic.List<T>)o)[a2]=a3;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The caller supplies the Lua-side type name because the element type varies. Capacity is
	/// registered with both a getter and a setter, and Count with a null setter, so only Capacity
	/// can be assigned from Lua. createTypeMetatable comes last, with the constructor and the
	/// closed List&lt;T&gt; type.
	/// </summary>
	static public void reg(IntPtr l, string name) {
		getTypeTable(l,name);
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
		createTypeMetatable(l,constructor, typeof(System.Collections.Generic.List<T>));
	}
}
