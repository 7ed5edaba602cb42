/// <summary>
/// 竞技场宝箱奖励
/// </summary>
using UnityEngine;

/// <summary>
/// Row type for one config table, visible to Lua; DataTables.CreateWrapper builds an empty instance
/// and wraps it in a ConfigRow. The setters are private and the class assigns nothing itself, so
/// values stay zero unless set through reflection.
/// </summary>
[SLua.CustomLuaClass]
public class CSportsAward
{
    public System.Int32 Rank { get; private set; }
    /// <summary>
    /// Six numbered slots, 0 to 5, each repeat the same trio of Type, ExcelId and Count, grouped by
    /// their shared suffix.
    /// </summary>
    public System.Int32 Type0 { get; private set; }
    public System.Int32 ExcelId0 { get; private set; }
    public System.Int32 Count0 { get; private set; }
    public System.Int32 Type1 { get; private set; }
    public System.Int32 ExcelId1 { get; private set; }
    public System.Int32 Count1 { get; private set; }
    public System.Int32 Type2 { get; private set; }
    public System.Int32 ExcelId2 { get; private set; }
    public System.Int32 Count2 { get; private set; }
    public System.Int32 Type3 { get; private set; }
    public System.Int32 ExcelId3 { get; private set; }
    public System.Int32 Count3 { get; private set; }
    public System.Int32 Type4 { get; private set; }
    public System.Int32 ExcelId4 { get; private set; }
    public System.Int32 Count4 { get; private set; }
    public System.Int32 Type5 { get; private set; }
    public System.Int32 ExcelId5 { get; private set; }
    public System.Int32 Count5 { get; private set; }
}
