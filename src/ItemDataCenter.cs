/*
 * Declares read-only record classes for item rows and for text rows that pair an id with two
 * language strings. Private setters mean only each class itself can assign values. Neither class
 * carries the SLua attribute.
 */
using UnityEngine;

using CsBase = ConfigTables.GameLog;
using LuaHelper = Localization.StringTable;
using DB = ConfigTables.DataTable;
using DBMngr = ConfigTables.DataManager;

/// <summary>
/// 道具表数据中心
/// </summary>
public class SPDItemData
{
    public int IDItem           { get; private set; }
    public string PrefabName    { get; private set; }
    public byte ItemKind        { get; private set; }
    public int IDName           { get; private set; }
    public int IDIntro          { get; private set; }
    public string Icon          { get; private set; }
    public int Price            { get; private set; }
    /// <summary>
    /// Five numbered scene id slots, BirthSceneId1 to BirthSceneId5, each read by its own property.
    /// </summary>
    public int BirthSceneId1    { get; private set; }
    public int BirthSceneId2    { get; private set; }
    public int BirthSceneId3    { get; private set; }
    public int BirthSceneId4    { get; private set; }
    public int BirthSceneId5    { get; private set; }
    public int PileNumMax       { get; private set; }
};

/// <summary>
/// With no access modifier this class is internal, visible only inside its assembly, unlike the
/// public classes around it.
/// </summary>
class SLanguageData {
    public int IDTxt          { get; private set; }
    public string ZhTxt          { get; private set; }
    public string EnTxt          { get; private set; }
}
