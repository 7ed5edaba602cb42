/*
 * Row type visible to Lua and built empty by DataTables.CreateWrapper. The sponsor, assist and
 * award cards are each a byte type paired with an Int32 count.
 */
using System;

[SLua.CustomLuaClass]
public class SResearchAwardData
{
    public int PlanID { get; private set; }
    public byte SponsorCardType { get; private set; }
    public Int32 SponsorCardNum { get; private set; }
    public byte AssistCardType { get; private set; }
    public Int32 AssistCardNum { get; private set; }
    public byte AwardCardType { get; private set; }
    public Int32 AwardCardNum { get; private set; }
    public Int32 ElapsedTime { get; private set; }
    public Int32 Weight { get; private set; }
}
