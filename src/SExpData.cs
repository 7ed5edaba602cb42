/*
 * Declares a read-only record pairing a level with its experience value, exposed to Lua through
 * the SLua attribute.
 */
using UnityEngine;

using CsBase = ConfigTables.GameLog;
using LuaHelper = Localization.StringTable;
using DB = ConfigTables.DataTable;
using DBMngr = ConfigTables.DataManager;

/// <summary>
/// 经验等级需求数据中心
/// </summary>
[SLua.CustomLuaClass]
public class SExpData
{
    public int Level { get; private set; }
    /// <summary>
    /// Exp is a long, so values above int range fit.
    /// </summary>
    public long Exp  { get; private set; }
}
