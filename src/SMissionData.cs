/*
 * Declares a read-only record for one mission row: type, exclusion id, random weight, rank, text
 * ids, required amount and gold reward, exposed to Lua through the SLua attribute.
 */
using UnityEngine;

using CsBase = ConfigTables.GameLog;
using LuaHelper = Localization.StringTable;
using DB = ConfigTables.DataTable;
using DBMngr = ConfigTables.DataManager;

/// <summary>
/// 任务数据中心
/// </summary>
[SLua.CustomLuaClass]
public class SMissionData
{
    public int MissionID         { get; private set; }
    /// <summary>
    /// Type is a byte, so it is limited to 0 to 255, while the other mission fields are ints.
    /// </summary>
    public byte Type             { get; private set; }
    public int MutualExclusion   { get; private set; }
    public int RandomWeight      { get; private set; }
    public int Rank              { get; private set; }
    public int NameId            { get; private set; }
    public int ContentId         { get; private set; }
    public int AmountNeed        { get; private set; }
    public int RewardGold        { get; private set; }
};
