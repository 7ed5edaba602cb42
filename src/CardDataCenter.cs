/*
 * Declares read-only record classes for card data: base values per card, per-level modifiers,
 * spawn groups of up to eight NPC slots, and the placement rules for using a card. Each property
 * has a private setter, so only code inside its own class can assign it, while callers and Lua
 * scripts reached through the SLua CustomLuaClass attribute can only read. The classes hold no
 * references to one another and relate only through integer id values such as IDCard, GroupId and
 * the TechnoIdLv fields.
 */
using UnityEngine;

using CsBase = ConfigTables.GameLog;
using LuaHelper = Localization.StringTable;
using DB = ConfigTables.DataTable;
using DBMngr = ConfigTables.DataManager;

/// <summary>
/// 基础卡牌数据中心
/// </summary>
[SLua.CustomLuaClass]
public class SBaseCardData
{
    /// <summary>
    /// IDCard has the same name and type as the IDCard properties of STechnoCardData and
    /// SUseCardData.
    /// </summary>
    public int IDCard          { get; private set; }
    /// <summary>
    /// CardType and RareLevel are bytes, so they can only hold values from 0 to 255.
    /// </summary>
    public byte CardType       { get; private set; }
    public byte RareLevel      { get; private set; }
    public int Cost            { get; private set; }
    public float BornRange     { get; private set; }
    public int NpcId           { get; private set; }
    /// <summary>
    /// GroupId has the same int type as SCardCallGroupData.IDGroup.
    /// </summary>
    public int GroupId         { get; private set; }
    public int SkillId         { get; private set; }
    public int CompositeCost   { get; private set; }
    public int DestroyCost     { get; private set; }
    public float EffectRange   { get; private set; }
    public int EffectType      { get; private set; }
    public float AreaSizeX     { get; private set; }
    public float AreaSizeZ     { get; private set; }
    /// <summary>
    /// Four numbered level slots, Lv1 to Lv4, each an int of the same type as
    /// STechnoCardData.IDTechno.
    /// </summary>
    public int TechnoIdLv1     { get; private set; }
    public int TechnoIdLv2     { get; private set; }
    public int TechnoIdLv3     { get; private set; }
    public int TechnoIdLv4     { get; private set; }
    public int Order           { get; private set; }
    /// <summary>
    /// IsOpen is an int rather than a bool, so callers compare it numerically.
    /// </summary>
    public int IsOpen          { get; private set; }
};

/// <summary>
/// 卡牌等级数据中心
/// </summary>
[SLua.CustomLuaClass]
public class STechnoCardData
{
    public int IDTechno          { get; private set; }
    /// <summary>
    /// IDCard ties a level row to a base card row by value only.
    /// </summary>
    public int IDCard            { get; private set; }
    public byte RareLevel        { get; private set; }
    public string Icon           { get; private set; }
    public string IconGray       { get; private set; }
    public int IDName            { get; private set; }
    public int IDIntro           { get; private set; }
    /// <summary>
    /// LvUpType and LvUpCost are ints, and the Modify values below mix int (UnitNumberModify) with
    /// float modifiers.
    /// </summary>
    public int LvUpType          { get; private set; }
    public int LvUpCost          { get; private set; }
    public int UnitNumberModify  { get; private set; }
    public float AtkValueModify  { get; private set; }
    public float MaxHPModify     { get; private set; }
    public float AtkDistanceModify            { get; private set; }
    public float AtkSpeedModify  { get; private set; }
    public float RangeModify { get; private set; }
    /// <summary>
    /// IDIntroModify is an int text id, the same type as IDIntro above.
    /// </summary>
    public int IDIntroModify     { get; private set; }
};

/// <summary>
/// 战场卡牌使用的数据中心
/// </summary>
[SLua.CustomLuaClass]
public class SCardCallGroupData
{
    public int IDGroup          { get; private set; }
    /// <summary>
    /// Eight numbered slots follow, each a group of NPC id, X and Z position and delay time, with
    /// no Y value. There is no array, so code that walks the slots must read each numbered property
    /// by name.
    /// </summary>
    public int NPCID1           { get; private set; }
    public float PositionX1     { get; private set; }
    public float PositionZ1     { get; private set; }
    public float DelayTime1     { get; private set; }
    public int NPCID2           { get; private set; }
    public float PositionX2     { get; private set; }
    public float PositionZ2     { get; private set; }
    public float DelayTime2     { get; private set; }
    public int NPCID3           { get; private set; }
    public float PositionX3     { get; private set; }
    public float PositionZ3     { get; private set; }
    public float DelayTime3     { get; private set; }
    public int NPCID4           { get; private set; }
    public float PositionX4     { get; private set; }
    public float PositionZ4     { get; private set; }
    public float DelayTime4     { get; private set; }
    public int NPCID5           { get; private set; }
    public float PositionX5     { get; private set; }
    public float PositionZ5     { get; private set; }
    public float DelayTime5     { get; private set; }
    public int NPCID6           { get; private set; }
    public float PositionX6     { get; private set; }
    public float PositionZ6     { get; private set; }
    public float DelayTime6     { get; private set; }
    public int NPCID7           { get; private set; }
    public float PositionX7     { get; private set; }
    public float PositionZ7     { get; private set; }
    public float DelayTime7     { get; private set; }
    public int NPCID8           { get; private set; }
    public float PositionX8     { get; private set; }
    public float PositionZ8     { get; private set; }
    public float DelayTime8     { get; private set; }
}

/// <summary>
/// 战场卡牌使用的数据中心
/// </summary>
[SLua.CustomLuaClass]
public class SUseCardData
{
    /// <summary>
    /// 卡牌使用目标类别
    /// </summary>
    public enum TargetKind : int
    {
        /// <summary>
        /// 任意阵地
        /// </summary>
        Any = 0,

        /// <summary>
        /// 敌方阵地
        /// </summary>
        Enemy = 1,

        /// <summary>
        /// 自方阵地
        /// </summary>
        Ally = 2,
    };

    /// <summary>
    /// 卡牌使用时的单位密度要求
    /// </summary>
    public enum DensityLevel : int
    {
        /// <summary>
        /// 单位密度低
        /// </summary>
        Sparse = 0,

        /// <summary>
        /// 单位密度高
        /// </summary>
        Dense = 1,
    };

    public int IDCard              { get; private set; }
    /// <summary>
    /// FrontLineMin and FrontLineMax form a float pair, and nothing in this class enforces their
    /// order.
    /// </summary>
    public float FrontLineMin      { get; private set; }
    public float FrontLineMax      { get; private set; }
    /// <summary>
    /// Target and TargetDensity use the nested enums. A C# enum is not range-checked, so a cast int
    /// outside Any/Enemy/Ally or Sparse/Dense can still be stored.
    /// </summary>
    public TargetKind Target          { get; private set; }
    public DensityLevel TargetDensity  { get; private set; }
};
