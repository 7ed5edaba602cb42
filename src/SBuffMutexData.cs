/*
 * Declares a read-only record linking a buff id to a mutex id and a level, exposed to Lua through
 * the SLua attribute.
 */
using UnityEngine;

using CsBase = ConfigTables.GameLog;
using LuaHelper = Localization.StringTable;
using DB = ConfigTables.DataTable;
using DBMngr = ConfigTables.DataManager;

/// <summary>
/// Buff互斥类型数据中心
/// </summary>
[SLua.CustomLuaClass]
public class SBuffMutexData
{
    public int BuffId  { get; private set; }
    public int MutexId { get; private set; }
    public int Level   { get; private set; }
}
