using System;
/// <summary>
/// Binding for List&lt;string&gt;. Items cross to Lua as Lua strings.
/// </summary>
public class Lua_System_Collections_Generic_List_1_string : Lua_System_Collections_Generic_List_1<string> {
	static public void reg(IntPtr l) {
		reg(l,"System.Collections.Generic.List<System.String>");
	}
}
