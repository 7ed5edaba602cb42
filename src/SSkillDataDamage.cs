/*
 * Row type visible to Lua and built empty by DataTables.CreateWrapper; every property can be set
 * only inside the class.
 */
using UnityEngine;
using System;

[SLua.CustomLuaClass]
public class SSkillDataDamage
{
    public Int32 IDDamage { get; private set; }
    public Int32 IDDamageName { get; private set; }
    public Int32 IDDamageIcon { get; private set; }
    /// <summary>
    /// These byte fields hold values from 0 to 255 only.
    /// </summary>
    public byte CalcType { get; private set; }
    public byte ActObj { get; private set; }
    public float EffectTime { get; private set; }
    public byte IsAvail { get; private set; }
    public byte OverLayer { get; private set; }
    public string StatusEffectUIName { get; private set; }
    public string StatusEffectName { get; private set; }
    public Int32 SingPlace { get; private set; }
    /// <summary>
    /// Eight numbered pairs, 1 to 8; each IDEffect goes with the EffectLevel of the same number.
    /// </summary>
    public Int32 IDEffect1 { get; private set; }
    public Int32 EffectLevel1 { get; private set; }
    public Int32 IDEffect2 { get; private set; }
    public Int32 EffectLevel2 { get; private set; }
    public Int32 IDEffect3 { get; private set; }
    public Int32 EffectLevel3 { get; private set; }
    public Int32 IDEffect4 { get; private set; }
    public Int32 EffectLevel4 { get; private set; }
    public Int32 IDEffect5 { get; private set; }
    public Int32 EffectLevel5 { get; private set; }
    public Int32 IDEffect6 { get; private set; }
    public Int32 EffectLevel6 { get; private set; }
    public Int32 IDEffect7 { get; private set; }
    public Int32 EffectLevel7 { get; private set; }
    public Int32 IDEffect8 { get; private set; }
    public Int32 EffectLevel8 { get; private set; }
}
