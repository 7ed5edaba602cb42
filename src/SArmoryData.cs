/*
 * Declares a read-only record of barracks production values: the produced id, a byte maximum, a
 * float interval, an animation name and a birth time. Private setters let only the class assign
 * values, and the SLua attribute exposes it to Lua.
 */
using UnityEngine;

using CsBase = ConfigTables.GameLog;
using LuaHelper = Localization.StringTable;
using DB = ConfigTables.DataTable;
using DBMngr = ConfigTables.DataManager;

/// <summary>
/// 兵营类型数据中心
/// </summary>
[SLua.CustomLuaClass]
public class SArmoryData
{
    public int ArmoryExID        { get; private set; }
    public int ProduceID         { get; private set; }
    /// <summary>
    /// ProduceMax is a byte, so it is limited to 0 to 255.
    /// </summary>
    public byte ProduceMax       { get; private set; }
    public float ProduceInterval { get; private set; }
    public string BuildAnim      { get; private set; }
    public float BirthTime       { get; private set; }
}
