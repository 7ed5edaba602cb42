using System;
/// <summary>
/// Binding for List&lt;int&gt;. Items cross to Lua as plain integers.
/// </summary>
public class Lua_System_Collections_Generic_List_1_int : Lua_System_Collections_Generic_List_1<int> {
	static public void reg(IntPtr l) {
		reg(l,"System.Collections.Generic.List<System.Int32>");
	}
}
