/*
 * Declares two read-only record classes for commanders: a group holding an icon, a name id and up
 * to five commander ids, and a per-commander record holding text ids and asset file names. Private
 * setters let only the class itself assign values, while readers, including Lua through the SLua
 * attribute, can read them.
 */
using UnityEngine;

using CsBase = ConfigTables.GameLog;
using LuaHelper = Localization.StringTable;
using DB = ConfigTables.DataTable;
using DBMngr = ConfigTables.DataManager;

/// <summary>
/// 指挥官技能组数据中心
/// </summary>
[SLua.CustomLuaClass]
public class SCommanderGroup
{
    public int GroupId           { get; private set; }
    public string Icon           { get; private set; }
    public int NameId            { get; private set; }
    /// <summary>
    /// Five numbered commander slots, each an int of the same type as CCommanderInfo.IDCommander.
    /// </summary>
    public int CommanderId1      { get; private set; }
    public int CommanderId2      { get; private set; }
    public int CommanderId3      { get; private set; }
    public int CommanderId4      { get; private set; }
    public int CommanderId5      { get; private set; }
};

/// <summary>
/// 指挥官数据中心
/// </summary>
[SLua.CustomLuaClass]
public class CCommanderInfo
{
    public int IDCommander      { get; private set; }
    public int NameId           { get; private set; }
    public int InfoId           { get; private set; }
    public int PrologueId       { get; private set; }
    public string AudioFile     { get; private set; }
    public string WholeIcon     { get; private set; }
    public string Icon          { get; private set; }
};
