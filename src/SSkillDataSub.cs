/*
 * Row type visible to Lua and built empty by DataTables.CreateWrapper. It holds one sub-skill's
 * settings: target rules, range, timing, icons and damage slots.
 */
using UnityEngine;
using System;

[SLua.CustomLuaClass]
public class SSkillDataSub
{
    public Int32 IDSkillSub { get; private set; }
    public byte SkillType { get; private set; }
    public float CoolDownTime { get; private set; }
    public Int32 IDName { get; private set; }
    public string PrefabName { get; private set; }
    public Int32 IDIntro { get; private set; }
    public string SkillIcon { get; private set; }
    public string SkillGrayIcon { get; private set; }
    public string WholeIcon { get; private set; }
    /// <summary>
    /// Three separate flags, one per target group; each is read on its own rather than combined
    /// into one value.
    /// </summary>
    public bool CanUseToEnemy { get; private set; }
    public bool CanUseToNeutral { get; private set; }
    public bool CanUseToFriend { get; private set; }
    public bool NeedTarget { get; private set; }
    public bool LookAtTarget { get; private set; }
    public float AttackDistance { get; private set; }
    public string ActionName { get; private set; }
    /// <summary>
    /// Eight numbered slots, 1 to 8, each with an IDDamage, a BulletName and a ShootTime sharing
    /// the same suffix.
    /// </summary>
    public Int32 IDDamage1 { get; private set; }
    public string BulletName1 { get; private set; }
    public float ShootTime1 { get; private set; }
    public Int32 IDDamage2 { get; private set; }
    public string BulletName2 { get; private set; }
    public float ShootTime2 { get; private set; }
    public Int32 IDDamage3 { get; private set; }
    public string BulletName3 { get; private set; }
    public float ShootTime3 { get; private set; }
    public Int32 IDDamage4 { get; private set; }
    public string BulletName4 { get; private set; }
    public float ShootTime4 { get; private set; }
    public Int32 IDDamage5 { get; private set; }
    public string BulletName5 { get; private set; }
    public float ShootTime5 { get; private set; }
    public Int32 IDDamage6 { get; private set; }
    public string BulletName6 { get; private set; }
    public float ShootTime6 { get; private set; }
    public Int32 IDDamage7 { get; private set; }
    public string BulletName7 { get; private set; }
    public float ShootTime7 { get; private set; }
    public Int32 IDDamage8 { get; private set; }
    public string BulletName8 { get; private set; }
    public float ShootTime8 { get; private set; }
}
