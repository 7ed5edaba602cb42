/*
 * Declares read-only record classes for NPC rows and drop-pack rows. The NPC record pairs each
 * skill id with a byte level and each initial effect id with an int level. The drop record holds
 * sixteen numbered pairs of item id and float rate. Only each class itself can assign its values
 * through the private setters, and only the NPC class is exposed to Lua through the SLua
 * attribute.
 */
using UnityEngine;

using CsBase = ConfigTables.GameLog;
using LuaHelper = Localization.StringTable;
using DB = ConfigTables.DataTable;
using DBMngr = ConfigTables.DataManager;

/// <summary>
/// NPC表数据中心
/// </summary>
[SLua.CustomLuaClass]
public class SNPCData
{
    public int IDNPC             { get; private set; }
    public string PrefabName     { get; private set; }
    public int IDName            { get; private set; }
    public int IDIntro           { get; private set; }
    public string NpcIcon        { get; private set; }
    public string NpcIconGray    { get; private set; }
    public string WholeIcon      { get; private set; }
    /// <summary>
    /// BigType and the skill level fields are bytes, so they can only hold values from 0 to 255.
    /// </summary>
    public byte BigType          { get; private set; }
    public int AtkValue          { get; private set; }
    public int HPmax             { get; private set; }
    public float AtkDistance     { get; private set; }
    public float AtkSpeed        { get; private set; }
    public int UnitNumber        { get; private set; }
    public float MoveSpeed       { get; private set; }
    /// <summary>
    /// Born and death skills each have an int id with a byte level beside it.
    /// </summary>
    public int IDBornSkill       { get; private set; }
    public byte BornSkillLevel   { get; private set; }
    public int IDDeathSkill      { get; private set; }
    public byte DeathSkillLevel  { get; private set; }
    /// <summary>
    /// Three numbered normal-skill pairs, then five numbered skill pairs, each an int id followed
    /// by a byte level.
    /// </summary>
    public int IDNormalSkill1    { get; private set; }
    public byte NormalSkillLv1   { get; private set; }
    public int IDNormalSkill2    { get; private set; }
    public byte NormalSkillLv2   { get; private set; }
    public int IDNormalSkill3    { get; private set; }
    public byte NormalSkillLv3   { get; private set; }
    public int IDSkill1          { get; private set; }
    public byte SkillLv1         { get; private set; }
    public int IDSkill2          { get; private set; }
    public byte SkillLv2         { get; private set; }
    public int IDSkill3          { get; private set; }
    public byte SkillLv3         { get; private set; }
    public int IDSkill4          { get; private set; }
    public byte SkillLv4         { get; private set; }
    public int IDSkill5          { get; private set; }
    public byte SkillLv5         { get; private set; }
    /// <summary>
    /// Initial effect levels are ints, unlike the byte skill levels above.
    /// </summary>
    public int InitEffect1       { get; private set; }
    public int InitEffectLevel1  { get; private set; }
    public int InitEffect2       { get; private set; }
    public int InitEffectLevel2  { get; private set; }
    public int InitEffect3       { get; private set; }
    public int InitEffectLevel3  { get; private set; }
    /// <summary>
    /// SearchRange is a ushort, so it is limited to whole values from 0 to 65535.
    /// </summary>
    public ushort SearchRange    { get; private set; }
    public string ScriptFile     { get; private set; }
    public int LifeCycle         { get; private set; }
};

//---------------------------------------------------
// 掉落包数据中心：
// 道具包数据
//---------------------------------------------------
public class SDropPackData
{
    public int IDDrop            { get; private set; }
    /// <summary>
    /// ItemNum is a separate int stored next to the sixteen fixed item slots.
    /// </summary>
    public int ItemNum           { get; private set; }
    /// <summary>
    /// Sixteen numbered pairs follow, each an int item id with a float rate.
    /// </summary>
    public int ItemID1           { get; private set; }
    public float DropRate1       { get; private set; }
    public int ItemID2           { get; private set; }
    public float DropRate2       { get; private set; }
    public int ItemID3           { get; private set; }
    public float DropRate3       { get; private set; }
    public int ItemID4           { get; private set; }
    public float DropRate4       { get; private set; }
    public int ItemID5           { get; private set; }
    public float DropRate5       { get; private set; }
    public int ItemID6           { get; private set; }
    public float DropRate6       { get; private set; }
    public int ItemID7           { get; private set; }
    public float DropRate7       { get; private set; }
    public int ItemID8           { get; private set; }
    public float DropRate8       { get; private set; }
    public int ItemID9           { get; private set; }
    public float DropRate9       { get; private set; }
    public int ItemID10          { get; private set; }
    public float DropRate10      { get; private set; }
    public int ItemID11          { get; private set; }
    public float DropRate11      { get; private set; }
    public int ItemID12          { get; private set; }
    public float DropRate12      { get; private set; }
    public int ItemID13          { get; private set; }
    public float DropRate13      { get; private set; }
    public int ItemID14          { get; private set; }
    public float DropRate14      { get; private set; }
    public int ItemID15          { get; private set; }
    public float DropRate15      { get; private set; }
    public int ItemID16          { get; private set; }
    public float DropRate16      { get; private set; }
};
