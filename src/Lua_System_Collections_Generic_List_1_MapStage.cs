using System;
/// <summary>
/// Binding for List&lt;MapStage&gt;, the stage list of a MapLib. Items cross to Lua as MapStage
/// objects.
/// </summary>
public class Lua_System_Collections_Generic_List_1_MapStage : Lua_System_Collections_Generic_List_1<MapStage> {
	static public void reg(IntPtr l) {
		reg(l,"System.Collections.Generic.List<MapStage>");
	}
}
