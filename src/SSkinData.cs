/*
 * Row type visible to Lua and built empty by DataTables.CreateWrapper, with read-only skin fields.
 */
using UnityEngine;

[SLua.CustomLuaClass]
public class SSkinData
{
    public System.Int32 SkinId { get; private set; }
    public string Icon { get; private set; }
    public string PrefabName { get; private set; }
    public System.Int32 SkinType { get; private set; }
    public System.Int32 NameId { get; private set; }    
}
