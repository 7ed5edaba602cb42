using System;
/// <summary>
/// Binding for List&lt;SBaseCardData&gt;. Items cross to Lua as SBaseCardData objects.
/// </summary>
public class Lua_System_Collections_Generic_List_1_SBaseCardData : Lua_System_Collections_Generic_List_1<SBaseCardData> {
	static public void RegisterMetatable(IntPtr l) {
		reg(l,"System.Collections.Generic.List<SBaseCardData>");
	}
}
