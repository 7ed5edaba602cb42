/*
 * Publishes each StageType value to Lua as a named integer in an enum table.
 */
using System;
using SLua;
using ConfigTables;
using lua = LuaInterface;
public class Lua_StageType : LuaObject {
	public Lua_StageType() {}

	static public void reg(IntPtr l) {
		getEnumTable(l,"StageType");
		addMember(l,(int)StageType.ACTIVE_INDEX_BUFFER_SIZE,"ACTIVE_INDEX_BUFFER_SIZE");
		addMember(l,(int)StageType.NONE,"NONE");
		addMember(l,(int)StageType.PRE,"PRE");
		addMember(l,(int)StageType.CLIENT,"CLIENT");
		addMember(l,(int)StageType.GAME,"GAME");
		addMember(l,(int)StageType.RESULT,"RESULT");
		addMember(l,(int)StageType.POST,"POST");
		addMember(l,(int)StageType.UI,"UI");
		// Pops the table getEnumTable left on the stack so the stack is balanced when reg returns.
		lua.LuaDLL.lua_pop(l, 1);
	}
}
