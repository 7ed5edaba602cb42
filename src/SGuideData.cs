/*
 * Declares a read-only record for one guide step: text id, window and control names, three int
 * parameters and the id of the following step.
 */
using UnityEngine;

using CsBase = ConfigTables.GameLog;
using LuaHelper = Localization.StringTable;
using DB = ConfigTables.DataTable;
using DBMngr = ConfigTables.DataManager;

/// <summary>
/// 引导数据中心
/// </summary>
public class SGuideData
{
    public int IDGuide           { get; private set; }
    public int SpriteType        { get; private set; }
    public int IDtext            { get; private set; }
    public int GuideType         { get; private set; }
    public string Window         { get; private set; }
    public string Control        { get; private set; }
    public int Parameter0        { get; private set; }
    public int Parameter1        { get; private set; }
    public int Parameter2        { get; private set; }
    /// <summary>
    /// NextGuideID links to another row by value, so guide steps form a chain of ids.
    /// </summary>
    public int NextGuideID       { get; private set; }
};
